/*
 * Drives one shooting target through timed cycles, each started by a level-wide start flag on the
 * GameMission object. Update latches that flag once per cycle, counts the start delay down through
 * StartTimer, then enables the colliders and starts one iTween rotation or slide chosen by the
 * moveInfo text. It can also show a sound-backed marker that follows the target on screen. The
 * RestartTimer coroutine later re-opens the latch so the cycle can repeat. When random_Pos_T is
 * set, the position and all motion settings are copied from a randomly chosen Target_P spawn
 * point, first in Start and then again at the end of every cycle.
 */
using UnityEngine;
using System.Collections;

public class Target_Move : MonoBehaviour {

    public GameObject gameMission;
    public GameObject levelCL;

    // Target prompt point
    public GameObject prompt_Point;
    public GameObject prompt_P;

    public Transform target_center;

    // UI prompt
    public Camera main_UI_Cam;
    public Camera main_Cam;
    /// <summary>
    /// Screen-space position of target_center from the previous frame, used to place the marker in
    /// the UI camera.
    /// </summary>
    public Vector3 screenPos;

    public string moveInfo ;
    public float startTimer;
    public bool Timer_T = false;
    public bool startGo;
    /// <summary>
    /// Latch that lets the level start flag begin only one cycle; it is cleared when the countdown
    /// starts and set again by RestartTimer.
    /// </summary>
    public bool startReady = true;
    public bool prompt_T = false;
    public int prompt_Num;

    public float delay ;
    public float moveX ;
    public float time = 1;
    public float restartTimer;

    public bool random_T = false;
    public int random_Times;
    public float random_time_Min ;
    public float random_time_Max ;

    public float random_Max;
    public float random_Min;
    public float pos_Max;
    public float pos_Min;

    public Transform[] random_Pos;

    public bool random_Pos_T = false;

    public Component[] mesh_collider;

    // Sound
    public AudioClip audioClip;
    public float volume = 0.5f;
    public float pitch = 1;

    void Awake()
    {
        // Both cameras are found by scene path, so those objects must exist and be active when
        // this runs, or Update throws when it projects the marker.
        main_UI_Cam = GameObject.Find("UI_2D/Camera").camera;
        main_Cam = GameObject.Find("Cam").camera;
        target_center = transform.Find("Target_10/target_Niceshoot");
    }

	// Use this for initialization
	void Start () {

        gameMission = GameObject.Find("GameMission");

		// With time = 1 and delay = 0.5 this gives (2 + 0.5) * 2 = 5 seconds.
		restartTimer = (time*2 +delay)*2; // time * 2 = rotation time , delay *2 = delay loop time , *2 = more then 100%

        mesh_collider = transform.GetComponentsInChildren(typeof(Collider));

        // Colliders stay off until the first movement begins, so the target cannot be hit while it
        // is waiting for its start countdown.
        foreach (Collider part_Collider in mesh_collider)
        {
            part_Collider.enabled = false;
        }

        

        if (random_Pos_T)
        {
            // The integer overload excludes the upper bound, so the index runs from 0 to Length -
            // 1; random_Pos must be non-empty whenever random_Pos_T is set.
            int random_i = Random.RandomRange(0, random_Pos.Length);
            Debug.Log("random_i = " +random_i +" random_Pos.Length = " +random_Pos.Length);
            transform.position = random_Pos[random_i].transform.position;
            // These copies replace every timing and motion field with the spawn point's values, so
            // values set on this component are overridden.
            GetComponent<Target_Move>().moveInfo = random_Pos[random_i].GetComponent<Target_P>().moveInfo;
            GetComponent<Target_Move>().startTimer = random_Pos[random_i].GetComponent<Target_P>().startTimer;
            GetComponent<Target_Move>().delay = random_Pos[random_i].GetComponent<Target_P>().delay;
            GetComponent<Target_Move>().prompt_T = random_Pos[random_i].GetComponent<Target_P>().prompt_T;
            GetComponent<Target_Move>().moveX = random_Pos[random_i].GetComponent<Target_P>().moveX;
            GetComponent<Target_Move>().time = random_Pos[random_i].GetComponent<Target_P>().time;
            GetComponent<Target_Move>().restartTimer = random_Pos[random_i].GetComponent<Target_P>().restartTimer;

            GetComponent<Target_Move>().random_Times = random_Pos[random_i].GetComponent<Target_P>().random_Times;
            GetComponent<Target_Move>().random_time_Min = random_Pos[random_i].GetComponent<Target_P>().random_time_Min;
            GetComponent<Target_Move>().random_time_Max = random_Pos[random_i].GetComponent<Target_P>().random_time_Max;

            GetComponent<Target_Move>().random_Max = random_Pos[random_i].GetComponent<Target_P>().random_Max;
            GetComponent<Target_Move>().random_Min = random_Pos[random_i].GetComponent<Target_P>().random_Min;
            GetComponent<Target_Move>().pos_Max = random_Pos[random_i].GetComponent<Target_P>().pos_Max;
            GetComponent<Target_Move>().pos_Min = random_Pos[random_i].GetComponent<Target_P>().pos_Min;
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (prompt_P)
        {
            // The world point is projected through the game camera and then placed at depth 0 in
            // the UI camera, so the marker follows the target while it moves.
            screenPos = main_Cam.WorldToScreenPoint(target_center.position);
            prompt_P.transform.position = main_UI_Cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, 0));
        }

