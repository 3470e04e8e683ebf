using UnityEngine;

/// <summary>
/// Sits on IABAndroidManager and receives the billing answers. Item_Name remembers which exchange
/// button asked (Buy_Exchange sends its own name right after the purchase request); a paid
/// purchase reaches that button's Succeeded, an unpaid one is only logged.
/// </summary>
[System.Serializable]
public class IAB_Item_Receiver : MonoBehaviour
{
	public string item_Name;

	public virtual void Item_Name(string name)
	{
		item_Name = name;
	}

	public virtual void PurchasePaid(IABReceipt receipt)
	{
		string productId = receipt.productId;
		Debug.Log("Purchase paid: " + productId);
		GameObject item = string.IsNullOrEmpty(item_Name) ? null : GameObject.Find(item_Name);
		if (item)
			item.SendMessage("Succeeded", productId);
		item_Name = string.Empty;
	}

	public virtual void PurchaseUnpaid(string productId)
	{
		Debug.Log("Purchase unpaid: " + productId);
	}
}
