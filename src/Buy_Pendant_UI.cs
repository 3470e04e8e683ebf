/*
 * Runs one shop button's purchase of a pendant, bullet or shop item, chosen by buy_Type, against
 * the point balance kept by the TapJoyManager object. A click shows the waiting panel, makes this
 * object the manager's buy_Item, asks for the balance and decodes the price from the commodity's
 * table. CheakGO_Gold then compares a balance with that price and either asks the manager to spend
 * it or shows a not-enough message. CheakGO_Spend(true) completes the sale through Action, and
 * Buy_Error shows a no-signal message.
 */
using System;
using UnityEngine;

[Serializable]
public class Buy_Pendant_UI : MonoBehaviour
{
	public Trigger trigger;
	public GameObject informPanel;
	public TextAsset ddatabase_Data;
	public GameObject panelRoot;
	public GameObject displayData;
	public int buy_Type;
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
	/// Unity fills serialized fields after construction, so these are only defaults that Inspector
	/// values replace.
	/// </summary>
	public Buy_Pendant_UI()
	{
		trigger = Trigger.OnClick;
		volume = 1;
		pitch = 1;
	}
	public virtual void Start()
	{
		// Scene objects are looked up by name, so each must exist or the later GetComponent calls
		// on the null result throw.
		displayData = GameObject.Find("Group_2");
		informPanel = GameObject.Find("Inform_Panel");
		languageSwitch = GameObject.Find("SwitchLanguage");
		manager_Tap = GameObject.Find("TapJoyManager");
		// Any language_T other than 1 switches the button label to cn_Font and Chinese text; 1
		// leaves the label as authored.
		if (((LanguageSwitch)(languageSwitch.GetComponent(typeof(LanguageSwitch)))).language_T != 1)
		{
			((UILabel)(((Component)(((Component)this).transform.Find("Label"))).GetComponent(typeof(UILabel)))).font = ((LanguageSwitch)(languageSwitch.GetComponent(typeof(LanguageSwitch)))).cn_Font;
			((UILabel)(((Component)(((Component)this).transform.Find("Label"))).GetComponent(typeof(UILabel)))).text = "购买";
		}
	}
	public virtual void Update()
	{
		// The flag makes the price label get written once, on the first frame. With sellPrice 250
		// the label reads [FFFFFF]G[-]250, a white G in NGUI markup before the number. This shown
		// value is separate from sellPrice_gold, which is what gets spent.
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
		// SendMessage runs GetTapPoints on the manager at once, before the price below has been
		// decoded.
		manager_Tap.SendMessage("GetTapPoints");
		// Each type reads column 4 of its commodity's table at the row one below its 1-based
		// number, so pendant_Num 3 reads row 2. Any other buy_Type, including the 0 left by
		// Action, keeps the previous price.
		if (buy_Type == 1)
			CheakGO_GoldCode(UniDDatabaseCs.GetStringWhereColumnRowEquals(((Equip_Pendant)(commodity.GetComponent(typeof(Equip_Pendant)))).ddatabase_PendantUnlock, 4, ((Equip_Pendant)(commodity.GetComponent(typeof(Equip_Pendant)))).pendant_Num - 1));
		else if (buy_Type == 2)
			CheakGO_GoldCode(UniDDatabaseCs.GetStringWhereColumnRowEquals(((Equip_Bullet)(commodity.GetComponent(typeof(Equip_Bullet)))).ddatabase_BulletUnlock, 4, ((Equip_Bullet)(commodity.GetComponent(typeof(Equip_Bullet)))).bullet_Num - 1));
		else if (buy_Type == 3)
			CheakGO_GoldCode(UniDDatabaseCs.GetStringWhereColumnRowEquals(((Buy_Item)(commodity.GetComponent(typeof(Buy_Item)))).ddatabase_ItemShopData, 4, ((Buy_Item)(commodity.GetComponent(typeof(Buy_Item)))).item_Num - 1));
	}
	public virtual void CheakGO_GoldCode(string goldCode)
	{
		// The stored price is encrypted text and must decrypt to an integer string, or int.Parse
		// throws.
		sellPrice_gold = int.Parse(DecryptString(goldCode));
	}
	public virtual void CheakGO_Gold(int tap_point)
	{
		// A balance equal to the price is enough: 100 points buy a 100-gold item. A shortfall
		// hides the waiting and shop panels and shows the message instead.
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
	/// Only a true result finishes the sale; false leaves the waiting panel showing.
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
	/// Reports a failed connection the same way as a shortfall, but with a no-signal message.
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
		((UIPanelAlpha)(waiting_Panel.GetComponent(typeof(UIPanelAlpha)))).alpha = 0;
		((UIPanelAlpha)(panelRoot.GetComponent(typeof(UIPanelAlpha)))).alpha = 0;
		NGUITools.PlaySound(audioClip, volume, pitch);
		// The matching component on commodity receives the purchase through its own Receiving
		// method.
		if (buy_Type == 1)
			((Equip_Pendant)(commodity.GetComponent(typeof(Equip_Pendant)))).Receiving();
		else if (buy_Type == 2)
			((Equip_Bullet)(commodity.GetComponent(typeof(Equip_Bullet)))).Receiving();
		else if (buy_Type == 3)
			((Buy_Item)(commodity.GetComponent(typeof(Buy_Item)))).Receiving();
		// Clearing buy_Type and commodity means both must be set again before the next click. The
		// GetTapPoints that follows refreshes the balance after spending.
		buy_Type = 0;
		manager_Tap.SendMessage("GetTapPoints");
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
