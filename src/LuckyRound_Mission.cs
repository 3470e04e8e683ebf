/*
 * Holds the round state the other scripts share: gold, spend, obbs, round, add_Gold, the hit count
 * and the game-over flag. Its panels are shown and hidden here by setting UIPanelAlpha to 1 or 0
 * rather than deactivating them. LuckyRound_GameScores calls GameOver and Round_Buttion_Show after
 * a hit, LuckyRound_Level_CL and the next-round button open the odds panel, and
 * LuckyRound_Restart_UI resets the fields for a new game.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LuckyRound_Mission : MonoBehaviour
{
	public GameObject gameManager;
	
	public GameObject nextRound_panel;
	public GameObject cheakOut_panel;

	public GameObject select_Obbs_Panel;
	/// <summary>
	/// Tracks whether the odds panel is showing; the Show and Hide methods keep it in step.
	/// </summary>
	public bool select_Obbs_Panel_T = false;
	
	public int shotFired = 0;
	public int hitTimes = 0;
	
	/// <summary>
	/// Set by GameOver and cleared by LuckyRound_Restart_UI; LuckyRound_GameScores checks it before
	/// paying out.
	/// </summary>
	public bool gameOver = false;
	
	public bool pauseState = false;

	public GameObject gameOver_UI;
	public GameObject gameOver_Back_Label;
	public GameObject view_Panel;
	
	public GameObject label_TotalRound;
	public GameObject label_TotalRound_Detail;
	public GameObject label_TotalSpend;
	public GameObject label_TotalSpend_Detail;
	public GameObject label_TotalGold;
	public GameObject label_TotalGold_Detail;

	/// <summary>
	/// Raised by LuckyRound_GameScores.SetGold and zeroed by CleanGold and by the restart.
	/// </summary>
	public int gold = 0;
	public int spend = 0;
	public int obbs = 0;
	public int round = 0;
	
	public int add_Gold = 0;

	public virtual void Awake()
	{

	}

	public virtual void Start()
	{
		gameManager = GameObject.Find("GameManager");

		nextRound_panel = GameObject.Find("NextRound_Button");
		cheakOut_panel = GameObject.Find("CheakOut_Button");
		select_Obbs_Panel = GameObject.Find("Select_Obbs_Panel");
		gameOver_Back_Label = GameObject.Find("UI_2D/Camera/Anchor/GameOver_UI/MissionState_UI/Menu_Panel");
		gameOver_UI = GameObject.Find("GameOver_UI");

		view_Panel = GameObject.Find("View_Panel");

		label_TotalRound = GameObject.Find("Label_TotalRound");
		label_TotalRound_Detail = GameObject.Find("Label_TotalRound_Detail");

		label_TotalSpend = GameObject.Find("Label_TotalSpend");
		label_TotalSpend_Detail = GameObject.Find("Label_TotalSpend_Detail");

		label_TotalGold = GameObject.Find("Label_TotalGold");
		label_TotalGold_Detail = GameObject.Find("Label_TotalGold_Detail");

		// Hidden at start; LuckyRound_Level_CL opens it after the intro fade and countdown.
		Select_Obbs_Panel_Hide();
		

	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	/// <summary>
	/// Waits 2 seconds, then shows the end with the totals; LuckyRound_Restart_UI undoes it step by
	/// step. A second call while it is over does nothing.
	/// </summary>
	public virtual IEnumerator GameOver()
	{
		if (gameOver) yield break;
		gameOver = true;
		yield return new WaitForSeconds(2);
		// Slides the menu down by 1.75; LuckyRound_Restart_UI moves its target up by the same
		// 1.75, so the two offsets must match.
		iTween.MoveAdd(gameOver_Back_Label, new Hashtable {{"y", -1.75f},{"time", 0.5f},{"easetype", "easeOutBack"}});
		gameManager.GetComponent<LuckyRound_GameManage>().gameOver_T = true;
		// The game's gold is what the manager awards as points when the player quits.
		gameManager.GetComponent<LuckyRound_GameManage>().gold = gold;
		gameManager.GetComponent<LuckyRound_GameManage>().Panel_Hide();
		view_Panel.GetComponent<UIPanelAlpha>().alpha = 1;
		gameOver_UI.GetComponent<UIPanelAlpha>().alpha = 1;
		Select_Obbs_Panel_Hide();
		Round_Buttion_Hide();
		label_TotalRound_Detail.GetComponent<UILabel>().text = round + string.Empty;
		label_TotalSpend_Detail.GetComponent<UILabel>().text = spend + string.Empty;
		label_TotalGold_Detail.GetComponent<UILabel>().text = gold + string.Empty;
	}

	public virtual void Round_Buttion_Show()
	{
		nextRound_panel.GetComponent<UIPanelAlpha>().alpha = 1;
		cheakOut_panel.GetComponent<UIPanelAlpha>().alpha = 1;
		
		// The add-gold label shows round times 200, e.g. 600 in round 3; in round 0 the label
		// keeps its text.
		if (round > 0)
			GetComponent<LuckyRound_Level_CL>().main_AddGold_Label.GetComponent<UILabel>().text = (round * 200) + string.Empty;
		
	}

	public virtual void Round_Buttion_Hide()
	{
		nextRound_panel.GetComponent<UIPanelAlpha>().alpha = 0;
		cheakOut_panel.GetComponent<UIPanelAlpha>().alpha = 0;
	}

	public virtual void Select_Obbs_Panel_Hide()
	{
		select_Obbs_Panel.GetComponent<UIPanelAlpha>().alpha = 0;
		select_Obbs_Panel_T = false;
	}

	public virtual void Select_Obbs_Panel_Show()
	{
		select_Obbs_Panel.GetComponent<UIPanelAlpha>().alpha = 1;
		select_Obbs_Panel_T = true;
	}

	/// <summary>
	/// Both methods pass straight through to AESEncrypt.
	/// </summary>
	public virtual string DecryptString(string code)
	{
		return AESEncrypt.DecryptString(code);
	}

	public virtual string EncryptString(string tx)
	{
		return AESEncrypt.EncryptString(tx);
	}

}
