/*
 * Handles the next-round button: a click opens the odds selection panel and hides the next-round
 * and check-out buttons so the player picks odds again.
 */
using UnityEngine;

[System.Serializable]
public class LuckyRound_NextRound_UI : MonoBehaviour
{
	public Trigger trigger;
	public GameObject gameMission;
	
	public LuckyRound_NextRound_UI()
	{
		trigger = Trigger.OnClick;
	}

	public virtual void Start()
	{
		gameMission = GameObject.Find("GameMission");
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
		gameMission.GetComponent<LuckyRound_Mission>().Select_Obbs_Panel_Show();
		gameMission.GetComponent<LuckyRound_Mission>().Round_Buttion_Hide();
	}

}
