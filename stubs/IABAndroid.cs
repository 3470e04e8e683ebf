// Stand-in for the in-app billing plugin: every purchase answers unpaid on the next frame, to the
// object "IABAndroidManager"; only a test's own TestPay call answers paid.
using UnityEngine;

public static class IABAndroid
{
	/// <summary>Next frame: "IABAndroidManager" gets SendMessage("PurchaseUnpaid", productId).</summary>
	public static void purchaseProduct(string productId) { Answer("PurchaseUnpaid", productId); }

	/// <summary>For tests only: next frame "IABAndroidManager" gets SendMessage("PurchasePaid", productId).</summary>
	public static void TestPay(string productId) { Answer("PurchasePaid", productId); }

	static void Answer(string message, string productId)
	{
		Engine.NextFrame(() =>
		{
			GameObject manager = GameObject.Find("IABAndroidManager");
			if (manager == null) Debug.Log("billing: no IABAndroidManager to receive " + message);
			else manager.SendMessage(message, productId);
		});
	}
}
