/*
 * A back button, also bound to the Escape key while start_Button_T is false. It copies
 * start_Button_T into the main manager's startGame_T, calls the manager's Main_SC2_Back_CL and
 * calls GetTapPoints on the TapJoyManager object.
 */
using UnityEngine;

[System.Serializable]
public class SC_Main_Button_Back : MonoBehaviour
{
    public Trigger trigger = Trigger.OnClick;

	public GameObject mainManager;
	public GameObject group;
	public GameObject level;
	public bool start_Button_T = false;

	public virtual void Start()
	{
		mainManager = GameObject.Find("MainSC_Manager");
	}


    public virtual void Update()
    {
		// GetKeyUp is true only on the release frame, so one press runs Action once.
		if (Input.GetKeyUp(KeyCode.Escape) && !start_Button_T)
			Action();
	}
	

    public virtual void OnClick()
    {
        if (trigger == Trigger.OnClick)
			Action();
	}


    public virtual void Action()
    {
		(mainManager.GetComponent(typeof(SC_Main_Manager)) as SC_Main_Manager).startGame_T = start_Button_T;
		(mainManager.GetComponent(typeof(SC_Main_Manager)) as SC_Main_Manager).Main_SC2_Back_CL();
		(GameObject.Find("TapJoyManager").GetComponent(typeof(TapJoyManager)) as TapJoyManager).GetTapPoints();
	}

}
