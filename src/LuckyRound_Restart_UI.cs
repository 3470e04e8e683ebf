/*
 * Handles the restart button on the end screen: a click slides the menu back up and returns the
 * manager, the score pool and the mission to their opening state, then opens the odds selection
 * panel for a new game.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LuckyRound_Restart_UI : MonoBehaviour
{
	public Trigger trigger;
	
	public GameObject gameMission;
	
	public GameObject gameManager;
	
	public LuckyRound_Restart_UI()
	{
		trigger = Trigger.OnClick;
	}

	public virtual void Start()
	{
		gameMission = GameObject.Find("GameMission");
		
		gameManager = GameObject.Find("GameManager");
	}

	public virtual void Update()
	{
	}

	public virtual void OnClick()
	{
		Action();
	}

	public virtual void Action()
	{
		// The button's grandparent is moved up 1.75, the amount GameOver moves its menu down.
		GameObject gameOver_UI_Back = transform.parent.parent.gameObject;
		
		iTween.MoveAdd(gameOver_UI_Back, new Hashtable {{"y", 1.75f},{"time", 0.5f},{"easetype", "easeOutBack"}});
		
		gameManager.GetComponent<LuckyRound_GameManage>().gameOver_T = false;
		gameManager.GetComponent<LuckyRound_GameManage>().Panel_Show();
		
		// Refills the pool to 100 with the shown value set to match, so no count-up runs.
		gameManager.GetComponent<LuckyRound_GameScores>().FirstRound_SetGold();
		
		gameMission.GetComponent<LuckyRound_Mission>().view_Panel.GetComponent<UIPanelAlpha>().alpha = 0;
		gameMission.GetComponent<LuckyRound_Mission>().gameOver_UI.GetComponent<UIPanelAlpha>().alpha = 0;
		
		// Clearing the flag lets the next losing hit run GameOver again and lets payouts show.
		gameMission.GetComponent<LuckyRound_Mission>().gameOver = false;
		
		gameMission.GetComponent<LuckyRound_Mission>().Select_Obbs_Panel_Show();
		
		gameMission.GetComponent<LuckyRound_Mission>().Round_Buttion_Hide();
		
		gameMission.GetComponent<LuckyRound_Mission>().gold = 0;
		gameMission.GetComponent<LuckyRound_Mission>().round = 0;
		gameMission.GetComponent<LuckyRound_Mission>().spend = 0;
		gameMission.GetComponent<LuckyRound_Mission>().obbs = 0;
		
		gameMission.GetComponent<LuckyRound_Mission>().add_Gold = 0;
		
		gameMission.GetComponent<LuckyRound_Level_CL>().main_AddGold_Label.GetComponent<UILabel>().text = "0";
	}

}
