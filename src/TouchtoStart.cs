using UnityEngine;

/// <summary>
/// On an OnClick message, when trigger is OnClick, starts the main manager's back animation, turns
/// this component and its collider off so later clicks do nothing, and vibrates on Android.
/// </summary>
public class TouchtoStart : MonoBehaviour {

    public Trigger trigger = Trigger.OnClick;

    public GameObject mainManager;

	// Use this for initialization
	void Start () {

        mainManager = GameObject.Find("MainSC_Manager");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        if (trigger == Trigger.OnClick) Action();
    }

    void Action()
    {
        // The coroutine runs on this component, and it keeps running after the component is
        // disabled below, since disabling a script does not stop its coroutines.
        StartCoroutine(mainManager.GetComponent<SC_Main_Manager>().Main_Back_Anima());

        GetComponent<TouchtoStart>().enabled = false;

        collider.enabled = false;

        // The Java call is reached only on Android, so other platforms stop after disabling the
        // click.
        if (Application.platform != RuntimePlatform.Android) return;
        AndroidJavaClass jc = new AndroidJavaClass("com.TorlaNia.TargetInSight.AdMobTestActivity");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("FireVibrate",true);

    }

}
