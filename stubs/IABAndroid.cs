// Stand-in for the in-app billing plugin: every purchase answers unpaid on the next frame, to the
// object "IABAndroidManager"; only a test's own TestPay call answers paid, with a receipt that
// nothing else can make (a message sent by hand carries text, not a receipt).
using UnityEngine;

public static class IABAndroid
{
	/// <summary>Next frame: "IABAndroidManager" gets SendMessage("PurchaseUnpaid", productId).</summary>
	public static void purchaseProduct(string productId) { Answer("PurchaseUnpaid", productId); }

	/// <summary>For tests only: next frame "IABAndroidManager" gets SendMessage("PurchasePaid", receipt).</summary>
	public static void TestPay(string productId) { Answer("PurchasePaid", new IABReceipt(productId)); }

	static void Answer(string message, object answer)
	{
		Engine.NextFrame(() =>
		{
			GameObject manager = GameObject.Find("IABAndroidManager");
			if (manager == null) Debug.Log("billing: no IABAndroidManager to receive " + message);
			else manager.SendMessage(message, answer);
		});
	}
}

// A paid purchase's receipt.
public sealed class IABReceipt
{
	public readonly string productId;
	internal IABReceipt(string productId) { this.productId = productId; }
}
