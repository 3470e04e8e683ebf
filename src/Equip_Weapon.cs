using System;
using UnityEngine;

[Serializable]
public partial class Equip_Weapon : MonoBehaviour
{
	public Trigger trigger = Trigger.OnClick;
	public TextAsset ddatabase_WeaponUnlock;
	public TextAsset ddatabase_Data;
	public GameObject mainManager;
	public GameObject buy_Label;
	public GameObject equip_Label;
	public string equip_Text = "EQUIP";
	public GameObject languageSwitch;
	public GameObject background;
	public GameObject texture_Back;
	public GameObject label;
	public GameObject label_Locked;
	public GameObject weapons_Componsets;
	public GameObject weapons_Componsets_Back;
	public Color background_Color_D;
	public bool unlock;
	public int unlock_T_N;
	public int equip_T_N;
	public int weapon_Num = 1;
	public string weapon_ID;
	public string weapon_Name_EN;
	public string weapon_Name_CN;
	public string weapon_Info_EN;
	public string weapon_Info_CN;
	public int sellPrice;
	public bool receiving;
	public int return_N;
	public AudioClip audioClip;
	public float volume = 1;
	public float pitch = 1;
	public virtual string DecryptString(string code)
	{
		return AESEncrypt.DecryptString(code);
	}

	public virtual string EncryptString(string tx)
	{
		return AESEncrypt.EncryptString(tx);
	}

	/// <summary>
	/// Unlike bullets and pendants, there is no empty_T check here.
	/// </summary>
	public virtual void OnClick()
	{
		if (trigger == Trigger.OnClick)
		{
			if (unlock)
			{
				Action();
			}
			else
			{
				Buy();
			}
		}
	}

	/// <summary>
	/// This runs only after Receiving(). It writes the owned flag to row weapon_Num - 1 and shows
	/// the weapon's own sprite as the background texture.
	/// </summary>
	public virtual void UnlockUpdata()
	{
		if (receiving)
		{
			unlock = true;
			unlock_T_N = 1;
			receiving = false;
			UnlockUI();
			UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_WeaponUnlock, 2, weapon_Num - 1, EncryptString(unlock_T_N + string.Empty));
			texture_Back.GetComponent<UISprite>().spriteName = weapon_ID;
		}
	}

	public virtual void Action()
	{
		StartCoroutine(EquipUpdata());
	}

	public virtual void Buy()
	{
		buy_Label.GetComponent<UIPanelAlpha>().alpha = 1;
		// Buy_Weapon_UI takes no buy_Type; the weapon sprite name is used without the "_buy"
		// suffix.
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Weapon_UI>().sellPrice = sellPrice;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Weapon_UI>().commodity = gameObject;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Weapon_UI>().displaySellPrice = false;
		buy_Label.transform.Find("Item_Image_Forward").GetComponent<UISprite>().spriteName = weapon_ID;
		if (languageSwitch.GetComponent<LanguageSwitch>().language_T == 1)
		{
			buy_Label.transform.Find("Item_Detail").GetComponent<UILabel>().text = weapon_Info_EN;
			buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().text = weapon_Name_EN;
		}
		else
		{
			buy_Label.transform.Find("Item_Detail").GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			buy_Label.transform.Find("Item_Detail").GetComponent<UILabel>().text = weapon_Info_CN;
			buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().text = weapon_Name_CN;
		}
	}

	public virtual void Receiving()
	{
		receiving = true;
	}

	public virtual void Main()
	{
	}
}
