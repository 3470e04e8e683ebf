/*
 * Drives the main screen each frame: it mirrors the disc timer, obbs and round into labels, fades
 * out the start panel, then runs a countdown that opens the odds selection panel. start_Go_T marks
 * the fade as done and start_Go_Timer_T arms the countdown, so the panel is opened once per scene
 * from here.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LuckyRound_Level_CL : MonoBehaviour
{
	public GameObject round_Disc;
	public GameObject Start_Panel;

	public GameObject main_Timer_Label;
	public GameObject main_Obbs_Label;
	public GameObject main_RoundLevel_Label;
	public GameObject main_AddGold_Label;
	
	public GameObject player_CamCL;

	public bool start_Go_Timer_T;
	public float start_Go_Timer;

	public bool start_Go_T;

	public virtual void Awake()
	{

	}

	
	public virtual IEnumerator Start()
	{
		player_CamCL = GameObject.Find("Game_Cam/Shake_CL/Cam_CL");
		round_Disc = GameObject.Find("Round_Disc");
		Start_Panel = GameObject.Find("Start_Panel");
		
		main_Timer_Label = GameObject.Find("Label_Timer_UI_Detail");
		main_Obbs_Label = GameObject.Find("Label_Obbs_UI_Detail");
		main_RoundLevel_Label = GameObject.Find("Label_Round_UI_Detail");
		main_AddGold_Label = GameObject.Find("Label_Round_AddGold_UI_Detail");
		
		yield return null;
		
		player_CamCL.GetComponent<AccelerationLook>().enabled = false;
	}

	public virtual void Update()
	{
		main_Timer_Label.GetComponent<UILabel>().text = round_Disc.GetComponent<Round_Dice>().round_Go_Timer.ToString("f2");
		
		main_Obbs_Label.GetComponent<UILabel>().text = GetComponent<LuckyRound_Mission>().obbs + "";
		
		main_RoundLevel_Label.GetComponent<UILabel>().text = GetComponent<LuckyRound_Mission>().round + "";

		// Below 3 seconds the timer turns red; from 3 up it is white.
		if (round_Disc.GetComponent<Round_Dice>().round_Go_Timer < 3)
			main_Timer_Label.GetComponent<UIWidget>().color = Color.red;
		
		else 
			main_Timer_Label.GetComponent<UIWidget>().color = Color.white;
		
		// The panel fades at 0.15 per second, so from alpha 1 it takes about 6.7 seconds; once it
		// reaches 0 the countdown is armed, and start_Go_T keeps this from repeating.
		if(Start_Panel.GetComponent<UIPanelAlpha>().alpha > 0 && !start_Go_T)
			Start_Panel.GetComponent<UIPanelAlpha>().alpha = Start_Panel.GetComponent<UIPanelAlpha>().alpha - Time.deltaTime * 0.15f;

		else if (!start_Go_T)
		{
			start_Go_T = true;
			start_Go_Timer_T = true;
		}
		
		
		if (Input.GetKeyUp("g"))
			StartCoroutine(round_Disc.GetComponent<Round_Dice>().Round_Random_Set());
		
		
		Start_Go_Timer();


	}
	
	public virtual void Start_Go_Timer()
	{
		if(start_Go_Timer > 0 && start_Go_Timer_T)
			start_Go_Timer -= Time.deltaTime ;
		
		// Fires once when the countdown reaches zero, then disarms; a start_Go_Timer of 0 opens
		// the panel on the frame the fade ends.
		if(start_Go_Timer <= 0 && start_Go_Timer_T)
		{
			GetComponent<LuckyRound_Mission>().Select_Obbs_Panel_Show();
			
			start_Go_Timer_T = false;
		}
	}

}
