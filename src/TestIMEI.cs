using UnityEngine;

/// <summary>
/// Shows a text field and a button; the button asks the current Android activity to run Get_IMEI,
/// and GetIMEI writes a given string into the field shown.
/// </summary>
public class TestIMEI : MonoBehaviour {

    public string imei_ID;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        GUIStyle style1 = new GUIStyle();
        style1.alignment = TextAnchor.MiddleCenter;
        style1.normal.textColor = Color.white;

        imei_ID = GUILayout.TextField(imei_ID, GUILayout.Width(300), GUILayout.Height(25));

        if (GUILayout.Button("commit", GUILayout.Height(50)))
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.TorlaNia.TargetInSight.AdMobTestActivity");
            // The activity is fetched from the class's static currentActivity field before the
            // Java method is called on it.
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("Get_IMEI");
        }
    }

    public void GetIMEI(string imei)
    {
        imei_ID = imei;
    }
}
