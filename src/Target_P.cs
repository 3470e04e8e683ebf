/*
 * Holds one spawn point's motion settings for Target_Move to copy from when it relocates to a
 * random point. At Start it takes those values from the Target_Move on its parent, if it has a
 * parent, then detaches itself so it stays as a standalone point in the scene.
 */
using UnityEngine;

public class Target_P : MonoBehaviour {

    public int target_Num;

    public string moveInfo;
    public float startTimer;
    public bool prompt_T;
    public float delay;
    public float moveX;
    public float time;
    public float restartTimer;

    public int random_Times;
    public float random_time_Min;
    public float random_time_Max;

    public float random_Max;
    public float random_Min;
    public float pos_Max;
    public float pos_Min;

    public GameObject parent;

    // Use this for initialization
    void Start () {

        // parent stays null for a point placed at the scene root, and then the copy below is
        // skipped, keeping the values set in the inspector.
        if (transform.parent)
        parent = transform.parent.gameObject;

        if (parent != null)
        {
            // Each read assumes the parent has a Target_Move, or it throws.
            moveInfo = transform.parent.GetComponent<Target_Move>().moveInfo;
            startTimer = transform.parent.GetComponent<Target_Move>().startTimer;
            prompt_T = transform.parent.GetComponent<Target_Move>().prompt_T;

            delay = transform.parent.GetComponent<Target_Move>().delay;
            moveX = transform.parent.GetComponent<Target_Move>().moveX;
            time = transform.parent.GetComponent<Target_Move>().time;
            restartTimer = transform.parent.GetComponent<Target_Move>().restartTimer;

            random_Times = transform.parent.GetComponent<Target_Move>().random_Times;
            random_time_Min = transform.parent.GetComponent<Target_Move>().random_time_Min;
            random_time_Max = transform.parent.GetComponent<Target_Move>().random_time_Max;

            random_Max = transform.parent.GetComponent<Target_Move>().random_Max;
            random_Min = transform.parent.GetComponent<Target_Move>().random_Min;
            pos_Max = transform.parent.GetComponent<Target_Move>().pos_Max;
            pos_Min = transform.parent.GetComponent<Target_Move>().pos_Min;

            // Detaching before the count means this point is no longer counted among the parent's
            // children.
            transform.parent = null;
            // The parent target is switched off once every spawn point under it has its settings.
            if (parent.GetComponentsInChildren(typeof(Target_P)).Length == 0)
            parent.active = false;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
