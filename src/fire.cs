using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on Cam. The rifle holds a magazine of bullet_D rounds (bullet_N left) and magazine_N spare
/// magazines. Each shot leaves a spent case (fire_T) that a bolt cycle (Reload) clears; an empty
/// rifle takes a new magazine on Reload. Prompts tell the player what is missing.
/// </summary>
[Serializable]
public class fire : MonoBehaviour
{
	public GameObject bullet_Prefab;
	public GameObject Rifle_Prefab;
	public GameObject sight_Prefab;
	public GameObject sightUI_Prefab;
	public GameObject Fire_Prefab;
	public GameObject shellCase_Prefab;
	public GameObject gameManager_Prefab;
	public GameObject mission_Prefab;
	public bool fire_T = false;
	public float reload_Timer = 2.0f;
	public bool reload_T = false;
	public bool reload2_T = false;
	public int bullet_N = 0;
	public int bullet_D = 5;
	public int magazine_N = 2;
	public AudioClip fire_mp3;
	public AudioClip fire_SD_mp3;
	public AudioClip[] reload_mp3;
	public AudioClip[] reload2_mp3;
	public bool fire_Shake = false;
	public Vector3 toShakeRotation;

	/// <summary>
	/// The rifle is ready one second after the level starts, with a full magazine.
	/// </summary>
	public IEnumerator Start()
	{
		gameManager_Prefab = GameObject.Find("GameManager");
		mission_Prefab = GameObject.Find("GameMission");
		sight_Prefab = GameObject.Find("Sight_Button");
		sightUI_Prefab = GameObject.Find("Sight_UI");
		Fire_Prefab = transform.Find("Fire_CL/Fire").gameObject;

		yield return new WaitForSeconds(1);
		Rifle_Prefab = gameManager_Prefab.GetComponent<GameManage>().main_Rifle;
		bullet_N = bullet_D;
		Rifle_Prefab.animation["StandIdle"].wrapMode = WrapMode.Loop;
		Rifle_Prefab.animation.CrossFade("Begin", 0.1f);
		Rifle_Prefab.animation.CrossFadeQueued("StandIdle", 0.5f, QueueMode.CompleteOthers);
	}

	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.R) && !reload_T)
			StartCoroutine(Reload());
		if (Input.GetKeyUp(KeyCode.Space))
			StartCoroutine(Fire());

		ReloadTimer();
		if (fire_Shake)
		{
			Vector3 newAngle = Vector3.Slerp(transform.parent.localRotation.eulerAngles, toShakeRotation, Time.time);
			transform.parent.localRotation = Quaternion.Euler(newAngle);
		}
	}

	public virtual IEnumerator Fire()
	{
		Mission mission = mission_Prefab.GetComponent<Mission>();
		// No shots before the rifle is ready, while paused or after the mission has ended.
		if (!Rifle_Prefab || mission.pauseState || mission.gameOver)
			yield break;
		if (bullet_N > 0)
		{
			if (!fire_T)
			{
				bullet_N -= 1;
				mission.shotFired += 1;
				Instantiate(bullet_Prefab, Fire_Prefab.transform.position, Fire_Prefab.transform.rotation);
				Rifle_Prefab.animation.CrossFade("Fire", 0.1f);
				transform.parent.parent.animation.CrossFade("CamShake", 0.1f);
				// The suppressor (attachment 4) has its own sound.
				audio.PlayOneShot(gameManager_Prefab.GetComponent<GameManage>().pendant_2_Num == 4 ? fire_SD_mp3 : fire_mp3);

				fire_T = true;

				Rifle_Prefab.animation.CrossFadeQueued("StandIdle", 0.1f, QueueMode.CompleteOthers);
				sight_Prefab.GetComponent<Sight_UI>().reloadTextUI_T = true;
				yield return new WaitForSeconds(0.1f);
				// Recoil: 0.15 to 0.2 degrees up and up to 0.05 sideways for 0.25 s.
				fire_Shake = true;
				toShakeRotation = transform.parent.localRotation.eulerAngles + new Vector3(UnityEngine.Random.RandomRange(-0.15f, -0.2f), UnityEngine.Random.RandomRange(-0.05f, 0.05f), 0);
				yield return new WaitForSeconds(0.25f);
				fire_Shake = false;
				yield return new WaitForSeconds(2);
				NoSight();
			}
			else
				Prompt("RELOAD Bullet", "装填子弹");
		}
		else if (magazine_N > 0)
			Prompt("RELOAD Magazine", "更换弹匣");
		else
			Prompt("No Ammo", "没有弹药");
	}

	public virtual void Prompt(string english, string chinese)
	{
		Sight_UI sight = sight_Prefab.GetComponent<Sight_UI>();
		sight.UIText = sight.language_T == 1 ? english : chinese;
		sight.TextUI_Reload();
	}

	public virtual void NoSight()
	{
		if (sight_Prefab.GetComponent<Sight_UI>().sight_Switch)
			StartCoroutine(sight_Prefab.GetComponent<Sight_UI>().Action());
	}

	public virtual IEnumerator Reload()
	{
		yield return new WaitForSeconds(0.01f);
		int weapon_Num = gameManager_Prefab.GetComponent<GameManage>().weapon_Num;

		if (bullet_N > 0)
		{
			// The bolt is cycled only after a shot and not while a cycle is running.
			if (fire_T && !reload_T)
			{
				Rifle_Prefab.animation.CrossFade(weapon_Num == 3 || weapon_Num == 5 ? "Reload3" : "Reload", 0.1f);
				sightUI_Prefab.animation.CrossFade("Reload_Sight_UI", 0.1f);
				transform.animation.CrossFade("Reload_Cam_UI", 0.1f);
				Rifle_Prefab.animation.CrossFadeQueued("StandIdle", 0.1f, QueueMode.CompleteOthers);
				audio.PlayOneShot(reload_mp3[weapon_Num - 1]);
				// ReloadTimer clears fire_T after these 2 s.
				reload_Timer = 2;
				reload_T = true;
				sight_Prefab.GetComponent<Sight_UI>().reloadTextUI_T = false;
				Debug.Log("Reloading...");
				// A shell is thrown out 0.75 s into the cycle when not scoped.
				if (!sight_Prefab.GetComponent<Sight_UI>().sight_Switch)
				{
					yield return new WaitForSeconds(0.75f);
					GameObject shell = (GameObject)Instantiate(shellCase_Prefab, GameObject.Find("Shell_case_P").transform.position, transform.rotation);
					shell.transform.localScale = Vector3.one * (weapon_Num <= 2 ? 1 : weapon_Num <= 4 ? 1.25f : 2);
					Destroy(shell, 1);
					shell.rigidbody.AddForce(UnityEngine.Random.Range(50, 100), UnityEngine.Random.Range(100, 135), UnityEngine.Random.Range(-50, 50));
					shell.rigidbody.AddTorque(-720, -720, 0);
				}
			}
		}
		else if (magazine_N > 0 && !reload2_T)
		{
			// A magazine change takes 2.3 s and leaves the scope.
			reload2_T = true;
			StartCoroutine(sight_Prefab.GetComponent<Sight_UI>().Action());
			sight_Prefab.GetComponent<Sight_UI>().reloadTextUI_T = false;
			Rifle_Prefab.animation.CrossFade("Reload2", 0.1f);
			Rifle_Prefab.animation.CrossFadeQueued("StandIdle", 0.5f, QueueMode.CompleteOthers);
			audio.PlayOneShot(reload2_mp3[weapon_Num - 1]);
			Debug.Log("Reload Magazine");
			yield return new WaitForSeconds(2.3f);
			reload2_T = false;
			bullet_N = bullet_D;
			// As in the lucky round, fire_T stays: the first round still needs a bolt cycle.
			magazine_N -= 1;
			Debug.Log("Reload Finish!!");
			sight_Prefab.GetComponent<Sight_UI>().reloadTextUI_T = true;
		}
		else if (!reload2_T)
			Debug.Log("No Ammo");
	}

	public virtual void ReloadTimer()
	{
		if (reload_Timer > 0 && reload_T)
			reload_Timer -= Time.deltaTime;
		if (reload_Timer <= 0 && reload_T)
		{
			fire_T = false;
			reload_T = false;
		}
	}
}