        // Timer_T starts the countdown in StartTimer, and clearing startReady stops the
        // still-raised level flag from restarting the countdown on every frame.
        if (gameMission.GetComponent<Level_CL>().startGo && startReady)
        {
            Timer_T = true;
            startReady = false;
        }
        
        // startGo is raised by StartTimer at the end of an earlier Update, so movement begins one
        // frame after the countdown reaches zero.
        if (startGo)
        {
            Collider_True();

            //-------------------- Target Move Orbit --------------------

            if (moveInfo == "FT")
            {

                // With pingPong absent the tween runs once: a single 90 degree turn about x with
                // an elastic settle; the N variants turn -90 degrees instead.
                iTween.RotateAdd(this.gameObject, iTween.Hash("x",90, "time",time, "easeType", "easeOutElastic"));
            }
            else if (moveInfo == "FT N")
            {

                iTween.RotateAdd(this.gameObject, iTween.Hash("x", -90, "time", time, "easeType", "easeOutElastic"));
            }
            else if (moveInfo == "FT N Loop")
            {

                // The pingPong loop turns the target out and back forever, waiting delay seconds
                // before each leg.
                iTween.RotateAdd(this.gameObject, iTween.Hash("x", -90, "time" , time, "easeType", "easeOutElastic", "looptype", "pingPong", "delay", delay));
            }
            else if (moveInfo == "FT N Loop RD")
            {

                iTween.RotateAdd(this.gameObject, iTween.Hash("x", -90, "time", time, "easeType", "easeOutElastic", "looptype", "pingPong", "delay", Random.RandomRange(random_Max, random_Min)));
            }
            else if (moveInfo == "FT Loop")
            {

                iTween.RotateAdd(this.gameObject, iTween.Hash("x", 90, "time", time, "easeType", "easeOutElastic", "looptype", "pingPong", "delay", delay));
            }
            else if (moveInfo == "FT Loop RD")
            {

                iTween.RotateAdd(this.gameObject, iTween.Hash("x", 90, "time", time, "easeType", "easeOutElastic", "looptype", "pingPong", "delay", Random.RandomRange(random_Max, random_Min)));
            }
            //-------------------- Target Move Horizontal --------------------
            else if (moveInfo == "MT H")
            {             
				iTween.MoveAdd(this.gameObject, iTween.Hash("x",moveX, "time",time, "easeType", "linear"));	
            }

            else if (moveInfo == "MT H Loop")
            {
                iTween.MoveAdd(this.gameObject, iTween.Hash("x", moveX , "time", time, "easeType", "linear", "looptype", "pingPong", "delay", delay));
            }
            else if (moveInfo == "MT H R")
            {
                iTween.MoveAdd(this.gameObject, iTween.Hash("x", moveX, "time", Random.RandomRange(random_time_Min, random_time_Max), "easeType", "linear"));
            }

            //-------------------- Target Move Horizontal R (random x) --------------------
            else if (moveInfo == "MT H Loop RX")
            {
                // The integer range returns 0 or 1, so the sign flips half the time; the flipped
                // value stays in moveX, so the next cycle flips relative to it.
                if(Random.RandomRange(0,2) != 0)
                moveX *= -1;

                iTween.MoveAdd(this.gameObject, iTween.Hash("x", moveX, "time", time, "easeType", "linear", "looptype", "pingPong", "delay", delay));
            }

            //-------------------- Random time Rotation --------------------
            else if (moveInfo == "FT Loop R")
            {
                random_T = true;

                iTween.RotateAdd(this.gameObject, iTween.Hash("x", 90, "time", time, "easeType", "easeOutElastic", "looptype", "pingPong", "delay", delay));
            }
            else if (moveInfo == "FT N Loop R")
            {
                random_T = true;

                iTween.RotateAdd(this.gameObject, iTween.Hash("x", -90, "time", time, "easeType", "easeOutElastic", "looptype", "pingPong", "delay", delay));
            }

            // Clearing startGo here makes each cycle start its tween and coroutines only once.
            startGo = false;

            if(prompt_T)
            StartCoroutine(Prompt_Mark());

            // The target re-arms restartTimer seconds after its pattern starts.
            StartCoroutine(RestartTimer());
        }

