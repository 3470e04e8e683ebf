/*
 * Runs a shop button's purchase of a weapon against the point balance kept by the TapJoyManager
 * object. A click shows the waiting panel, makes this object the manager's buy_Item, requests the
 * balance and decodes the weapon's price. CheakGO_Gold then either asks the manager to spend that
 * price or shows a not-enough message. CheakGO_Spend(true) ends in Action, which hands the weapon
 * over through Equip_Weapon.Receiving, and Buy_Error shows a no-signal message.
 */
using System;
using UnityEngine;

[Serializable]
public class Buy_Weapon_UI : MonoBehaviour
{
	public Trigger trigger;
	public GameObject informPanel;
	public TextAsset ddatabase_Data;
	public GameObject panelRoot;
	public GameObject displayData;
	public GameObject commodity;
	public GameObject languageSwitch;
	public GameObject waiting_Panel;
	public int sellPrice;
	public bool displaySellPrice;
	public GameObject manager_Tap;
	private int sellPrice_gold;
	public AudioClip audioClip;
	public float volume;
	public float pitch;
	/// <summary>
	/// These are only defaults; values saved in the Inspector replace them after construction.
	/// </summary>
	public Buy_Weapon_UI()
	{
		trigger = Trigger.OnClick;
		volume = 1;
		pitch = 1;
	}
	public virtual void Start()
	{
		// Each named object must exist in the scene, since the later GetComponent calls are made
		// on the lookup result.
		displayData = GameObject.Find("Group_2");
		informPanel = GameObject.Find("Inform_Panel");
		languageSwitch = GameObject.Find("SwitchLanguage");
		manager_Tap = GameObject.Find("TapJoyManager");
		// Any language_T other than 1 gives the button label cn_Font and Chinese text.
		if (((LanguageSwitch)(languageSwitch.GetComponent(typeof(LanguageSwitch)))).language_T != 1)
		{
			((UILabel)(((Component)(((Component)this).transform.Find("Label"))).GetComponent(typeof(UILabel)))).font = ((LanguageSwitch)(languageSwitch.GetComponent(typeof(LanguageSwitch)))).cn_Font;
			((UILabel)(((Component)(((Component)this).transform.Find("Label"))).GetComponent(typeof(UILabel)))).text = "购买";
		}
	}
	public virtual void Update()
	{
		// The price label is written on the first frame only, for example [FFFFFF]G[-]300 for
		// sellPrice 300. It does not affect the amount actually charged.
		if (!displaySellPrice)
		{
			((UILabel)(((Component)(panelRoot.transform.Find("Item_Price"))).GetComponent(typeof(UILabel)))).text = (("[FFFFFF]G[-]") + sellPrice);
			displaySellPrice = true;
		}
	}
	public virtual void OnClick()
	{
		if (trigger == Trigger.OnClick) CheakGO();
	}
	public virtual void CheakGO()
	{
		((UIPanelAlpha)(waiting_Panel.GetComponent(typeof(UIPanelAlpha)))).alpha = 1;
		((TapJoyManager)(manager_Tap.GetComponent(typeof(TapJoyManager)))).buy_Item_T = true;
		((TapJoyManager)(manager_Tap.GetComponent(typeof(TapJoyManager)))).buy_Item = ((Component)this).gameObject;
		manager_Tap.SendMessage("GetTapPoints");
		// The price is column 4 of the weapon's unlock table at row weapon_Num minus 1, so weapon
		// 1 reads row 0.
		CheakGO_GoldCode(UniDDatabaseCs.GetStringWhereColumnRowEquals(((Equip_Weapon)(commodity.GetComponent(typeof(Equip_Weapon)))).ddatabase_WeaponUnlock, 4, ((Equip_Weapon)(commodity.GetComponent(typeof(Equip_Weapon)))).weapon_Num - 1));
	}
	public virtual void CheakGO_GoldCode(string goldCode)
	{
		// The decrypted text must be an integer string, or int.Parse throws.
		sellPrice_gold = int.Parse(DecryptString(goldCode));
	}
	public virtual void CheakGO_Gold(int tap_point)
	{
		// The comparison is inclusive, so an exact balance pays. Otherwise the waiting and shop
		// panels are hidden and the not-enough message shows.
		if (tap_point >= sellPrice_gold)
			manager_Tap.SendMessage("SpendTapPoints", sellPrice_gold);
		else
		{
			((UIPanelAlpha)(waiting_Panel.GetComponent(typeof(UIPanelAlpha)))).alpha = 0;
			((UIPanelAlpha)(informPanel.GetComponent(typeof(UIPanelAlpha)))).alpha = 1;
			if (((LanguageSwitch)(languageSwitch.GetComponent(typeof(LanguageSwitch)))).language_T != 1)
			{
				((UILabel)(((Component)(informPanel.transform.Find("Item_Detail"))).GetComponent(typeof(UILabel)))).font = ((LanguageSwitch)(languageSwitch.GetComponent(typeof(LanguageSwitch)))).cn_Font;
				((UILabel)(((Component)(informPanel.transform.Find("Item_Detail"))).GetComponent(typeof(UILabel)))).text = "没有足够金币~";
			}
			else ((UILabel)(((Component)(informPanel.transform.Find("Item_Detail"))).GetComponent(typeof(UILabel)))).text = "Not enough money~";
			((UIPanelAlpha)(panelRoot.GetComponent(typeof(UIPanelAlpha)))).alpha = 0;
		}
	}
	/// <summary>
	/// A false result leaves the waiting panel showing and nothing is bought.
	/// </summary>
	public virtual void CheakGO_Spend(bool spend_ready)
	{
		if (spend_ready)
			SpendGold();
	}
	public virtual void SpendGold()
	{
		Action();
	}
	/// <summary>
	/// Shows the no-signal message in the current language and closes the shop panel.
	/// </summary>
	public virtual void Buy_Error()
	{
		((UIPanelAlpha)(waiting_Panel.GetComponent(typeof(UIPanelAlpha)))).alpha = 0;
		((UIPanelAlpha)(informPanel.GetComponent(typeof(UIPanelAlpha)))).alpha = 1;
		if (((LanguageSwitch)(languageSwitch.GetComponent(typeof(LanguageSwitch)))).language_T != 1)
		{
			((UILabel)(((Component)(informPanel.transform.Find("Item_Detail"))).GetComponent(typeof(UILabel)))).font = ((LanguageSwitch)(languageSwitch.GetComponent(typeof(LanguageSwitch)))).cn_Font;
			((UILabel)(((Component)(informPanel.transform.Find("Item_Detail"))).GetComponent(typeof(UILabel)))).text = "没有信号无法链接~";
		}
		else ((UILabel)(((Component)(informPanel.transform.Find("Item_Detail"))).GetComponent(typeof(UILabel)))).text = "No signal can not be received~";
		((UIPanelAlpha)(panelRoot.GetComponent(typeof(UIPanelAlpha)))).alpha = 0;
	}
	public virtual void Action()
	{
		Debug.Log("Buy Buy Buy!!!");
		NGUITools.PlaySound(audioClip, volume, pitch);
		((UIPanelAlpha)(waiting_Panel.GetComponent(typeof(UIPanelAlpha)))).alpha = 0;
		((UIPanelAlpha)(panelRoot.GetComponent(typeof(UIPanelAlpha)))).alpha = 0;
		((Equip_Weapon)(commodity.GetComponent(typeof(Equip_Weapon)))).Receiving();
		manager_Tap.SendMessage("GetTapPoints");
		// commodity is cleared after each sale, so it must be assigned again before the next
		// click.
		commodity = null;
	}
	public virtual string DecryptString(string code)
	{
		return AESEncrypt.DecryptString(code);
	}
	public virtual string EncryptString(string tx)
	{
		return AESEncrypt.EncryptString(tx);
	}
}
