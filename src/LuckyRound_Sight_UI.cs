/*
 * Toggles a scoped aiming view for the rifle. Start finds scene objects by name, hides both sight
 * overlays and reads the language setting. One frame later it reads main_Rifle and caches the
 * transforms of the rifle, laser, SD and bipod parts. Every NGUI input callback funnels into the
 * Action coroutine. Action branches on sight_Switch and the camera's LuckyRound_fire.fire_T to
 * enter the scope, leave it, or show a reload label. cam_AOV and movespeed_D hold the defaults
 * that every exit restores.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class LuckyRound_Sight_UI : MonoBehaviour
{
	public Trigger trigger = Trigger.OnClick;

	public GameObject gameManager;
	// Database object
	public TextAsset data_Ddatabase;
	public Transform sight01;
	public Transform sight02;

	public UIFont cn_Font;
	public int language_T = 1;
	public float fieldOfView = 5.34f;
	public Camera cam;
	public float cam_AOV;
	public Transform camCL; 
	public bool sight_Switch;
	public bool reloadTextUI_T;	
	
	public Vector3 click_point_01;
	public Vector3 click_point_02;
	
	public GameObject hold_UI;
	public int bipod_G_T;

	public float movespeed_D;
	
	public GameObject textUI_Reload_Prefab;
	public GameObject textUI_Reload;

	public GameObject rifle;
	public Component[] rifle_meshs;

	public GameObject laser_Sight;
	public Component[] laser_meshs;

	public GameObject sd;
	public Component[] sd_meshs;

	public GameObject bipod;
	public Component[] bipod_meshs;

	
 	public string UIText;

	// Use this for initialization
	public IEnumerator Start ()
	{				
		gameManager = GameObject.Find("GameManager");
		
		cam = GameObject.Find("Cam").camera;
		
		camCL = GameObject.Find("Cam_CL").transform;
		
		hold_UI = GameObject.Find("Hold_Button");
		
		SetAlpha(sight01, 0);
		SetAlpha(sight02, 0);
		
		//get database.
		data_Ddatabase = (TextAsset)Resources.Load("Data/DATA_Data");
		// A language_T of 1 selects the English strings. Any other value selects the Chinese
		// strings and cn_Font.
		language_T = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(data_Ddatabase,2,16);

		// Everything below runs a frame later, and OnClick ignores clicks until rifle is assigned
		// here.
		yield return null;

		rifle = gameManager.GetComponent<LuckyRound_GameManage>().main_Rifle;
		rifle_meshs = rifle.GetComponentsInChildren(typeof(Transform));
		
		laser_Sight = rifle.transform.Find("All_Rig/Rifle_Rig/Rig_root/Laser_P/Laser").gameObject;		
		laser_meshs = laser_Sight.GetComponentsInChildren(typeof(Transform));

		sd = rifle.transform.Find("All_Rig/Rifle_Rig/Rig_root/SD_P/SD").gameObject;	
		sd_meshs = sd.GetComponentsInChildren(typeof(Transform));

		bipod = rifle.transform.Find("All_Rig/Rifle_Rig/Rig_root/Bipod_P").gameObject;	
		bipod_meshs = bipod.GetComponentsInChildren(typeof(Transform));

		// These defaults are restored on exit instead of undoing the changes, so repeated entries
		// cannot compound.
		cam_AOV = cam.camera.fieldOfView;	
		movespeed_D = camCL.GetComponent<AccelerationLook>().movespeed;
	}
	
	// Update is called once per frame
	public void Update ()
	{
	}

	/// <summary>
	/// Only the alpha of the renderer's material color changes, and the target must have a
	/// renderer.
	/// </summary>
	private void SetAlpha(Transform target, float alpha)
	{
		Color color = target.renderer.material.color;
		color.a = alpha;
		target.renderer.material.color = color;
	}
	
	public void OnClick()
    {
        if (trigger == Trigger.OnClick && rifle)
        {
        	StartCoroutine(Action());  
        }
    }
    
    // Called every time hover state gets changed
    public void OnHover(bool isOver)
    {
    	if (enabled)
		{
	        if (isOver && trigger == Trigger.OnMouseOver ||
				!isOver && trigger == Trigger.OnMouseOut)
	        {
	        	StartCoroutine(Action());   
	        }
	    }
    }
    
    // Called every time the button gets pressed or released
    public void OnPress(bool isPressed)
    {
    	if (enabled)
		{
	        if (isPressed && trigger == Trigger.OnPress ||
				!isPressed && trigger == Trigger.OnRelease)
	        {
	        	StartCoroutine(Action());  
	        }
	    }
    }
	
	public IEnumerator Action() 
	{
		// The mouse position on a left-button release is handed to HitLook before any branch is
		// chosen.
		if(Input.GetMouseButtonUp (0)) camCL.GetComponent<HitLook>().inputPos = Input.mousePosition;
 		
		if(!sight_Switch && !cam.GetComponent<LuckyRound_fire>().fire_T)
		{			
			sight_Switch = true;
			
			// Aiming slows look movement to a tenth, for example 5 becomes 0.5.
			camCL.GetComponent<AccelerationLook>().movespeed *= 0.1f;
			
			camCL.GetComponent<HitLook>().HitLookRay();
			
			rifle.transform.root.animation.CrossFadeQueued("Sight", 0.1f, QueueMode.PlayNow);
			
			// The coroutine waits the length of the Sight clip before applying the zoom.
			yield return new WaitForSeconds(rifle.transform.root.animation["Sight"].clip.length);
			
			// This is checked again because another Action during the wait may have cleared
			// sight_Switch. The scope is then not applied over an exit.
			if(sight_Switch)
			{
				foreach (Transform mesh in rifle_meshs) 
				{
					// The rifle is hidden so the overlays and narrow field of view form the scope
					// image.
					mesh.active=false;
				}

				SetAlpha(sight01, 1);
				SetAlpha(sight02, 0.75f);

				cam.fieldOfView = fieldOfView;
				
				camCL.GetComponent<MouseLook>().sensitivityX = 0.01f;
				camCL.GetComponent<MouseLook>().sensitivityY = 0.01f;
			}
		}
		else if(sight_Switch && !cam.GetComponent<LuckyRound_fire>().fire_T)
		{
			sight_Switch = false;
			
			camCL.GetComponent<HitLook>().fireIn_T = false;
			
			if(!sight_Switch)
			{
				foreach (Transform mesh in rifle_meshs) 
				{
					mesh.active=true;
				}			
				
				// After the whole rifle is shown again, each attachment is hidden unless
				// pendant_2_Num selects it: 1 for the bipod, 3 for the laser, 4 for SD.
				if(gameManager.GetComponent<LuckyRound_GameManage>().pendant_2_Num != 1)
				{
					foreach (Transform mesh in bipod_meshs) 
					{
						mesh.active=false;
					}
				}

				if(gameManager.GetComponent<LuckyRound_GameManage>().pendant_2_Num != 3)
				{
					foreach (Transform mesh in laser_meshs) 
					{
						mesh.active=false;
					}
				}

				if(gameManager.GetComponent<LuckyRound_GameManage>().pendant_2_Num != 4)
				{
					foreach (Transform mesh in sd_meshs) 
					{
						mesh.active=false;
					}
				}

				SetAlpha(sight01, 0);
				SetAlpha(sight02, 0);
				cam.fieldOfView = cam_AOV;

				camCL.GetComponent<MouseLook>().sensitivityX = 0.2f;
				camCL.GetComponent<MouseLook>().sensitivityY = 0.2f;

				camCL.GetComponent<AccelerationLook>().movespeed = movespeed_D;

				// Sight is played backwards from its end via speed -1 and time = length, and
				// StandIdle is queued to follow it.
				rifle.transform.root.animation.Play("Sight");
				rifle.transform.root.animation["Sight"].speed = -1;
				rifle.transform.root.animation["Sight"].time = rifle.transform.root.animation["Sight"].length;
				rifle.transform.root.animation.CrossFadeQueued("StandIdle", 0.1f, QueueMode.CompleteOthers);
			}
		}
		else if(sight_Switch && cam.GetComponent<LuckyRound_fire>().fire_T)
		{
			// Firing while zoomed forces the same exit as a normal leave.
			sight_Switch = false;
			
			camCL.GetComponent<HitLook>().fireIn_T = false;

			foreach (Transform mesh in rifle_meshs) 
			{
				mesh.active=true;
			}			
			
			if(gameManager.GetComponent<LuckyRound_GameManage>().pendant_2_Num != 1)
			{
				foreach (Transform mesh in bipod_meshs) 
				{
					mesh.active=false;
				}
			}

			if(gameManager.GetComponent<LuckyRound_GameManage>().pendant_2_Num != 3)
			{
				foreach (Transform mesh in laser_meshs) 
				{
					mesh.active=false;
				}
			}

			if(gameManager.GetComponent<LuckyRound_GameManage>().pendant_2_Num != 4)
			{
				foreach (Transform mesh in sd_meshs) 
				{
					mesh.active=false;
				}
			}
			
			SetAlpha(sight01, 0);
			SetAlpha(sight02, 0);
			cam.fieldOfView = cam_AOV;

			camCL.GetComponent<MouseLook>().sensitivityX = 0.2f;
			camCL.GetComponent<MouseLook>().sensitivityY = 0.2f;

			camCL.GetComponent<AccelerationLook>().movespeed = movespeed_D;

			rifle.transform.root.animation.Play("Sight");
			rifle.transform.root.animation["Sight"].speed = -1;
			rifle.transform.root.animation["Sight"].time = rifle.transform.root.animation["Sight"].length;
			rifle.transform.root.animation.CrossFadeQueued("StandIdle", 0.1f, QueueMode.CompleteOthers);
		}
		else if(!sight_Switch && cam.GetComponent<LuckyRound_fire>().fire_T)
		{			
			// This branch runs when not zoomed and firing. A bullet_N of 0 asks for a magazine,
			// otherwise for a bullet.
			if(cam.GetComponent<LuckyRound_fire>().bullet_N == 0)
			{
				if(language_T == 1)
				{
					UIText = "RELOAD Magazine";
				}
				else
				{
					UIText = "更换弹匣";
				}
			}
			else
			{
				if(language_T == 1)
				{
					UIText = "RELOAD Bullet";
				}
				else
				{
					UIText = "装填子弹";
				}
			}
			yield return null;
			
			// The label is shown only when reloadTextUI_T is set; otherwise only UIText changes.
			if (reloadTextUI_T)	TextUI_Reload();
		}
	}
	
	/// <summary>
	/// Any previous label is destroyed first, so at most one exists from this component. The new
	/// one is parented to the object tagged ScoresUI, centred, doubled in scale, made opaque, and
	/// destroyed after 0.5 seconds.
	/// </summary>
	public void TextUI_Reload() 
	{
		Destroy(textUI_Reload);		
		
		textUI_Reload = (GameObject)Instantiate(textUI_Reload_Prefab,transform.position,transform.rotation);
		// 子物件(ChildObject)的物件(Gameobject)指定給與腳本產生(Instantiate)的物件。
		
		textUI_Reload.transform.parent = GameObject.FindWithTag("ScoresUI").transform;
		// 產生物件位置設定於其父物件(Parent)。
		
		textUI_Reload.transform.localPosition = new Vector3(0,0,0);
		// 與父物件相對位置設定。
		textUI_Reload.transform.localScale = new Vector3(2,2,2);

		// The Chinese text needs cn_Font to render.
		if(language_T != 1)	(textUI_Reload.GetComponent<UILabel>()).font = cn_Font;
		
		(textUI_Reload.GetComponent<UILabel>() as UILabel).text = UIText;
		
		Color labelColor = (textUI_Reload.GetComponent<UILabel>() as UILabel).color;
		labelColor.a = 1;
		(textUI_Reload.GetComponent<UILabel>() as UILabel).color = labelColor;

		Destroy(textUI_Reload, 0.5f);
	}
}
