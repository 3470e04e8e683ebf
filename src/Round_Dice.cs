/*
 * Runs a spinning wheel round. Start fills eight slots with copies of one prefab. Each
 * Round_Random_Set call refills the slots with random prefabs, picks a target speed, updates the
 * mission's round and gold, and starts a timed spin. Update drives the spin every frame through
 * Round_Go_Timer and the two buffers, which ramp the speed up at the start and down after the
 * timer ends. Update also keeps the spawned prompt over the wheel centre on the UI camera.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Round_Dice : MonoBehaviour
{
	public GameObject prompt_Point;
	public GameObject prompt_P;
	public Camera main_UI_Cam;
	public bool prompt_T = false;
	public GameObject gameMission;
	public GameObject player_Cam;
	public GameObject round_main;
	public GameObject round_Center;
	public GameObject round_Center_1;
	public GameObject[] round_RPs;
	public GameObject[] round_R_Prefabs;
	public float round_Go_Timer_D;
	public float round_Go_Timer = 0f;
	public bool round_Go_T;
	public bool round_Begin_Go_T;
	public bool round_End_Go_T;
	/// <summary>
	/// random_Round_Sp_n is the target speed in degrees per second, random_Round_Sp_i is the ramped
	/// current speed, and random_Round_Sp is the copy applied each frame.
	/// </summary>
	public float random_Round_Sp_i;
	public float random_Round_Sp_n;
	public float random_Round_Sp;
	public float random_Round_SpMin = 0f;
	public float random_Round_SpMax = 0f;
	public int luckyRound_Level;
	public UnityScript.Lang.Array round_P = new UnityScript.Lang.Array();
	public AudioClip audioClip;
	public float volume = 0.5f;
	public float pitch = 1;
	
	public virtual void Start()
	{		
		gameMission = GameObject.Find("GameMission");
		player_Cam = GameObject.Find("Game_Cam/Shake_CL/Cam_CL/Cam");
		main_UI_Cam = GameObject.Find("UI_2D/Camera").camera;
		round_main = transform.Find("Round").gameObject;
		round_Center = transform.Find("Round_Center").gameObject;
		round_Center_1 = transform.Find("Round_Center1").gameObject;
		(player_Cam.GetComponent(typeof(LuckyRound_fire)) as LuckyRound_fire).fire_T = true;

		// Needs round_RPs sized for at least 8 and children named Round/R1_P to Round/R8_P.
		for (int i = 0; 8 > i; i++)
			round_RPs[i] = transform.Find("Round/" + "R" + (i + 1) + "_P").gameObject;
		
		for (int i = 0; 8 > i; i++)
		{
			GameObject r_P = (GameObject)Instantiate(round_R_Prefabs[7],transform.position, transform.rotation);
			// Removes the seven-character "(Clone)" suffix that Instantiate appends to the name.
			r_P.name = r_P.name.Substring(0, r_P.name.Length - 7);
			r_P.transform.parent = round_RPs[i].transform;
			r_P.transform.localPosition = Vector3.zero;
			r_P.transform.localScale = Vector3.one;
			round_P.Add(r_P);
		}
	}
	
    public virtual void Update()
	{
		if (prompt_P)
		{
			Vector3 screenPos = player_Cam.camera.WorldToScreenPoint(round_Center.transform.position);
			// Projects the centre through the player camera, then places the prompt at the same
			// screen point through the UI camera.
			prompt_P.transform.position = main_UI_Cam.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, 0));
		}
		// A new Round_Go_Timer coroutine starts each frame, but it only yields after the spin
		// ends. Round_Go_Stop clears round_Go_T before that yield, so the stop branch runs once.
		StartCoroutine(Round_Go_Timer());
		if (round_Begin_Go_T)
			Round_Begin_Buffer();
		if (round_End_Go_T)
			Round_End_Buffer();
	}
	
	public virtual IEnumerator Round_Random_Set()
	{
		random_Round_Sp_i = 0; random_Round_Sp_n = 0; random_Round_Sp = 0;

        foreach (object _d in round_P)
        {
			Destroy(_d as UnityEngine.Object);
        }
		for (int i = 0; 8 > i; i++)
		{
			// The int overload excludes the upper bound, so indices 0 to 8 are drawn and
			// round_R_Prefabs needs at least 9 entries.
			GameObject l_R = (GameObject)Instantiate(round_R_Prefabs[Random.RandomRange(0,9)], transform.position, transform.rotation);
			l_R.name = l_R.name.Substring(0, l_R.name.Length - 7);
			l_R.transform.parent = round_RPs[i].transform;
			l_R.transform.localPosition = Vector3.zero;
			l_R.transform.localScale = Vector3.one;
			round_P.Add(l_R);
		}
		random_Round_Sp_n = Random.RandomRange(random_Round_SpMin, random_Round_SpMax);
		(player_Cam.GetComponent(typeof(LuckyRound_fire)) as LuckyRound_fire).bullet_N = 1;
		StartCoroutine((player_Cam.GetComponent(typeof(LuckyRound_fire)) as LuckyRound_fire).Reload());
		yield return new WaitForSeconds(2);
		// Gold is granted from the second call on: with round at 3, add_Gold becomes 600 and round
		// then becomes 4.
		if ((gameMission.GetComponent(typeof(LuckyRound_Mission)) as LuckyRound_Mission).round > 0)
			(gameMission.GetComponent(typeof(LuckyRound_Mission)) as LuckyRound_Mission).add_Gold = (gameMission.GetComponent(typeof(LuckyRound_Mission)) as LuckyRound_Mission).round * 200;
		(gameMission.GetComponent(typeof(LuckyRound_Mission)) as LuckyRound_Mission).round = (gameMission.GetComponent(typeof(LuckyRound_Mission)) as LuckyRound_Mission).round + 1;
		(player_Cam.transform.parent.GetComponent(typeof(AccelerationLook)) as AccelerationLook).enabled = true;
		round_Go_T = true;
		// The spin starts at speed 0, and Round_Begin_Buffer raises it while the timer counts
		// down.
		round_Go_Timer = round_Go_Timer_D;
		round_Begin_Go_T = true;
		prompt_T = true;
		Prompt_Mark();
	}
	public virtual IEnumerator Round_Go_Timer()
	{
		if (round_Go_Timer > 0 && round_Go_T)
		{
			round_Go_Timer -= Time.deltaTime;
			random_Round_Sp = random_Round_Sp_i;
			// round_main and round_Center turn in opposite directions by speed times frame time;
			// for example, a speed of 180 at 0.02 s per frame turns them 3.6 degrees.
			float main_Z = round_main.transform.rotation.eulerAngles.z - random_Round_Sp * Time.deltaTime;
			Quaternion main_Rotation = round_main.transform.rotation;
			Vector3 main_Angles = main_Rotation.eulerAngles;
			main_Angles.z = main_Z;
			main_Rotation.eulerAngles = main_Angles;
			round_main.transform.rotation = main_Rotation;
			float center_Z = round_Center.transform.rotation.eulerAngles.z + random_Round_Sp * Time.deltaTime;
			Quaternion center_Rotation = round_Center.transform.rotation;
			Vector3 center_Angles = center_Rotation.eulerAngles;
			center_Angles.z = center_Z;
			center_Rotation.eulerAngles = center_Angles;
			round_Center.transform.rotation = center_Rotation;
		}
		if ((round_Go_Timer <= 0) && round_Go_T)
		{
			Round_Go_Stop();
			(player_Cam.GetComponent(typeof(LuckyRound_fire)) as LuckyRound_fire).bullet_N = 0;
			(player_Cam.GetComponent(typeof(LuckyRound_fire)) as LuckyRound_fire).fire_T = true;
			StartCoroutine((gameMission.GetComponent(typeof(LuckyRound_Mission)) as LuckyRound_Mission).GameOver());
			yield return new WaitForSeconds(2);
			(player_Cam.GetComponent(typeof(LuckyRound_fire)) as LuckyRound_fire).NoSight();
		}
	}
	public virtual void Round_Begin_Buffer()
	{
		if (!(random_Round_Sp_i >= random_Round_Sp_n))
			random_Round_Sp_i += random_Round_Sp_n * Time.deltaTime;
        if (!(random_Round_Sp_i < random_Round_Sp_n))
			round_Begin_Go_T = false;
	}
	public virtual void Round_End_Buffer()
	{
		if (!(random_Round_Sp_i <= 0))
		{
			// Mirrors the ramp downward while still turning the wheels, so the spin coasts to a
			// stop in about one second after the timer ends.
			random_Round_Sp_i -= random_Round_Sp_n * Time.deltaTime;
			random_Round_Sp = random_Round_Sp_i;
			float main_Z = round_main.transform.rotation.eulerAngles.z - random_Round_Sp * Time.deltaTime;
			Quaternion main_Rotation = round_main.transform.rotation;
			Vector3 main_Angles = main_Rotation.eulerAngles;
			main_Angles.z = main_Z;
			main_Rotation.eulerAngles = main_Angles;
			round_main.transform.rotation = main_Rotation;
			float center_Z = round_Center.transform.rotation.eulerAngles.z + random_Round_Sp * Time.deltaTime;
			Quaternion center_Rotation = round_Center.transform.rotation;
			Vector3 center_Angles = center_Rotation.eulerAngles;
			center_Angles.z = center_Z;
			center_Rotation.eulerAngles = center_Angles;
			round_Center.transform.rotation = center_Rotation;
		}
		if (!(random_Round_Sp_i > 0))
			round_End_Go_T = false;
	}
	public virtual void Round_Go_Stop()
	{
		round_End_Go_T = true;
		round_Go_T = false;
		round_Go_Timer = 0;
	}
	public virtual void Prompt_Mark()
	{
		prompt_T = false;
		NGUITools.PlaySound(audioClip, volume, pitch);
        if (prompt_Point)
			prompt_P = (GameObject)(Instantiate(prompt_Point, player_Cam.transform.position, transform.rotation));
		// The prompt is removed after 5 s; Update then sees it as null and stops moving it.
		Destroy(prompt_P, 5);
	}
}
