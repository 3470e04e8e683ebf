/*
 * Reads and clears item slots stored in an encrypted data table. When item_index_T is set, the
 * next Update decrypts this slot's item name from column 0 and its count from column 2 of row
 * item_Index, then clears the flag so the read runs once per request. A click unequips the item:
 * it scans the table rows for the first name equal to item_Index_Name and writes 0 to column 4 of
 * that row. It then uses that row's column 1 value to find a GameObject named "Backpack_Item_"
 * plus that value and clears its equip flag and index.
 */
using UnityEngine;

[System.Serializable]
public class BackPack : MonoBehaviour {
	public TextAsset ddatabase_BackPack_Data;	public TextAsset ddatabase_BackPack_Index;
	public UIAtlas texture01_Atlas;				public UIAtlas texture02_Atlas;
	public GameObject background;				public GameObject num_label;
	public GameObject info_label;				public GameObject languageSwitch;
	public int item_Num;						public int item_Equip_Num;
	public int item_Equip_Index;				public bool item_Equip_T;
	public bool item_index_T;					public bool item_isenabled;
	public int item_Index;						public string item_Info_Label = "EQUIP";
	public string item_Index_Name;				public int item_Index_Num;
	
	public AudioClip audioClip;					public float volume = 1;
	public float pitch = 1;
	
/// <summary>
/// A purchase marks the slot (item_index_T); its item name and count come from its table row.
/// </summary>
public virtual void Update (){
	if(item_index_T){
		item_Index_Name = DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_BackPack_Data, 0, item_Index));
		// If int.Parse throws on non-numeric text, the flag below is not cleared.
		item_Index_Num = int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_BackPack_Data, 2, item_Index)));
		item_index_T = false;
	}
}

/// <summary>
/// A tap on the slot takes its item off.
/// </summary>
public virtual void OnClick (){
	Item_UnEquip_Data();
}

public virtual void Item_UnEquip_Data (){
	// i runs from 1 to 12, so rows 0 to 11 are checked, and the return stops at the first row
	// whose name matches.
	for(int i=1; i <= 12; ++i){
		string tempData = null;
		tempData = DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase_BackPack_Data, 0, i-1));
		if(item_Index_Name == tempData){
			// Column 4 is written as a plain int, while the name column is decrypted text.
			UniDDatabaseCs.SetIntWhereColumnRowEquals(ddatabase_BackPack_Data, 4, i-1, 0);
			int tempItemID = 0;
			tempItemID = UniDDatabaseCs.GetIntWhereColumnRowEquals(ddatabase_BackPack_Data, 1, i-1);
			// The slot that is changed is found by name and can be a different object from this
			// one.
			GameObject wp = GameObject.Find("Backpack_Item_" + tempItemID);
			wp.GetComponent<BackPack>().item_Equip_T = false;
			wp.GetComponent<BackPack>().item_Equip_Index = 0;
			return;
		}
	}
}

public virtual string DecryptString (string code){ 
	return AESEncrypt.DecryptString(code);
}

public virtual string EncryptString (string tx){ 
	return AESEncrypt.EncryptString(tx);
}

}
