/*
 * Drives one bullet slot button for one weapon on the equipment screen, keeping its owned and
 * equipped state in a per-weapon table of encrypted strings. Start reads that state, and Update
 * redraws the button every frame through UnlockUI. A click on a locked slot opens the shared buy
 * panel and hands it this object as the item to buy; a click on an owned slot runs EquipUpdata,
 * which clears all five sibling bullet buttons and marks this one. A finished purchase comes back
 * through Receiving(), which only raises a flag; UnlockUpdata acts on it at the next Update and
 * writes ownership to the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Equip_Bullet : MonoBehaviour
{
	/// <summary>
	/// Only Trigger.OnClick lets OnClick do anything; any other value makes the button ignore
	/// clicks.
	/// </summary>
	public Trigger trigger = Trigger.OnClick;
	public TextAsset ddatabase_BulletUnlock;
	public TextAsset ddatabase_ItemInfo;
	public TextAsset ddatabase_Data;
	public GameObject mainManager;
	public GameObject buy_Label;
	public GameObject equip_Label;
	public GameObject languageSwitch;
	public GameObject background;
	public GameObject label;
	public GameObject info_label;
	public Color background_Color_D;
	public bool unlock;
	public int unlock_T_N;
	public int equip_T_N;
	public int weapon_Num;
	/// <summary>
	/// Part of the resource path built in Start, together with weapon_Num, so both must be set
	/// before Start runs.
	/// </summary>
	public int bullet_type = 1;
	/// <summary>
	/// One-based slot number, while table rows are zero-based, so slot 3 reads and writes row 2.
	/// </summary>
	public int bullet_Num = 1;
	public string bullet_ID;
	public string bullet_Name_EN;
	public string bullet_Name_CN;
	public string bullet_Info_EN;
	public string bullet_Info_CN;
	public int sellPrice;
	/// <summary>
	/// Marks a slot with no bullet: clicks are ignored and UnlockUI shows no text.
	/// </summary>
	public bool empty_T;
	/// <summary>
	/// Set by Receiving() and cleared by UnlockUpdata, so each purchase is applied once.
	/// </summary>
	public bool receiving;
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

	public virtual void OnClick()
	{
		if (trigger == Trigger.OnClick && !empty_T)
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
	/// Runs every frame from Update. The flag is cleared before anything else so a purchase is
	/// stored once, and the value stored is the encrypted text "1" in column 2 of this slot's row.
	/// </summary>
	public virtual void UnlockUpdata()
	{
		if (receiving)
		{
			receiving = false;
			unlock = true;
			unlock_T_N = 1;
			UnlockUI();
			UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_BulletUnlock, 2, bullet_Num - 1, EncryptString(unlock_T_N + string.Empty));
		}
	}

	public virtual void Action()
	{
		StartCoroutine(EquipUpdata());
	}

	public virtual void Buy()
	{
		// The panel is shown by setting its alpha. The OK button gets buy_Type 2, the price and
		// this object, and its displaySellPrice is reset to false.
		buy_Label.GetComponent<UIPanelAlpha>().alpha = 1;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Pendant_UI>().buy_Type = 2;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Pendant_UI>().sellPrice = sellPrice;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Pendant_UI>().commodity = gameObject;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Pendant_UI>().displaySellPrice = false;
		buy_Label.transform.Find("Item_Image_Forward").GetComponent<UISprite>().spriteName = bullet_ID + "_buy";
		buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().text = UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_ItemInfo, 2, bullet_Num - 1);
		// language_T 1 chooses the English texts; any other value switches both labels to the
		// Chinese font before setting the Chinese texts.
		if (languageSwitch.GetComponent<LanguageSwitch>().language_T == 1)
		{
			buy_Label.transform.Find("Item_Detail").GetComponent<UILabel>().text = bullet_Info_EN;
			buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().text = bullet_Name_EN;
		}
		else
		{
			buy_Label.transform.Find("Item_Detail").GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			buy_Label.transform.Find("Item_Detail").GetComponent<UILabel>().text = bullet_Info_CN;
			buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().text = bullet_Name_CN;
		}
	}

	public virtual void Receiving()
	{
		receiving = true;
	}

	public virtual IEnumerator EquipUpdata()
	{
		for (int i = 1; i <= 5; i++)
		{
			// Buttons are found by name, e.g. weapon_Num 2 and i 4 give
			// "Weapon_2_Bullet_Button_4". This button is one of the five, so its own equip_T_N is
			// cleared here too and set again at the end.
			GameObject.Find("Weapon_" + weapon_Num + "_Bullet" + "_Button_" + i).GetComponent<Equip_Bullet>().equip_T_N = 0;
			GameObject.Find("Weapon_" + weapon_Num + "_Bullet" + "_Button_" + i).GetComponent<Equip_Bullet>().UnlockUI();
		}
		// The table writes happen one frame after the buttons are cleared.
		yield return null;
		for (int i = 0; i <= 4; i++)
		{
			// Clears the equipped column for all five rows before marking one, so at most one
			// bullet of this weapon stays equipped in the table.
			UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_BulletUnlock, 3, i, EncryptString(0 + string.Empty));
		}
		UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_BulletUnlock, 3, bullet_Num - 1, EncryptString(1 + string.Empty));
		// Data row 14 keeps the number of the equipped bullet, e.g. encrypted "3" for bullet_Num
		// 3.
		UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_Data, 2, 14, EncryptString(bullet_Num + string.Empty));
		equip_T_N = 1;
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	/// <summary>
	/// Each weapon has a table per bullet type (Data/Bullet_&lt;type&gt;_Unlock_Weapon_&lt;n&gt;);
	/// row bullet_Num - 1 gives, encrypted, owned (column 2), equipped (column 3) and the price
	/// (column 4).
	/// </summary>
	public virtual void Start()
	{
		ddatabase_BulletUnlock = Resources.Load("Data/Bullet_" + bullet_type + "_Unlock_Weapon_" + weapon_Num) as TextAsset;
		ddatabase_ItemInfo = Resources.Load("Data/ITEM_Bullet_Info") as TextAsset;
		ddatabase_Data = Resources.Load("Data/DATA_Data") as TextAsset;
		mainManager = GameObject.Find("MainSC_Manager");
		buy_Label = GameObject.Find("Buy_Panel_Pendant");
		equip_Label = GameObject.Find("Equip_Panel");
		languageSwitch = GameObject.Find("SwitchLanguage");
		background = gameObject.transform.Find("Background").gameObject;
		label = gameObject.transform.Find("Label").gameObject;
		info_label = gameObject.transform.Find("Info_Label").gameObject;
		background_Color_D = background.GetComponent<UISprite>().color;
		// int.Parse throws if the decrypted text is not a number, so each row needs numbers in
		// columns 2 to 4.
		unlock_T_N = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_BulletUnlock, 2, bullet_Num - 1)));
		equip_T_N = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_BulletUnlock, 3, bullet_Num - 1)));
		sellPrice = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_BulletUnlock, 4, bullet_Num - 1)));
		// Only the value 1 counts as owned; any other number leaves the slot locked.
		unlock = unlock_T_N == 1;
		if (languageSwitch.GetComponent<LanguageSwitch>().language_T == 1)
			label.GetComponent<UILabel>().text = bullet_Name_EN;
		else
		{
			label.GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			info_label.GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			label.GetComponent<UILabel>().text = bullet_Name_CN;
		}
		UnlockUI();
	}

	/// <summary>
	/// A purchase unlocks on the frame after Receiving(); the look follows equip_T_N, which
	/// EquipUpdata changes.
	/// </summary>
	public virtual void Update()
	{
		UnlockUpdata();
		UnlockUI();
	}

	/// <summary>
	/// Empty slot: no text. Locked: grey, with the price on info_label. Owned: the scene's colour.
	/// Equipped: highlighted, marked EQUIP.
	/// </summary>
	public virtual void UnlockUI()
	{
		if (empty_T)
			info_label.GetComponent<UILabel>().text = string.Empty;
		else if (!unlock)
		{
			// NGUI colour markup: [FFFFFF] makes the G white, and [-] returns to the label's
			// colour before the price.
			info_label.GetComponent<UILabel>().text = "[FFFFFF]G[-]" + sellPrice;
			background.GetComponent<UISprite>().color = new Color(0.4f, 0.4f, 0.4f, 1);
		}
		else if (equip_T_N != 0)
		{
			if (languageSwitch.GetComponent<LanguageSwitch>().language_T == 1)
				info_label.GetComponent<UILabel>().text = "EQUIP";
			else
				info_label.GetComponent<UILabel>().text = "装备";
			background.GetComponent<UISprite>().color = new Color(1, 0.8f, 0.2f, 1);
		}
		else
		{
			info_label.GetComponent<UILabel>().text = string.Empty;
			background.GetComponent<UISprite>().color = background_Color_D;
		}
	}
}
