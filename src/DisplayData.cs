/*
 * Shows the player's saved statistics on labels and an experience slider. UpdataDisplay reads them
 * once at Start, sums the finished levels and averages their ratings into a letter. Start then
 * works out the experience gained inside the current level and, after 3 seconds, asks
 * TapJoyManager for the point balance. Update redraws every label each frame. After AddGold or
 * UpdateGold, it also counts the gold figure up toward its new value.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class DisplayData : MonoBehaviour
{
	public TextAsset ddatabase;
	public TextAsset ratingDdatabase;
	public TextAsset levelDdatabase;
	public GameObject gameManager;
	public new string name;
	public string rating;
	public int hitTarget;
	public int shotFired;
	public float hitPercentage;
	public int lv_Num;
	public float exp_Current;
	public float exp_Current_t;
	public float playTime;
	public int scores;
	public int rating_Num;
	public int level_Finish_Num;
	public int rating_Num_Max;
	public int gold_i;
	public bool gold_T;
	public int gold;
	public GameObject name_detail;
	public GameObject rating_detail;
	public GameObject hitTarget_detail;
	public GameObject shotFired_detail;
	public GameObject hitPercentage_detail;
	public GameObject lv_num_detail;
	public GameObject exp_detail;
	public GameObject playTime_detail;
	public GameObject scores_detail;
	public GameObject gold_detail;
	public virtual IEnumerator Start()
	{
		gameManager = GameObject.Find("MainManager");
		gold_detail = GameObject.Find("Label_Title_Gold_Detail");
		scores_detail = GameObject.Find("Label_Title_Scores_Detail");
		UpdataDisplay();
		// Level n costs 100*(n+n²). At lv_Num 3 the earlier levels sum to 200+600=800, so
		// exp_Current 1000 leaves 200 within level 3.
		for (int n = 1; n <= lv_Num - 1; n++) exp_Current_t += 100 * (n + n * n);
		exp_Current_t = exp_Current - exp_Current_t;
		gold_i = gold;
		yield return new WaitForSeconds(3);
		((TapJoyManager)(GameObject.Find("TapJoyManager").GetComponent(typeof(TapJoyManager)))).GetTapPoints();
	}
	public virtual void Update()
	{
		if (gold_T)
		{
			// Gold counts up 11 per frame and is clamped to the target: from 0 toward 30 it shows
			// 11, 22, then 30. A lower target snaps on the first step.
			gold_i += 11;
			if (gold_i >= gold)
			{
				gold_i = gold;
				gold_T = false;
			}
		}
		((UILabel)(gold_detail.GetComponent(typeof(UILabel)))).text = gold_i + string.Empty;
		((UILabel)(scores_detail.GetComponent(typeof(UILabel)))).text = scores + string.Empty;
		((UILabel)(shotFired_detail.GetComponent(typeof(UILabel)))).text = shotFired + string.Empty;
		((UILabel)(hitTarget_detail.GetComponent(typeof(UILabel)))).text = hitTarget + string.Empty;
		((UILabel)(lv_num_detail.GetComponent(typeof(UILabel)))).text = lv_Num + string.Empty;
		((UILabel)(rating_detail.GetComponent(typeof(UILabel)))).text = rating;
		((UILabel)(hitPercentage_detail.GetComponent(typeof(UILabel)))).text = float.Parse(hitPercentage.ToString("f1")) + "%";
		((UILabel)(playTime_detail.GetComponent(typeof(UILabel)))).text = float.Parse((Mathf.Round(playTime) / 3600).ToString("f2")) + "h";
		((UISlider)(exp_detail.GetComponent(typeof(UISlider)))).sliderValue = exp_Current_t / (lv_Num * (100 + lv_Num * 100));
	}
	public virtual void UpdataDisplay()
	{
		// Every statistic comes from column 2 of the save table, and the second index picks its
		// row.
		scores = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 7);
		gold = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 8);
		shotFired = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 0);
		hitTarget = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 9);
		hitPercentage = UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 4);
		playTime = UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 10);
		lv_Num = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 5);
		exp_Current = UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 6);
		int i1 = 1, i2 = 1;
		// Rows 0 to 6 of column 2 each hold an encrypted count, and the counts are added.
		for (int g = 1; g < 8; g++) level_Finish_Num += int.Parse(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(levelDdatabase, 2, g - 1)));
		for (int i = 1; i <= level_Finish_Num; i++)
		{
			// The ratings are read 11 per row, columns 2 to 12. At i = 12, 23, … the row advances
			// and the column resets to 2, so every row holds 11 entries.
			if (i == 11 * i2 + 1)
			{
				i2++;
				i1 = 1;
			}
			rating_Num_Max += UniDDatabaseCs.GetIntWhereColumnRowEquals(ratingDdatabase, i1 + 1, i2 - 1);
			i1++;
		}
		// Integer division rounds down: ratings totalling 14 over 4 levels give 3, a B. A value
		// outside 0 to 5 leaves rating unchanged.
		if (level_Finish_Num != 0) rating_Num = rating_Num_Max / level_Finish_Num;
		if (rating_Num == 0) rating = "N";
		if (rating_Num == 1) rating = "D";
		if (rating_Num == 2) rating = "C";
		if (rating_Num == 3) rating = "B";
		if (rating_Num == 4) rating = "A";
		if (rating_Num == 5) rating = "S";
	}
	public virtual void AddGold(int gold_t)
	{
		gold += gold_t;
		gold_T = true;
		// The new total goes back into the same cell that UpdataDisplay reads gold from.
		UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase, 2, 8, gold);
	}
	public virtual void UpdateGold(int gold_t)
	{
		// This only moves the on-screen target; nothing is written to the table.
		gold = gold_t;
		gold_T = true;
	}
	public virtual string DecryptString(string code)
	{
		return AESEncrypt.DecryptString(code);
	}
	public virtual string EncryptString(string tx)
	{
		return AESEncrypt.EncryptString(tx);
	}
}
