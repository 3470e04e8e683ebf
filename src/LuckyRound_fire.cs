/*
 * Runs a bolt-action rifle for one player camera. Update turns keys into the Fire and Reload
 * coroutines, and the flags fire_T, reload_T and reload2_T set the order between them. A shot
 * spends one round and sets fire_T, which blocks further shots until Reload chambers a round and
 * ReloadTimer clears the flag two seconds later. At zero rounds, Reload swaps in a magazine
 * instead, refilling bullet_N to bullet_D. Fire and Reload use Rifle_Prefab, which Start sets only
 * after a one-second wait.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using System.Runtime.Serialization.Json;




[Serializable]
public class LuckyRound_fire : MonoBehaviour
{
	public GameObject bullet_Prefab;
	public GameObject bulletFlash_Prefab;
	public GameObject Rifle_Prefab;
	public GameObject sight_Prefab;
	public GameObject sightUI_Prefab;
	public GameObject main_UI_Panel;
	public GameObject Fire_Prefab;
	public GameObject shellCase_Prefab;
	public GameObject gameManager_Prefab;
	public GameObject mission_Prefab;
	public bool fire_T = false;
	public float reload_Timer = 2.0f;
	public bool reload_T = false;
	public bool reload2_T = false;
	public int bullet_N_Max = 0;
	public int bullet_N = 0;
	public int bullet_mod = 0;
	public int bullet_D = 5;
	public int magazine_N = 0;
	public AudioClip[] fire_mp3;
	public AudioClip fire_SD_mp3;
	public AudioClip[] reload_mp3;
	public AudioClip[] reload2_mp3;
	public Vector3 touchPosition;
    public bool fire_Shake = false;
    public Vector3 toShakeRotation;
    public	virtual void  Awake (){}
    public	IEnumerator  Start (){
		gameManager_Prefab = GameObject.Find("GameManager");
		mission_Prefab = GameObject.Find("GameMission");
        main_UI_Panel = GameObject.Find("UI_3D/Camera/Anchor/Panel");
        sight_Prefab = GameObject.Find("Sight_Button");
		sightUI_Prefab = GameObject.Find("Sight_UI");
		Fire_Prefab = transform.Find("Fire_CL/Fire").gameObject;

        // Yielding a plain object waits one frame, so main_Rifle is read only after this frame and
        // the following second have passed.
        yield return gameManager_Prefab.GetComponent<LuckyRound_GameManage>().main_Rifle;
		yield return new WaitForSeconds(1);
		Rifle_Prefab = gameManager_Prefab.GetComponent<LuckyRound_GameManage>().main_Rifle;
        Rifle_Prefab.animation["StandIdle"].wrapMode = WrapMode.Loop;
		Rifle_Prefab.animation.CrossFade("Begin", 0.1f);
		Rifle_Prefab.animation.CrossFadeQueued("StandIdle", 0.5f, QueueMode.CompleteOthers);
	}
    public	virtual void  Update (){
		// The reload_T guard ignores R while a chambering countdown runs, and Reload checks its
		// own flags again after its short delay.
		if ( Input.GetKeyUp (KeyCode.R)&&!reload_T){
			StartCoroutine(Reload());
		}
        if (Input.GetKeyUp(KeyCode.Space))
        {
            StartCoroutine(Fire());
        }
        if (Input.GetKeyUp(KeyCode.Mouse3)){
			camera.fieldOfView=1.03f;
		}
		if (Input.GetKeyUp(KeyCode.Mouse4)){
			camera.fieldOfView=sight_Prefab.GetComponent<LuckyRound_Sight_UI>().fieldOfView;
		}
		
		ReloadTimer ();
        if (fire_Shake)
        {
            // Slerp clamps t to 0..1, so once Time.time passes one second each frame sets the
            // parent straight to toShakeRotation.
            Vector3 newAngle = Vector3.Slerp(transform.parent.localRotation.eulerAngles, toShakeRotation, Time.time);
            transform.parent.localRotation = Quaternion.Euler(newAngle);
        }
	}
	
//FIRE===================
	public	virtual IEnumerator  Fire (){
		if ( bullet_N>0){
			if(!fire_T){
				bullet_N-=1;
                mission_Prefab.GetComponent<LuckyRound_Mission>().shotFired=mission_Prefab.GetComponent<LuckyRound_Mission>().shotFired+1;
                GameObject bullet = (GameObject)Instantiate (bullet_Prefab, Fire_Prefab.transform.position, Fire_Prefab.transform.rotation);
                Rifle_Prefab.animation.CrossFade("Fire", 0.1f);
				transform.parent.parent.animation.CrossFade("CamShake", 0.1f);
                audio.PlayOneShot(fire_SD_mp3);

                // Nothing in Fire clears this flag; only ReloadTimer does, after a chambering
                // reload, so it blocks a second shot until then.
                fire_T = true;

				Rifle_Prefab.animation.CrossFadeQueued("StandIdle", 0.1f,QueueMode.CompleteOthers);
                sight_Prefab.GetComponent<LuckyRound_Sight_UI>().reloadTextUI_T=true;
				// Recoil starts 0.1 s after the shot and lasts 0.25 s, and NoSight runs about 2 s
				// after that.
				yield return new WaitForSeconds(0.1f);	
                fire_Shake = true;
                if (Application.platform == RuntimePlatform.Android)
                {
                    AndroidJavaClass jc = new AndroidJavaClass("com.TorlaNia.TargetInSight.AdMobTestActivity");
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("FireVibrate",true);
                    Debug.Log("FireVibrate!!!");
                }
                // The target angle tilts the camera parent by a random -0.15 to -0.2 degrees about
                // x and up to 0.05 degrees either way about y, measured from its current angle.
                toShakeRotation = transform.parent.localRotation.eulerAngles + new Vector3 (UnityEngine.Random.RandomRange(-0.15f, -0.2f), UnityEngine.Random.RandomRange(-0.05f,0.05f),0);
                yield return new WaitForSeconds(0.25f);
                fire_Shake = false;
                yield return new WaitForSeconds(2);
				NoSight();
			}else{
                if (sight_Prefab.GetComponent<LuckyRound_Sight_UI>().language_T == 1)
                    sight_Prefab.GetComponent<LuckyRound_Sight_UI>().UIText = "RELOAD Bullet";
                else
                    sight_Prefab.GetComponent<LuckyRound_Sight_UI>().UIText = "装填子弹";

				sight_Prefab.GetComponent<LuckyRound_Sight_UI>().TextUI_Reload();
			}
		}else{
			if(magazine_N > 0){
                if (sight_Prefab.GetComponent<LuckyRound_Sight_UI>().language_T == 1)
                    sight_Prefab.GetComponent<LuckyRound_Sight_UI>().UIText = "RELOAD Magazine";
                else
                    sight_Prefab.GetComponent<LuckyRound_Sight_UI>().UIText = "更换弹匣";
				sight_Prefab.GetComponent<LuckyRound_Sight_UI>().TextUI_Reload();
			}else{
                if (sight_Prefab.GetComponent<LuckyRound_Sight_UI>().language_T == 1)
                    sight_Prefab.GetComponent<LuckyRound_Sight_UI>().UIText = "No Ammo";
                else
                    sight_Prefab.GetComponent<LuckyRound_Sight_UI>().UIText = "没有弹药";
				sight_Prefab.GetComponent<LuckyRound_Sight_UI>().TextUI_Reload();
			}
		}
	}
//FIRE1======================
    public	virtual void  NoSight (){
		if(sight_Prefab.GetComponent<LuckyRound_Sight_UI>().sight_Switch){
			StartCoroutine (sight_Prefab.GetComponent<LuckyRound_Sight_UI>().Action());
		}
	}
//RELOAD=====================
	public	virtual IEnumerator  Reload (){
		yield return new WaitForSeconds(0.01f);
        
		if (bullet_N>0){
			if(fire_T && !reload_T){
                // Weapons 1, 2 and 4 use the Reload clip and weapons 3 and 5 use Reload3; any
                // other weapon_Num plays no reload clip.
                if (gameManager_Prefab.GetComponent<LuckyRound_GameManage>().weapon_Num == 1 || gameManager_Prefab.GetComponent<LuckyRound_GameManage>().weapon_Num == 2 || gameManager_Prefab.GetComponent<LuckyRound_GameManage>().weapon_Num == 4)
                    Rifle_Prefab.animation.CrossFade("Reload", 0.1f);
                else if (gameManager_Prefab.GetComponent<LuckyRound_GameManage>().weapon_Num == 3 || gameManager_Prefab.GetComponent<LuckyRound_GameManage>().weapon_Num == 5)
                    Rifle_Prefab.animation.CrossFade("Reload3", 0.1f);

                sightUI_Prefab.animation.CrossFade("Reload_Sight_UI", 0.1f);
				transform.animation.CrossFade("Reload_Cam_UI", 0.1f);
				Rifle_Prefab.animation.CrossFadeQueued("StandIdle", 0.1f,QueueMode.CompleteOthers);
				// The clip arrays are indexed by weapon_Num - 1, so weapon 1 uses element 0, and
				// weapon_Num must stay within the array length.
				audio.PlayOneShot(reload_mp3[gameManager_Prefab.GetComponent<LuckyRound_GameManage>().weapon_Num-1]);
				reload_Timer=2;
				reload_T = true;
				sight_Prefab.GetComponent<LuckyRound_Sight_UI>().reloadTextUI_T=false;
				Debug.Log("Reloading...");
                // A spent case is ejected only with the scope off, 0.75 s into the reload, at the
                // Shell_case_P object.
                if(sight_Prefab.GetComponent<LuckyRound_Sight_UI>().sight_Switch==false){
					yield return new WaitForSeconds( 0.75f);
                    GameObject shell = (GameObject)Instantiate(shellCase_Prefab, GameObject.Find("Shell_case_P").transform.position, transform.rotation);
                    // Case size grows with the weapon: 1 for weapons 1 and 2, 1.25 for 3 and 4,
                    // and 2 for 5.
                    if (gameManager_Prefab.GetComponent<LuckyRound_GameManage>().weapon_Num == 1 || gameManager_Prefab.GetComponent<LuckyRound_GameManage>().weapon_Num == 2)
                        shell.transform.localScale = Vector3.one * 1;
                    else if (gameManager_Prefab.GetComponent<LuckyRound_GameManage>().weapon_Num == 3 || gameManager_Prefab.GetComponent<LuckyRound_GameManage>().weapon_Num == 4)
                        shell.transform.localScale = Vector3.one * 1.25f;
                    else if (gameManager_Prefab.GetComponent<LuckyRound_GameManage>().weapon_Num == 5)
                        shell.transform.localScale = Vector3.one * 2;

                    Quaternion shellRotation = shell.transform.localRotation;
                    // The shell is turned 90 degrees about its y axis.
                    shellRotation = shellRotation * Quaternion.Euler(0, 90, 0);
                    shell.transform.localRotation = shellRotation;
                    shell.rigidbody.maxAngularVelocity = 720;
                    // The case is removed one second after spawning. Before then it gets a random
                    // integer push of 50 to 99 on x, 100 to 134 on y and -50 to 49 on z, plus a
                    // fixed spin.
                    Destroy (shell, 1);
                    shell.rigidbody.AddForce(UnityEngine.Random.Range(50, 100),
                                            UnityEngine.Random.Range(100, 135),
                                            UnityEngine.Random.Range(-50, 50));
                    shell.rigidbody.AddTorque(-720, -720, 0);
                }
				
			}
		}else{

			// reload2_T blocks a second magazine swap while the 2.3 s one runs.
			if(magazine_N>0 && !reload2_T){
				reload2_T = true;
				StartCoroutine (sight_Prefab.GetComponent<LuckyRound_Sight_UI>().Action ());
				sight_Prefab.GetComponent<LuckyRound_Sight_UI>().reloadTextUI_T=false;
				Rifle_Prefab.animation.CrossFade("Reload2", 0.1f);
				Rifle_Prefab.animation.CrossFadeQueued("StandIdle", 0.5f,QueueMode.CompleteOthers);
				audio.PlayOneShot(reload2_mp3[gameManager_Prefab.GetComponent<LuckyRound_GameManage>().weapon_Num-1]);
				Debug.Log("Reload Magazine");
				yield return new WaitForSeconds( 2.3f);
				reload2_T = false;
				// The magazine refill sets bullet_N to bullet_D regardless of what was left, and
				// leaves fire_T as it is.
				bullet_N = bullet_D;
				magazine_N-=1;
				Debug.Log("Reload Finish!!");
				sight_Prefab.GetComponent<LuckyRound_Sight_UI>().reloadTextUI_T=true;
			}else{
				Debug.Log("No Ammo");
			}
		}
	}
//RELOAD1=====================
	public	virtual void  ReloadTimer (){
		if (reload_Timer > 0 && reload_T) {
			reload_Timer -= Time.deltaTime;
		}
		if (reload_Timer <= 0 && reload_T) {
			fire_T = false;
			reload_T = false;
		}
	}

    public virtual string DecryptString(string code)
    {
        return AESEncrypt.DecryptString(code);
    }

    public virtual string EncryptString(string tx)
    {
        return AESEncrypt.EncryptString(tx);
    }
}
