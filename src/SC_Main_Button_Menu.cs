/*
 * Handles a menu group button: on click it hands its group number to the main manager, found by
 * name at start, and calls the manager's Group_Button_CL.
 */
using UnityEngine;


[System.Serializable]
public class SC_Main_Button_Menu : MonoBehaviour{
	public Trigger trigger;

	public GameObject mainManager;


	public int group_Num;




	
	public SC_Main_Button_Menu () {
		trigger = Trigger.OnClick;
	}
	
	// Use this for initialization
	public void Start () {

		mainManager = GameObject.Find("MainSC_Manager");

	}
	
	// Update is called once per frame
	public void Update () {

	}

	
	public void OnClick () {

		if (trigger == Trigger.OnClick) {

			Action ();

		}
	}
	
	public void Action () {
		
		((SC_Main_Manager)mainManager.GetComponent(typeof(SC_Main_Manager))).group_Num = group_Num;
		((SC_Main_Manager)mainManager.GetComponent(typeof(SC_Main_Manager))).Group_Button_CL ();
		
	}
}
