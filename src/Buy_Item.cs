/*
 * Drives one shop entry. Start reads its encrypted price from column 4 of the shop data. A click
 * opens the shared buy panel, filled with this item's data, or calls the empty Action once the
 * item is unlocked. Receiving starts the unlock: Update calls UnlockUpdata, which starts UnlockUI.
 * That routine adds to an existing backpack row, or claims a free row and the first empty slot
 * object.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Buy_Item : MonoBehaviour {
	public Trigger trigger = Trigger.OnClick;
	public TextAsset ddatabase_ItemShopData;
	public TextAsset ddatabase_BackPack_Data;
	public GameObject texture_Atlas;
	public GameObject mainManager;
	public GameObject languageSwitch;
	public GameObject buy_Label;
	public GameObject equip_Label;
	public GameObject background;
	public GameObject name_label;
	public bool ifHave_T;
	public bool unlock;
	public int unlock_T_N;
	public int equip_T_N;
	public int weapon_Num = 0;
	public int item_type = 1;
	public int item_Num = 1;
	public int item_N;
	public int sellPrice;
	public int item_index;
	public string item_ID;
	public string item_Name_EN;
	public string item_Name_CN;
	public string item_Info_EN;
	public string item_Info_CN;
	public bool receiving;
	
	// Use this for initialization
	public void Start () {
		ddatabase_ItemShopData = Resources.Load("Data/ITEM_Shop_Data") as TextAsset;
		ddatabase_BackPack_Data = Resources.Load("Data/ITEM_BackPack_Data") as TextAsset;
		mainManager = GameObject.Find ("MainManager");
		languageSwitch = GameObject.Find ("SwitchLanguage");
		equip_Label = GameObject.Find ("Equip_Panel");
		buy_Label = GameObject.Find ("Buy_Panel_Pendant");
		background = gameObject.transform.Find("Background").gameObject;
		name_label = gameObject.transform.Find("Label").gameObject;
		// The stored price is decrypted and then parsed; int.Parse throws if the result is not a
		// number.
		sellPrice = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals (ddatabase_ItemShopData, 4, item_Num-1)));
		// When unlock is already set, Receiving queues the backpack update for the next Update.
		if(unlock)		Receiving();
		// language_T 1 keeps the English name; any other value switches the label to the Chinese
		// font and name.
		if(languageSwitch.GetComponent<LanguageSwitch>().language_T != 1){
			name_label.GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			name_label.GetComponent<UILabel>().text = item_Name_CN;
		}
	}
	
	// Update is called once per frame
	public void Update () {
		if(receiving) UnlockUpdata ();
		if(unlock){
			// While equip_T_N is nonzero the unlocked path stops here; otherwise UnlockUpdata does
			// nothing unless receiving is set.
			if(equip_T_N != 0)	return;
			UnlockUpdata ();
		}
	} 
	
	public string DecryptString (string code){ return(AESEncrypt.DecryptString(code)); }
	public string EncryptString (string tx){ return(AESEncrypt.EncryptString(tx)); }
	public void OnClick () {
		if(trigger == Trigger.OnClick){
			if (unlock)
				Action ();
			else
				Buy();
		}
	}

	public void UnlockUpdata ()
	{
		if(receiving){
			// Clearing receiving first makes UnlockUI start only once for each Receiving call.
			receiving = false;
			unlock = true;
			StartCoroutine(UnlockUI());
		}
	}
	
	public void Action ()
	{}
	
	public void Buy ()
	{
		buy_Label.GetComponent<UIPanelAlpha>().alpha = 1;
		// The confirm button receives buy type 3, the price and this object as the commodity.
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Pendant_UI>().buy_Type = 3;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Pendant_UI>().sellPrice = sellPrice;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Pendant_UI>().commodity = gameObject;
		buy_Label.transform.Find("Button_Equip_Buy_Ok").GetComponent<Buy_Pendant_UI>().displaySellPrice = false;
		buy_Label.transform.Find("Item_Image_Forward").GetComponent<UISprite>().spriteName = item_ID+"_buy";
		if(languageSwitch.GetComponent<LanguageSwitch>().language_T == 1)
		{
			buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().text = item_Name_EN;
			buy_Label.transform.Find("Item_Detail").GetComponent<UILabel>().text = item_Info_EN;
		}else{
			buy_Label.transform.Find("Item_Detail").GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().font = languageSwitch.GetComponent<LanguageSwitch>().cn_Font;
			buy_Label.transform.Find("Item_Name").GetComponent<UILabel>().text = item_Name_CN;
			buy_Label.transform.Find("Item_Detail").GetComponent<UILabel>().text = item_Info_CN;
		}
	}
	
	public void Receiving ()
	{
		receiving = true;}

	public void IfHave_Update ()
	{
		ifHave_T = false;
		for(int i = 0;i <= 11;i++){
			// Column 0 holds encrypted IDs, so the item ID is encrypted to compare rather than
			// each row decrypted.
			if(UniDDatabaseCs.GetStringWhereColumnRowEquals (ddatabase_BackPack_Data, 0, i) == EncryptString(item_ID)) {
				ifHave_T = true;
				// The owned count grows by item_N; for example 3 + 2 stores 5, encrypted. Column 1
				// names the slot to refresh.
				int _n = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals (ddatabase_BackPack_Data, 2, i))) + item_N;
				int index = UniDDatabaseCs.GetIntWhereColumnRowEquals (ddatabase_BackPack_Data, 1, i);
				UniDDatabaseCs.SetStringWhereColumnRowEquals (ddatabase_BackPack_Data, 2, i, EncryptString(_n+""));
				GameObject.Find("Backpack_Item_"+index).GetComponent<BackPack>().item_index_T = true;
				break;
			}
		}
	}
	
	public IEnumerator UnlockUI ()
	{
		if(unlock)
		{
			// unlock is cleared here, which keeps Update from returning to the unlocked path.
			unlock = false;
			IfHave_Update ();
			yield return null;
			if(!ifHave_T){
				for(int n = 0;n <= 11;n++){
					var slot_Index = UniDDatabaseCs.GetIntWhereColumnRowEquals (ddatabase_BackPack_Data, 1, n);
					// A row whose slot index is 0 is free. If none is free, item_index keeps its
					// previous value.
					if(slot_Index == 0) {
						UniDDatabaseCs.SetStringWhereColumnRowEquals (ddatabase_BackPack_Data, 0, n, EncryptString(item_ID));
						UniDDatabaseCs.SetStringWhereColumnRowEquals (ddatabase_BackPack_Data, 2, n, EncryptString(item_N+""));
						item_index = n;
						break;
					}
				}
				// Slot objects are numbered 1–12. The first with an empty name is bound, and its
				// number is written into column 1, so the row no longer counts as free.
				for(int i = 1;i <= 12;i++){
					GameObject backpack_Slot = GameObject.Find ("Backpack_Item_"+i);
					if(backpack_Slot.GetComponent<BackPack>().item_Index_Name == string.Empty){
						backpack_Slot.GetComponent<BackPack>().item_Index = item_index;
						backpack_Slot.GetComponent<BackPack>().item_index_T = true;
						backpack_Slot.GetComponent<BackPack>().item_isenabled = true;
						UniDDatabaseCs.SetIntWhereColumnRowEquals (ddatabase_BackPack_Data, 1, item_index,i);
						break;
					}
				}
			}
		}
	}
}
