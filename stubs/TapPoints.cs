// Stand-in for the ad network's virtual-currency service behind TapJoyManager: a points balance kept
// in persistentDataPath/tap_points.txt (0 at first). Like a network service it answers on a later
// frame, by SendMessage to the receiver.
using System.Globalization;
using System.IO;
using UnityEngine;

public static class TapPoints
{
	/// <summary>Next frame: receiver gets "TapPointsBalance"(int balance).</summary>
	public static void Get(GameObject receiver) { Engine.NextFrame(() => receiver.SendMessage("TapPointsBalance", Balance)); }

	/// <summary>Next frame: "TapPointsSpent"(int balance left), or "TapPointsFailed"(string why) above the balance.</summary>
	public static void Spend(GameObject receiver, int amount)
	{
		Engine.NextFrame(() =>
		{
			int balance = Balance;
			if (amount > balance) { receiver.SendMessage("TapPointsFailed", "balance " + balance + " is below " + amount); return; }
			Balance = balance - amount;
			receiver.SendMessage("TapPointsSpent", Balance);
		});
	}

	/// <summary>Next frame: the balance grows by amount and receiver gets "TapPointsBalance"(int balance).</summary>
	public static void Award(GameObject receiver, int amount)
	{
		Engine.NextFrame(() => { Balance = Balance + amount; receiver.SendMessage("TapPointsBalance", Balance); });
	}

	static string FilePath { get { return Path.Combine(Application.persistentDataPath, "tap_points.txt"); } }

	static int Balance
	{
		get { return File.Exists(FilePath) ? int.Parse(File.ReadAllText(FilePath).Trim(), CultureInfo.InvariantCulture) : 0; }
		set { Directory.CreateDirectory(Application.persistentDataPath); File.WriteAllText(FilePath, value.ToString(CultureInfo.InvariantCulture)); }
	}
}
