/*
 * Confirms a purchase. The first Update after displaySellPrice becomes false shows the price. A
 * click reads gold from data row 8, column 2, and if the gold covers sellPrice it stores the
 * remainder, refreshes the display on Group_2, hides the panel and tells the commodity's
 * Equip_Pendant that it was bought.
 */
using System;
using UnityEngine;

[Serializable]
public class Equip_UI : MonoBehaviour
{
	public Trigger trigger = Trigger.OnClick;
	public TextAsset ddatabase_Data;
	public GameObject panelRoot;
	public GameObject displayData;
	public GameObject commodity;
	public int gold;
	public int sellPrice;
	public bool displaySellPrice;
	public virtual void Start()
	{
		displayData = GameObject.Find("Group_2");
	}

	public virtual void Update()
	{
		if (!displaySellPrice)
		{
			panelRoot.transform.Find("Item_Price").GetComponent<UILabel>().text = "$" + sellPrice;
			displaySellPrice = true;
		}
	}

	public virtual void OnClick()
	{
		if (trigger == Trigger.OnClick)
		{
			gold = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase_Data, 2, 8);
			if (gold >= sellPrice)
			{
				gold -= sellPrice;
				UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase_Data, 2, 8, gold);
				displayData.GetComponent<DisplayData>().UpdataDisplay();
				Action();
			}
			else
			{
				Debug.Log("Not enough money!!!");
			}
		}
	}

	public virtual void Action()
	{
		Debug.Log("Buy Buy Buy!!!");
		panelRoot.GetComponent<UIPanelAlpha>().alpha = 0;
		commodity.GetComponent<Equip_Pendant>().Receiving();
	}
}
