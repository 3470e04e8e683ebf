using UnityEngine;

/// <summary>
/// Bridge to the points service (object TapJoyManager, kept across scene loads). The service
/// answers on a later frame with TapPointsBalance, TapPointsSpent or TapPointsFailed. The balance
/// goes to the menu's gold display (Group_2) when it exists. A purchase in progress (buy_Item_T
/// set by a buy button, which sits in buy_Item) gets the first balance as CheakGO_Gold, the spend
/// as CheakGO_Spend(true), and a failure as Buy_Error.
/// </summary>
[System.Serializable]
public class TapJoyManager : MonoBehaviour
{
	public bool buy_Item_T;
	public GameObject buy_Item;
	public int tap_Points;
	public GameObject displayData;

	public virtual void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	public virtual void GetTapPoints()
	{
		TapPoints.Get(gameObject);
	}

	public virtual void SpendTapPoints(int amount)
	{
		TapPoints.Spend(gameObject, amount);
	}

	public virtual void AwardTapPoints(int amount)
	{
		TapPoints.Award(gameObject, amount);
	}

	public virtual void TapPointsBalance(int points)
	{
		UpdateGold(points);
		// Cleared before the buy button answers: its purchase asks for the balance again after
		// spending, and that answer must not start a second purchase.
		if (buy_Item_T)
		{
			buy_Item_T = false;
			buy_Item.SendMessage("CheakGO_Gold", points);
		}
	}

	public virtual void TapPointsSpent(int points)
	{
		UpdateGold(points);
		if (buy_Item)
		{
			GameObject item = buy_Item;
			buy_Item = null;
			item.SendMessage("CheakGO_Spend", true);
		}
	}

	public virtual void TapPointsFailed(string error)
	{
		Debug.Log("TapPoints failed: " + error);
		buy_Item_T = false;
		if (buy_Item)
		{
			GameObject item = buy_Item;
			buy_Item = null;
			item.SendMessage("Buy_Error");
		}
	}

	public virtual void UpdateGold(int points)
	{
		tap_Points = points;
		displayData = GameObject.Find("Group_2");
		if (displayData)
			((DisplayData)displayData.GetComponent(typeof(DisplayData))).UpdateGold(points);
	}
}
