/*
 * Drives one weapon button on the equipment screen. Start reads owned, equipped and price from the
 * shared weapon table, and Update redraws the button every frame. A click on a locked weapon opens
 * the weapon buy panel with this object as the item; a click on an owned one runs EquipUpdata,
 * which clears all five weapon buttons and marks this one. A purchase returns through Receiving(),
 * which UnlockUpdata applies at the next Update, also swapping the locked picture for the weapon's
 * sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class Equip_Weapon : MonoBehaviour
{
	public Trigger trigger = Trigger.OnClick;
	public TextAsset ddatabase_WeaponUnlock;
	public TextAsset ddatabase_Data;
	public GameObject mainManager;
	public GameObject buy_Label;
	public GameObject equip_Label;
	/// <summary>
	/// Replaced by the Chinese text in Start when language_T is not 1; UnlockUI shows it on the
	/// equipped weapon.
	/// </summary>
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
	/// <summary>
	/// One-based; it maps to row weapon_Num - 1 of the table and is the number stored in data row
	/// 11 when equipped.
	/// </summary>
	public int weapon_Num = 1;
	public string weapon_ID;
	public string weapon_Name_EN;
	public string weapon_Name_CN;
	public string weapon_Info_EN;
	public string weapon_Info_CN;
	public int sellPrice;
	/// <summary>
	/// Raised by Receiving() and cleared by UnlockUpdata, so the purchase is written once.
	/// </summary>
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

	public virtual void OnClick()
	{
		// There is no empty-slot state here, so every click on a button with this trigger acts.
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
	/// Runs every frame. After a purchase it unlocks, writes encrypted "1" to column 2 of this row
	/// and sets texture_Back to the weapon_ID sprite, as Start does for weapons already owned.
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
		// Shows the panel by alpha, passes the price and this object to the Buy_Weapon_UI on the
		// OK button, and resets its displaySellPrice to false.
		buy_Label.GetComponent<UIPanelAlpha>().alpha = 1;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Weapon_UI>().sellPrice = sellPrice;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Weapon_UI>().commodity = gameObject;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Weapon_UI>().displaySellPrice = false;
		// The weapon sprite itself is used, without the "_buy" suffix that the bullet and pendant
		// panels add.
		buy_Label.transform.Find("Item_Image_Forward").GetComponent<UISprite>().spriteName = weapon_ID;
		// language_T 1 gives English; otherwise both labels switch to the Chinese font first.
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

	/// <summary>
	/// The weapon's row (weapon_Num - 1) of the weapon table gives, encrypted, owned (column 2),
	/// equipped (column 3) and the price (column 4). The locked picture stays until the weapon is
	/// owned.
	/// </summary>
	public virtual void Start()
	{
		ddatabase_WeaponUnlock = Resources.Load("Data/WEAPONS_Unlock") as TextAsset;
		ddatabase_Data = Resources.Load("Data/DATA_Data") as TextAsset;
		mainManager = GameObject.Find("MainSC_Manager");
		buy_Label = GameObject.Find("Buy_Panel_Weapon");
		equip_Label = GameObject.Find("Equip_Panel");
		languageSwitch = GameObject.Find("SwitchLanguage");
		background = gameObject.transform.Find("Background").gameObject;
		texture_Back = gameObject.transform.Find("Texture_Back").gameObject;
		label = gameObject.transform.Find("Label").gameObject;
		label_Locked = gameObject.transform.Find("Label_Locked").gameObject;
		background_Color_D = background.GetComponent<UISprite>().color;
		// int.Parse throws if the decrypted text is not a number, so columns 2 to 4 need numbers.
		unlock_T_N = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_WeaponUnlock, 2, weapon_Num - 1)));
		equip_T_N = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_WeaponUnlock, 3, weapon_Num - 1)));
		sellPrice = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_WeaponUnlock, 4, weapon_Num - 1)));
		// Only 1 counts as owned.
		unlock = unlock_T_N == 1;
		if (unlock)
			texture_Back.GetComponent<UISprite>().spriteName = weapon_ID;
		// Only the main label's font changes here; label_Locked keeps its font.
		if (languageSwitch.GetComponent<LanguageSwitch>().language_T != 1)
		{
			equip_Text = "装备";
			label.GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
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
	/// Locked: grey, with the price on label_Locked. Owned: the scene's colour. Equipped:
	/// highlighted, with equip_Text on the label.
	/// </summary>
	public virtual void UnlockUI()
	{
		if (!unlock)
		{
			// [FFFFFF] makes the G white, and [-] returns to the label colour before the price.
			label_Locked.GetComponent<UILabel>().text = "[FFFFFF]G[-]" + sellPrice;
			label.GetComponent<UILabel>().text = string.Empty;
			background.GetComponent<UISprite>().color = new Color(0.4f, 0.4f, 0.4f, 1);
		}
		else
		{
			label_Locked.GetComponent<UILabel>().text = string.Empty;
			if (equip_T_N != 0)
			{
				label.GetComponent<UILabel>().text = equip_Text;
				background.GetComponent<UISprite>().color = new Color(1, 0.8f, 0.2f, 1);
			}
			else
			{
				label.GetComponent<UILabel>().text = string.Empty;
				background.GetComponent<UISprite>().color = background_Color_D;
			}
		}
	}

	/// <summary>
	/// The five weapon buttons are named "Weapon_Button_&lt;n&gt;". Column 3 is cleared for rows
	/// 0 to 4 and set for this weapon, so one weapon is equipped; data row 11 keeps its number.
	/// </summary>
	public virtual System.Collections.IEnumerator EquipUpdata()
	{
		for (int i = 1; i <= 5; i++)
		{
			// This button is one of the five, so its own flag is cleared too and set again at the
			// end.
			GameObject.Find("Weapon_Button_" + i).GetComponent<Equip_Weapon>().equip_T_N = 0;
			GameObject.Find("Weapon_Button_" + i).GetComponent<Equip_Weapon>().UnlockUI();
		}
		// Table writes happen one frame after the buttons are cleared.
		yield return null;
		for (int i = 0; i <= 4; i++)
		{
			UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_WeaponUnlock, 3, i, EncryptString(0 + string.Empty));
		}
		UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_WeaponUnlock, 3, weapon_Num - 1, EncryptString(1 + string.Empty));
		// For example, weapon_Num 4 writes encrypted "4" to data row 11, while row 3 of the weapon
		// table gets "1".
		UniDDatabaseCs.SetStringWhereColumnRowEquals(ddatabase_Data, 2, 11, EncryptString(weapon_Num + string.Empty));
		equip_T_N = 1;
		NGUITools.PlaySound(audioClip, volume, pitch);
	}
}
