/*
 * Runs one round of a mobile sniper game: it loads the player's saved stats and gear choices,
 * builds the chosen rifle, drives the pause menu and fades, and writes progress back. Awake loads
 * the text-asset tables and decodes them through Get_UniDDatabase, and Start then uses the weapon
 * and accessory numbers from that step to spawn the rifle and wire up scene objects. Update fades
 * the intro and system label each frame, copies shake and sight settings onto the camera and sight
 * UI, handles Escape, and saves play time every ten seconds. The tilt offset captured by
 * AccelerationUpdate is shared by the look and gun-movement components.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class LuckyRound_GameManage : MonoBehaviour {

	/// <summary>
	/// Filled in Awake; Get_UniDDatabase reads the player's stats from it and Update_UniDDatabase
	/// and Updata_Timer write them back.
	/// </summary>
	public TextAsset ddatabase; //Database_1~4
	public TextAsset level_Rating_ddatabase;
	public TextAsset level_P_Finish_ddatabase;
	public TextAsset weapon_ddatabase; 
	/// <summary>
	/// These three arrays are only written by index in Awake (0 to 4), so each must already hold at
	/// least five slots.
	/// </summary>
	public TextAsset[] pendant_1_ddatabase;
	public TextAsset[] pendant_2_ddatabase;
	public TextAsset[] bullet_ddatabase;
	//player load rifle model array.
	public GameObject[] rifleType;
	//player load rifle skin
    public GameObject[] weapon_1_SightType;	//AWP new GLOCK
	public GameObject[] weapon_2_SightType;	//M4A1
	public GameObject[] weapon_3_SightType;	//ACR
	public GameObject[] weapon_4_SightType;	//KRISS SVD
	public GameObject[] weapon_5_SightType;	//AK-47

	public GameObject[] weapon_BulletType;	
	
	public GameObject sc_Loading_UI;

	public GameObject start_Label;
	public GameObject loading_Panel;
	public GameObject select_Bullet_Panel;

	public UIFont cn_Font;
	public GameObject note_Book;
	public GameObject note_Book_Prefab;
	public GameObject tapJoy_GO;
	public GameObject tapJoy_GO_Prefab;
	
	/// <summary>
	/// Start picks default_Shake from this array by item_Shake_lv, and Update copies that entry's
	/// shake values onto the camera every frame.
	/// </summary>
	public GameObject[] item_Shake;
	public int item_Shake_lv;
	public GameObject default_Shake;
	
	public GameObject main_Rifle;
	public GameObject main_Bullet;
	public GameObject main_Sight;
	public GameObject laser_Sight;
	public Component[] laser_meshs;
	public GameObject rifle_SD;
	public Component[] rifle_SD_meshs;
	public GameObject rifle_Bipod;
	public Component[] rifle_Bipod_meshs;

	public GameObject playerCam;
	public GameObject playerSight;

	public GameObject hitLookCamCL;

	public GameObject game_Menu;
	public GameObject game_Panel;
	public GameObject mission_panel;
	public GameObject system_Label;

	public GameObject start_Panel;

	public GameObject gunMovement_sight;
	public GameObject gunMovement_rifle;
	public GameObject gunMovement_fire;	//move for hide

	//accelerometer offset
	public float dir_Correct_x;
	public float dir_Correct_y;
	public float dir_Correct_z;

	public Transform player_P;
	public Transform start_EasyIn;
	public bool easyIn_T = true;
	public int weapon_Num;
	public int weapon_Capacity;
	public int pendant_1_Num;
	public int pendant_2_Num;
	public int bullet_Num;

	public int shotFired;
	public int hitTimes;
	public int scores;
	public int gold;
	public int lv_Num;
	
	public float exp_Current;
	public float exp_Max;
	public float hitpercentage;
	 
	 public float play_Time;  
	 /// <summary>
	 /// Next play_Time mark at which the timer is saved; Start sets it ten seconds past the loaded
	 /// time and Update moves it forward in steps of 10.
	 /// </summary>
	 public int play_Time_i = 2;  
	 
 	 public int level_Num;
 	 public int level_Point;
 	 public int level_Point_F;
 	 public int rating_lv;
	 public bool missionComplete;
	 
	 //TapJoy_USE_BULLET
	 public bool item_Superbullet_1_T;
	 public bool item_Superbullet_2_T;
	 public bool item_Superbullet_3_T;
	 public bool item_SuperLuckybullet_T;
	 public string lucky_Point_Code;

	 public GameObject item_Auto;
	 public GameObject item_lucky;
	
	//wind parameter
	public float windForce;
    /// <summary>
    /// Thirteen wind values stepping by 1.5 from 0 to 18.
    /// </summary>
    public Array windList = new Array(new object[] { 0f, 1.5f, 3, 4.5f, 6, 7.5f, 9, 10.5f, 12, 13.5f, 15, 16.5f, 18 });
	public float windDirection;
	//temperature parameter
    public float temperature = 77;

	//distance to mil
	public float mil_H;
	public float mil_V;

	public bool zeroing;
	public bool menu_display_T;
	
	public bool gameOver_T;

	public int languageType;
	public bool gameStart;

	public virtual void Awake () {
		
		// The screen stays on while the player holds aim and steers by tilt.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		sc_Loading_UI = GameObject.Find("Loading_UI");
		
			// The tables must be loaded before Get_UniDDatabase runs, because it reads every one
			// of them, and its weapon_Num picks which per-weapon table is used.
			ddatabase = Resources.Load("Data/DATA_Data") as TextAsset;
			level_Rating_ddatabase = Resources.Load("Data/Level_Rating") as TextAsset;
			level_P_Finish_ddatabase = Resources.Load("Data/LEVEL_P_Finish") as TextAsset;
			weapon_ddatabase = Resources.Load("Data/WEAPONS_Unlock") as TextAsset;
			for (var i=1; i<=5; i++) {
				//Weapon_1_Unlock=>Unlock for Item_1 of All Weapons
				pendant_1_ddatabase[i-1] = Resources.Load("Data/PENDANT_1_Unlock_Weapon_"+ i) as TextAsset;
				pendant_2_ddatabase[i-1] = Resources.Load("Data/PENDANT_2_Unlock_Weapon_"+ i) as TextAsset;
				bullet_ddatabase[i-1] = Resources.Load("Data/Bullet_1_Unlock_Weapon_"+ i) as TextAsset;
			}

		// After this call weapon_Num and pendant_1_Num pick the sight: for example, weapon_Num 3
		// with pendant_1_Num 2 selects weapon_3_SightType[1]. A weapon_Num outside 1 to 5 leaves
		// main_Sight as it was.
		Get_UniDDatabase();
			
			//load player weapon
			if(weapon_Num==1) //New M1
				main_Sight = weapon_1_SightType[pendant_1_Num-1]; //AWP GLOCK
			else if(weapon_Num==2) //NEW M2
				main_Sight = weapon_2_SightType[pendant_1_Num-1]; //M4A1
			else if(weapon_Num==3) //New M3
				main_Sight = weapon_3_SightType[pendant_1_Num-1]; //ACR
			else if(weapon_Num==4) //New M4
				main_Sight = weapon_4_SightType[pendant_1_Num-1]; //KRISS
			else if(weapon_Num==5) //New M5
				main_Sight = weapon_5_SightType[pendant_1_Num-1]; //AK47
				
	}
	
	public virtual void Start () {
		
			mission_panel = GameObject.Find("GameMission"); 
			system_Label = GameObject.Find("System_Label");
			tapJoy_GO = GameObject.Find("TapJoyManager"); 
			playerSight = GameObject.Find("Sight_Button"); 
			game_Menu = GameObject.Find("GameMenu_UI"); 
			game_Panel = GameObject.Find("Panel");
			note_Book = GameObject.Find("NoteBook");
			start_Label = GameObject.Find("Start_Label");
			loading_Panel = GameObject.Find("Loading_Panel");
			start_Panel = GameObject.Find("Start_Panel");

			player_P = GameObject.Find("Player_Position").transform;
			
			playerCam = GameObject.Find("Cam");
			hitLookCamCL = GameObject.Find("Cam_CL");
			
			// Truncates to a whole second: a loaded play_Time of 37.4 gives a first save mark of
			// 47.
			play_Time_i = (int)(play_Time + 10);
			default_Shake = item_Shake[item_Shake_lv];

		    // The clone is renamed after its prefab, so scene lookups by name don't see Unity's
		    // "(Clone)" suffix.
		    main_Rifle = Instantiate(rifleType[weapon_Num-1], player_P.position, player_P.rotation) as GameObject;   
			 main_Rifle.name = rifleType[weapon_Num-1].name;
			 
			 
			// These child paths must exist in every rifle prefab, because Find returns null for a
			// missing path and the following .gameObject access would then fail.
			laser_Sight = main_Rifle.transform.Find("All_Rig/Rifle_Rig/Rig_root/Laser_P/Laser").gameObject;
			rifle_SD = main_Rifle.transform.Find("All_Rig/Rifle_Rig/Rig_root/SD_P/SD").gameObject;	 
			rifle_Bipod = main_Rifle.transform.Find("All_Rig/Rifle_Rig/Rig_root/Bipod_P").gameObject;
			
			// GetComponentsInChildren also returns the root's own Transform, so the loops below
			// turn off the accessory root as well as its children.
			laser_meshs = laser_Sight.GetComponentsInChildren(typeof(Transform));
			rifle_SD_meshs = rifle_SD.GetComponentsInChildren(typeof(Transform));
			rifle_Bipod_meshs = rifle_Bipod.GetComponentsInChildren(typeof(Transform));
			
			start_EasyIn = GameObject.Find("Start_EaseIn").transform;
			// Forces the fade overlay fully opaque so Update can fade it out from alpha 1.
			Color easeIn_Color = (start_EasyIn.GetComponent(typeof(UISprite)) as UISprite).color;
			easeIn_Color.a = 1;
			(start_EasyIn.GetComponent(typeof(UISprite)) as UISprite).color = easeIn_Color;
			
			//Item Show
			if(pendant_2_Num!=1){
				foreach(Transform laser_mesh in rifle_Bipod_meshs){
					// Setting active on a Transform switches off its whole GameObject.
					laser_mesh.active = false;
				}
			}
			if(pendant_2_Num!=3){
				foreach(Transform laser_mesh in laser_meshs){
					laser_mesh.active = false;
				}
			}
			if(pendant_2_Num!=4){
				foreach(Transform rd_mesh in rifle_SD_meshs){
					rd_mesh.active = false;
				}
			}
					
			gunMovement_sight = GameObject.Find("Sight_UI");		
			gunMovement_fire = GameObject.Find("Fire_CL");	//move for hide
			// These three objects must be found before AccelerationUpdate, which writes the tilt
			// offset into their GunMovement components.
			gunMovement_rifle = main_Rifle.transform.Find("All_Rig").gameObject;
			
			
			AccelerationUpdate();

			// Creates the notebook and the points manager from prefabs only when the scene lacks
			// them, named so later Find calls by those names will locate them.
			if (!note_Book) {
					note_Book = Instantiate (note_Book_Prefab, transform.position, transform.rotation) as GameObject;
					note_Book.name = "NoteBook";
			}
			if (!tapJoy_GO) {
					tapJoy_GO = Instantiate (tapJoy_GO_Prefab, transform.position, transform.rotation) as GameObject;
					tapJoy_GO.name = "TapJoyManager";
			}

			// languageType comes from the saved data; value 2 swaps the start label to the CJK
			// font.
			if(languageType==2) 
				(start_Label.GetComponent(typeof(UILabel)) as UILabel).font = cn_Font;
			gameStart = true;

			if(sc_Loading_UI)
				(sc_Loading_UI.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 0;
		
			(note_Book.GetComponent(typeof(GameNotes)) as GameNotes).last_Level_Num = (note_Book.GetComponent(typeof(GameNotes)) as GameNotes).level_Num; 
			
			(hitLookCamCL.GetComponent(typeof(AccelerationLook)) as AccelerationLook).enabled = true;
			(playerCam.GetComponent(typeof(LuckyRound_fire)) as LuckyRound_fire).bullet_Prefab = main_Bullet;
			(playerCam.GetComponent(typeof(LuckyRound_fire)) as LuckyRound_fire).bullet_D = weapon_Capacity;
			
	}

	public virtual void Update () {
				// Always true, so the fade test below just checks whether easyIn_T is still true.
				var alpha_Change = true;
				
					if (start_EasyIn){
					    // Fades the overlay at 0.5 alpha per second, so a full fade from 1 takes
					    // about two seconds. Once alpha reaches 0, easyIn_T is cleared and the
					    // fade is not restarted.
					    if((start_EasyIn.GetComponent(typeof(UISprite)) as UISprite).color.a>0 && easyIn_T==alpha_Change){
					    	var alpha_Value = (start_EasyIn.GetComponent(typeof(UISprite)) as UISprite).color.a - Time.deltaTime*0.5f;
					    	var temp_Color = (start_EasyIn.GetComponent(typeof(UISprite)) as UISprite).color;			
							temp_Color.a = alpha_Value;
							(start_EasyIn.GetComponent(typeof(UISprite)) as UISprite).color = temp_Color;	
						}else{
							easyIn_T = false;		
						}
					
					}
					// Fades the system label at the same rate; resuming from the menu sets it back
					// to 1 so it shows again and fades out.
					if((system_Label.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha>0)
					(system_Label.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = (system_Label.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha - Time.deltaTime*0.5f;
				
				
					// Shake limits and timer are copied from the selected sedative item every
					// frame, so a change to default_Shake takes effect on the next frame.
					if(playerCam){
						(playerCam.GetComponent(typeof(ShakeLook_G)) as ShakeLook_G).shakeXMin = (default_Shake.GetComponent(typeof(Item_Sedative)) as Item_Sedative).shakeXMin;
						(playerCam.GetComponent(typeof(ShakeLook_G)) as ShakeLook_G).shakeXMax = (default_Shake.GetComponent(typeof(Item_Sedative)) as Item_Sedative).shakeXMax;
						
						(playerCam.GetComponent(typeof(ShakeLook_G)) as ShakeLook_G).shakeYMin = (default_Shake.GetComponent(typeof(Item_Sedative)) as Item_Sedative).shakeYMin;
						(playerCam.GetComponent(typeof(ShakeLook_G)) as ShakeLook_G).shakeYMax = (default_Shake.GetComponent(typeof(Item_Sedative)) as Item_Sedative).shakeYMax;
						
						(playerCam.GetComponent(typeof(ShakeLook_G)) as ShakeLook_G).shakeTimer = (default_Shake.GetComponent(typeof(Item_Sedative)) as Item_Sedative).shakeTimer;
					}
					
					// Sight zoom and both reticle textures are refreshed from main_Sight each
					// frame.
					if(playerSight)	{
						(playerSight.GetComponent(typeof(LuckyRound_Sight_UI)) as LuckyRound_Sight_UI).fieldOfView = (main_Sight.GetComponent(typeof(Item_Sight01)) as Item_Sight01).fieldOfView;	
						(playerSight.GetComponent(typeof(LuckyRound_Sight_UI)) as LuckyRound_Sight_UI).sight01.renderer.material.SetTexture("_MainTex",(main_Sight.GetComponent(typeof(Item_Sight01)) as Item_Sight01).sight01_Tex);
						(playerSight.GetComponent(typeof(LuckyRound_Sight_UI)) as LuckyRound_Sight_UI).sight02.renderer.material.SetTexture("_MainTex",(main_Sight.GetComponent(typeof(Item_Sight01)) as Item_Sight01).sight02_Tex);
						
					}
					
					// Hide_UI_Button is called while the menu is open, or during play when the
					// sight is not switched on.
					if (!menu_display_T) {
						if(playerSight){
							if(gameStart){
								if(!(playerSight.GetComponent(typeof(LuckyRound_Sight_UI)) as LuckyRound_Sight_UI).sight_Switch){
									Hide_UI_Button();	
								}
								
							}
						}
					}else{
						if(playerSight){
							if(gameStart)
							Hide_UI_Button();	
						}
					}
				
					// The if/else below belongs to this key check. Before game over, Escape
					// toggles the pause menu; after game over, it starts quitting through
					// Update_data.
					if(Input.GetKeyUp(KeyCode.Escape))	//ESC
					if (!gameOver_T){
						// Panel_Hide and Panel_Show each flip menu_display_T, so they must run in
						// turn or the menu state will no longer match the screen.
						if(!menu_display_T){
							(game_Menu.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 1;
							Panel_Hide();
							(mission_panel.GetComponent(typeof(LuckyRound_Mission)) as LuckyRound_Mission).pauseState = true;			
						}else{
							(game_Menu.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 0;
							(system_Label.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 1;
							// Resuming captures the device's current tilt as the new offset before
							// look control is re-enabled.
							AccelerationUpdate();
							Panel_Show();
						}
						
					}else{
						Update_data();
					}
					
					
					// Runs every frame once the game is over, so the menu, both look components
					// and the sight stay off even if something else turns them back on.
					if(gameOver_T){
						(game_Menu.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 0;
						(hitLookCamCL.GetComponent(typeof(HitLook)) as HitLook).enabled = false;
						(hitLookCamCL.GetComponent(typeof(AccelerationLook)) as AccelerationLook).enabled = false;
						playerSight.active = false;
					}
					
					play_Time = play_Time + Time.deltaTime; 
					// For example, with a mark of 47, the frame where play_Time passes 47 moves
					// the mark to 57 and saves the time.
					if(play_Time > play_Time_i){
						play_Time_i = play_Time_i + 10; 
						Updata_Timer();
					}
	}
	
	public virtual void Get_UniDDatabase(){  
			// Each value is read at a fixed index pair in the main table, and Update_UniDDatabase
			// writes to the same pairs, for example scores at (2, 7).
			scores = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase , 2 , 7);
			gold = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase , 2 , 8);
			
			shotFired = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase , 2 , 0);
			hitTimes = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase , 2 , 9);
			hitpercentage = UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase , 2 , 4);
			
			play_Time = UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase , 2 , 10);
			
			// Some entries are stored as encrypted strings; they are decrypted first and then
			// parsed to integers.
			weapon_Num = UnityBuiltins.parseInt(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase , 2 , 11)));
			
			lv_Num = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase , 2 , 5);
			exp_Current = UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase , 2 , 6);
			 languageType = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase , 2 , 16);
	
			//Weapon_Select
			weapon_Capacity = UnityBuiltins.parseInt(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(weapon_ddatabase , 5 , weapon_Num-1)));


			// Scans five entries of the current weapon's table. Each entry whose decrypted value
			// parses to 1 overwrites the result, so the last match wins: if entries 1 and 3 both
			// hold 1, pendant_1_Num becomes 4. With no match, the field keeps its previous value.
			for(var i=0; i<=4; i++){
				if(UnityBuiltins.parseInt(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(pendant_1_ddatabase[weapon_Num-1] , 3 , i)))==1) {
					Debug.Log("pendant_1_Num Index = "+i);
					pendant_1_Num = i+1;
				}
			}
			
			for(var ii=0; ii<=4; ii++){
				if(UnityBuiltins.parseInt(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(pendant_2_ddatabase[weapon_Num-1] , 3 , ii)))==1){
					Debug.Log("pendant_2_Num Index = "+ii);
					pendant_2_Num = ii+1;
				}
			}
			
			for(var iii=0; iii<=4; iii++){
				if(UnityBuiltins.parseInt(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(bullet_ddatabase[weapon_Num-1] , 3 , iii)))==1)
				{
					Debug.Log("bullet_Num Index = "+iii);
					bullet_Num = iii+1;
				} 
			}
			
	}
	
	/// <summary>
	/// The Quit button must exist at this exact path in the game-over UI; its QuitGame coroutine is
	/// started on this component.
	/// </summary>
	public virtual void Update_data() {
		StartCoroutine((GameObject.Find("GameOver_UI/MissionState_UI/Quit").GetComponent(typeof(Menu_UI)) as Menu_UI).QuitGame());
	}
	
	public virtual IEnumerator Update_UniDDatabase(){  
				// Waits a short moment before saving, so values set earlier in the same frame are
				// in place.
				yield return new WaitForSeconds (0.01f);
				
				// Recomputed only when shots were fired, which avoids dividing by zero; otherwise
				// the loaded percentage is written back unchanged. Example: 3 hits out of 4 shots
				// gives 75.
				if(shotFired!=0)
					hitpercentage = (float)hitTimes/shotFired*100;

				Debug.Log("hitpercentage = "+hitpercentage);
				Debug.Log("missionComplete = "+missionComplete);
				
				UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase , 2 , 4 , hitpercentage);
				UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase , 2 , 0 , shotFired);
				(tapJoy_GO.GetComponent(typeof(TapJoyManager)) as TapJoyManager).AwardTapPoints(gold);
				UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase , 2 , 7 , scores);
				
				UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase , 2 , 9 , hitTimes);
				UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase , 2 , 5 , lv_Num);
				UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase , 2 , 6 , exp_Current);

				if(missionComplete){
					Debug.Log("Update Level_P_Finish!!!");
				}
	}
	
	/// <summary>
	/// Writes the running play_Time to the slot Get_UniDDatabase loads it from, so time keeps
	/// adding up across sessions.
	/// </summary>
	public virtual void Updata_Timer(){
				UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase , 2 , 10 , play_Time);

	}
	
	/// <summary>
	/// Pauses the view: hides the game, start and minimap panels, sets HitLook.fireIn_T, stops tilt
	/// look and hides the sight.
	/// </summary>
	public virtual void Panel_Hide () {
	    (game_Panel.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 0;
	    (start_Panel.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 0;
		
		 // Hide MinimapSmall_UI
		(((mission_panel.GetComponent(typeof(LuckyRound_Mission)) as LuckyRound_Mission).select_Obbs_Panel).GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 0;
			
		(hitLookCamCL.GetComponent(typeof(HitLook)) as HitLook).fireIn_T = true;
		(hitLookCamCL.GetComponent(typeof(AccelerationLook)) as AccelerationLook).enabled = false;
			
		playerSight.active = false;
		menu_display_T = !menu_display_T;
	}
	
	/// <summary>
	/// Only game_Panel is restored, not start_Panel. The minimap returns only if the mission says
	/// it was shown, and the mission is unpaused.
	/// </summary>
	public virtual void Panel_Show () {
	    (game_Panel.GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 1;
		
		 // Show MinimapSmall_UI
		 if((mission_panel.GetComponent(typeof(LuckyRound_Mission)) as LuckyRound_Mission).select_Obbs_Panel_T)	
			(((mission_panel.GetComponent(typeof(LuckyRound_Mission)) as LuckyRound_Mission).select_Obbs_Panel).GetComponent(typeof(UIPanelAlpha)) as UIPanelAlpha).alpha = 1;
		
		
		(mission_panel.GetComponent(typeof(LuckyRound_Mission)) as LuckyRound_Mission).pauseState = false;
		
		(hitLookCamCL.GetComponent(typeof(HitLook)) as HitLook).fireIn_T = false;
		(hitLookCamCL.GetComponent(typeof(AccelerationLook)) as AccelerationLook).enabled = true;
		
		playerSight.active = true;
		menu_display_T = !menu_display_T;
	}
	
	/// <summary>
	/// Reads the device tilt once and pushes the same x, y and z offset to the look camera and to
	/// all three GunMovement components, so they share one reference position.
	/// </summary>
	public virtual void AccelerationUpdate () {
					dir_Correct_z = Input.acceleration.z;
					
					dir_Correct_y = Input.acceleration.y;
						
					dir_Correct_x = Input.acceleration.x;

					(hitLookCamCL.GetComponent(typeof(AccelerationLook)) as AccelerationLook).dir_Correct_x = dir_Correct_x;
					(hitLookCamCL.GetComponent(typeof(AccelerationLook)) as AccelerationLook).dir_Correct_y = dir_Correct_y;
					(hitLookCamCL.GetComponent(typeof(AccelerationLook)) as AccelerationLook).dir_Correct_z = dir_Correct_z;

					
					(gunMovement_fire.GetComponent(typeof(GunMovement)) as GunMovement).dir_Correct_x = dir_Correct_x;
					(gunMovement_fire.GetComponent(typeof(GunMovement)) as GunMovement).dir_Correct_y = dir_Correct_y;
					(gunMovement_fire.GetComponent(typeof(GunMovement)) as GunMovement).dir_Correct_z = dir_Correct_z;
					
					(gunMovement_sight.GetComponent(typeof(GunMovement)) as GunMovement).dir_Correct_x = dir_Correct_x;
					(gunMovement_sight.GetComponent(typeof(GunMovement)) as GunMovement).dir_Correct_y = dir_Correct_y;
					(gunMovement_sight.GetComponent(typeof(GunMovement)) as GunMovement).dir_Correct_z = dir_Correct_z;

					(gunMovement_rifle.GetComponent(typeof(GunMovement)) as GunMovement).dir_Correct_x = dir_Correct_x;
					(gunMovement_rifle.GetComponent(typeof(GunMovement)) as GunMovement).dir_Correct_y = dir_Correct_y;
					(gunMovement_rifle.GetComponent(typeof(GunMovement)) as GunMovement).dir_Correct_z = dir_Correct_z;
	
	}
	
	public virtual void Hide_UI_Button () {
	} 
	
	/// <summary>
	/// Both helpers pass straight through to AESEncrypt. Values read from the tables use
	/// DecryptString before they are parsed.
	/// </summary>
	public virtual string DecryptString(string code)
	{
		return AESEncrypt.DecryptString(code);
	}
	
	public virtual string EncryptString(string tx)
	{
		return AESEncrypt.EncryptString(tx);
	}

}
