/*
 * Buys an exchange pack: Buy purchases the product ID in column 0 of row item_Num−1, and Succeeded
 * adds the gold in column 1 of that same row to group_2.
 */
using System;
using UnityEngine;

[Serializable]
public class Buy_Exchange : MonoBehaviour {
	public Trigger trigger = Trigger.OnClick;
	public TextAsset ddatabase_ItemExData;
	public GameObject group_2;
	public GameObject name_label;
	public int item_Num = 1;

	// Use this for initialization
	public void Start () {
		ddatabase_ItemExData = Resources.Load("Data/ITEM_Exchange_Data") as TextAsset;
		name_label = gameObject.transform.Find("Label").gameObject; }

	// Update is called once per frame
	public void Update () {}

	public void OnClick () { if (trigger == Trigger.OnClick){ Buy ();} }
	
	public void Buy ()
	{
		// Rows are zero-based, so item_Num 1 reads row 0.
		IABAndroid.purchaseProduct(UniDDatabaseCs.GetStringWhereColumnRowEquals (ddatabase_ItemExData, 0, item_Num-1));
		GameObject.Find("IABAndroidManager").SendMessage("Item_Name",this.name);
	}

	public void Succeeded (string productId)
	{
		int gold_Num = UniDDatabaseCs.GetIntWhereColumnRowEquals (ddatabase_ItemExData, 1, item_Num-1);
		group_2.SendMessage("AddGold",gold_Num);
	}
}