        StartTimer();

	}

    public void StartTimer() // Start Timer
    {
        // At 60 frames per second a startTimer of 1.5 drains in about 90 frames; a value already
        // at 0 skips this step and fires in the same call.
        if (startTimer > 0 && Timer_T == true)
        {
            startTimer -= Time.deltaTime;
        }

        if (startTimer <= 0 && Timer_T == true)
        {
            // Clamping to 0 leaves nothing to count for later cycles unless a spawn point copy
            // supplies a fresh startTimer.
            startTimer = 0;
            Timer_T = false;
            startGo = true;
        }
    }

    //-------------------- Random rotation and position --------------------
    IEnumerator RestartTimer()
    {
        yield return new WaitForSeconds(restartTimer);

        // Re-opening the latch lets the next cycle start as soon as the level start flag is still
        // set.
        startReady = true;

        if (moveInfo != " ")
        {
            if (random_Pos_T)
            {                
                int random_i = Random.RandomRange(0, random_Pos.Length);
                transform.position = random_Pos[random_i].transform.position;
                GetComponent<Target_Move>().moveInfo = random_Pos[random_i].GetComponent<Target_P>().moveInfo;
                GetComponent<Target_Move>().startTimer = random_Pos[random_i].GetComponent<Target_P>().startTimer;
                GetComponent<Target_Move>().delay = random_Pos[random_i].GetComponent<Target_P>().delay;
                GetComponent<Target_Move>().prompt_T = random_Pos[random_i].GetComponent<Target_P>().prompt_T;
                GetComponent<Target_Move>().moveX = random_Pos[random_i].GetComponent<Target_P>().moveX;
                GetComponent<Target_Move>().time = random_Pos[random_i].GetComponent<Target_P>().time;
                GetComponent<Target_Move>().restartTimer = random_Pos[random_i].GetComponent<Target_P>().restartTimer;

                GetComponent<Target_Move>().random_Times = random_Pos[random_i].GetComponent<Target_P>().random_Times;
                GetComponent<Target_Move>().random_time_Min = random_Pos[random_i].GetComponent<Target_P>().random_time_Min;
                GetComponent<Target_Move>().random_time_Max = random_Pos[random_i].GetComponent<Target_P>().random_time_Max;

                GetComponent<Target_Move>().random_Max = random_Pos[random_i].GetComponent<Target_P>().random_Max;
                GetComponent<Target_Move>().random_Min = random_Pos[random_i].GetComponent<Target_P>().random_Min;
                GetComponent<Target_Move>().pos_Max = random_Pos[random_i].GetComponent<Target_P>().pos_Max;
                GetComponent<Target_Move>().pos_Min = random_Pos[random_i].GetComponent<Target_P>().pos_Min;
            }
        }
    }

    public IEnumerator Prompt_Mark()
    {
        // Clearing the flag keeps the next cycles from showing the marker again unless teaching
        // mode restores it below.
        prompt_T = false;

        NGUITools.PlaySound(audioClip, volume, pitch);

        if (prompt_Point)
         prompt_P = (GameObject)Instantiate(prompt_Point, main_Cam.transform.position, transform.rotation);

        // The marker is removed after 5 seconds; Update then stops positioning it because a
        // destroyed object tests as false.
        Destroy(prompt_P ,5);

        // In teaching mode the flag comes back after 10 seconds, so a cycle that starts after that
        // shows the marker again.
        if (gameMission.GetComponent<Level_CL>().teachMod > -1)
        {
            yield return new WaitForSeconds(10);
        prompt_T = true;
        }
    }

    public void Collider_False()
    {
        foreach (Collider part_Collider in mesh_collider)
        {
            part_Collider.enabled = false;
        }
    }

    /// <summary>
    /// Enabled at the start of every movement, as the colliders are disabled in Start.
    /// </summary>
    public void Collider_True()
    {
        foreach (Collider part_Collider in mesh_collider)
        {
            part_Collider.enabled = true;
        }
    }
}
