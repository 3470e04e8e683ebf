/*
 * Drives one pendant slot button of one pendant type for one weapon, keeping owned and equipped
 * state in an encrypted table per weapon and type. Start reads the state and Update redraws the
 * button every frame. A click on a locked slot opens the shared buy panel with this object as the
 * item, and a click on an owned slot equips it, or unequips it for type 2. Equipping clears the
 * five buttons of the same weapon and type, then marks this row and stores the slot number in the
 * data table. A purchase comes back through Receiving(), which UnlockUpdata applies at the next
 * Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class Equip_Pendant : MonoBehaviour
{
	public Trigger trigger = Trigger.OnClick;
	public TextAsset ddatabase_PendantUnlock;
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
	/// Picks the table loaded in Start and also the button names and the data row used by
	/// EquipUpdata.
	/// </summary>
	public int pendant_type = 1;
	/// <summary>
	/// One-based; it maps to row pendant_Num - 1 of the table, so slot 1 is row 0.
	/// </summary>
	public int pendant_Num = 1;
	public string pendant_ID;
	public string pendant_Name_EN;
	public string pendant_Name_CN;
	public string pendant_Info_EN;
	public string pendant_Info_CN;
	public int sellPrice;
	public bool empty_T;
	/// <summary>
	/// Raised by Receiving() and cleared by UnlockUpdata, so a purchase is written once.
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
		// Empty slots ignore clicks entirely.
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
	/// Called every frame. Once the flag is seen it is cleared, the slot is unlocked, and encrypted
	/// "1" is written to column 2 of this row.
	/// </summary>
	public virtual void UnlockUpdata()
	{
		if (receiving)
		{
			receiving = false;
			unlock = true;
			unlock_T_N = 1;
			UnlockUI();
			UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_PendantUnlock, 2, pendant_Num - 1, EncryptString(unlock_T_N + string.Empty));
		}
	}

	public virtual void Action()
	{
		// An equipped type 2 pendant is unequipped on click. An equipped pendant of any other type
		// ignores the click, so it changes only when another one is equipped.
		if (equip_T_N != 0)
		{
			if (pendant_type == 2)
			{
				UnEquipUpdata();
			}
		}
		else
		{
			StartCoroutine(EquipUpdata());
		}
	}

	public virtual void Buy()
	{
		buy_Label.GetComponent<UIPanelAlpha>().alpha = 1;
		// buy_Type 1 is the value pendants give the OK button; the bullet buttons give 2 on the
		// same panel.
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Pendant_UI>().buy_Type = 1;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Pendant_UI>().sellPrice = sellPrice;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Pendant_UI>().commodity = gameObject;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Pendant_UI>().displaySellPrice = false;
		buy_Label.transform.Find("Item_Image_Forward").GetComponent<UISprite>().spriteName = pendant_ID + "_buy";
		// language_T 1 gives the English texts; otherwise both labels get the Chinese font first.
		if (languageSwitch.GetComponent<LanguageSwitch>().language_T == 1)
		{
			buy_Label.transform.Find("Item_Detail").GetComponent<UILabel>().text = pendant_Info_EN;
			buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().text = pendant_Name_EN;
		}
		else
		{
			buy_Label.transform.Find("Item_Detail").GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			buy_Label.transform.Find("Item_Detail").GetComponent<UILabel>().text = pendant_Info_CN;
			buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().text = pendant_Name_CN;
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
			// Names follow "Weapon_<n>_Pendant_<type>_Button_<i>", e.g. weapon 1, type 2 and i 5
			// give "Weapon_1_Pendant_2_Button_5". This button is among them, so its own flag is
			// cleared and set back at the end.
			GameObject.Find("Weapon_" + weapon_Num + "_Pendant_" + pendant_type + "_Button_" + i).GetComponent<Equip_Pendant>().equip_T_N = 0;
			GameObject.Find("Weapon_" + weapon_Num + "_Pendant_" + pendant_type + "_Button_" + i).GetComponent<Equip_Pendant>().UnlockUI();
		}
		// The table writes wait one frame after the buttons are cleared.
		yield return null;
		for (int i = 0; i <= 4; i++)
		{
			// Column 3 of rows 0 to 4 is cleared before this row is set, so only one pendant of
			// this type and weapon stays equipped.
			UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_PendantUnlock, 3, i, EncryptString(0 + string.Empty));
		}
		UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_PendantUnlock, 3, pendant_Num - 1, EncryptString(1 + string.Empty));
		// The data row is pendant_type + 11, so type 1 writes row 12 and type 2 writes row 13; the
		// value is the encrypted slot number.
		UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_Data, 2, (int)UnityBuiltins.parseFloat(pendant_type + 11), EncryptString(pendant_Num + string.Empty));
		equip_T_N = 1;
		NGUITools.PlaySound(audioClip, volume, pitch);
	}

	/// <summary>
	/// Clears only this slot's column 3 and its flag; the data table row that EquipUpdata sets is
	/// not written here.
	/// </summary>
	public virtual void UnEquipUpdata()
	{
		UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_PendantUnlock, 3, pendant_Num - 1, EncryptString(0 + string.Empty));
		equip_T_N = 0;
	}

	/// <summary>
	/// Each weapon has a table per pendant type (Data/PENDANT_&lt;type&gt;_Unlock_Weapon_&lt;n&gt;);
	/// row pendant_Num - 1 gives, encrypted, owned (column 2), equipped (column 3) and the price
	/// (column 4).
	/// </summary>
	public virtual void Start()
	{
		ddatabase_PendantUnlock = Resources.Load("Data/PENDANT_" + pendant_type + "_Unlock_Weapon_" + weapon_Num) as TextAsset;
		ddatabase_Data = Resources.Load("Data/DATA_Data") as TextAsset;
		mainManager = GameObject.Find("MainSC_Manager");
		buy_Label = GameObject.Find("Buy_Panel_Pendant");
		equip_Label = GameObject.Find("Equip_Panel");
		languageSwitch = GameObject.Find("SwitchLanguage");
		background = gameObject.transform.Find("Background").gameObject;
		label = gameObject.transform.Find("Label").gameObject;
		info_label = gameObject.transform.Find("Info_Label").gameObject;
		background_Color_D = background.GetComponent<UISprite>().color;
		// int.Parse throws if the decrypted text is not a number, so columns 2 to 4 must hold
		// numbers.
		unlock_T_N = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_PendantUnlock, 2, pendant_Num - 1)));
		equip_T_N = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_PendantUnlock, 3, pendant_Num - 1)));
		sellPrice = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_PendantUnlock, 4, pendant_Num - 1)));
		// Only 1 counts as owned.
		unlock = unlock_T_N == 1;
		if (languageSwitch.GetComponent<LanguageSwitch>().language_T == 1)
			label.GetComponent<UILabel>().text = pendant_Name_EN;
		else
		{
			label.GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			info_label.GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			label.GetComponent<UILabel>().text = pendant_Name_CN;
		}
		UnlockUI();
	}

	/// <summary>
	/// A purchase unlocks on the frame after Receiving(); the look follows equip_T_N, which
	/// EquipUpdata and UnEquipUpdata change.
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
			// [FFFFFF] makes the G white, and [-] returns to the label's colour for the price.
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
