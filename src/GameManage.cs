/*
 * Sets up and runs one shooting round. Awake loads saved player stats and per-weapon unlock tables
 * from text resources, decrypting some cells, and uses them to pick the bullet and sight prefabs
 * for the equipped weapon. Start finds the scene UI by name, spawns the rifle, keeps only the
 * attachment chosen by pendant_2_Num, fills the range card and rolls the wind. Update fades
 * overlays, copies shake and sight settings each frame, shows or hides zoom-mode buttons, handles
 * Escape as pause, resume or quit, and saves play time every ten seconds. Update_UniDDatabase
 * writes the stats back to the same table cells they were read from.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameManage : MonoBehaviour
{
	public TextAsset ddatabase;

	public TextAsset level_Rating_ddatabase;

	public TextAsset level_P_Finish_ddatabase;

	public TextAsset weapon_ddatabase;

	/// <summary>
	/// Must already have at least five slots before Awake, which fills slot i-1 with the table for
	/// weapon i; the other per-weapon TextAsset arrays follow the same rule.
	/// </summary>
	public TextAsset[] pendant_1_ddatabase;

	public TextAsset[] pendant_2_ddatabase;

	public TextAsset[] bullet_ddatabase;

	public TextAsset[] range_Card_ddatabase;

	/// <summary>
	/// Indexed by weapon_Num - 1 in Start, so weapon 1 uses element 0.
	/// </summary>
	public GameObject[] rifleType;

	/// <summary>
	/// The weapon_N_SightType arrays are indexed by pendant_1_Num - 1 in Awake.
	/// </summary>
	public GameObject[] weapon_1_SightType;

	public GameObject[] weapon_2_SightType;

	public GameObject[] weapon_3_SightType;

	public GameObject[] weapon_4_SightType;

	public GameObject[] weapon_5_SightType;

	/// <summary>
	/// The weapon_N_BulletType arrays are indexed by bullet_Num - 1 in Awake.
	/// </summary>
	public GameObject[] weapon_1_BulletType;

	public GameObject[] weapon_2_BulletType;

	public GameObject[] weapon_3_BulletType;

	public GameObject[] weapon_4_BulletType;

	public GameObject[] weapon_5_BulletType;

	public GameObject sc_Loading_UI;

	public GameObject start_Label;

	public GameObject loading_Panel;

	public UIFont cn_Font;

	public GameObject note_Book;

	public GameObject note_Book_Prefab;

	public GameObject tapJoy_GO;

	public GameObject tapJoy_GO_Prefab;

	/// <summary>
	/// Start picks the entry at item_Shake_lv as default_Shake, whose Item_Sedative values Update
	/// copies to the camera shake every frame.
	/// </summary>
	public GameObject[] item_Shake;

	public int item_Shake_lv;

	public GameObject default_Shake;

	public GameObject main_Rifle;

	public GameObject main_Bullet;

	public GameObject main_Sight;

	public GameObject laser_Sight;

	/// <summary>
	/// Every Transform under the laser object, collected in Start so the whole attachment can be
	/// switched off piece by piece; the two arrays below work the same way.
	/// </summary>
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

	public GameObject zButton;

	public GameObject joystick_UI;

	public GameObject mil_button_panel;

	public GameObject sBolt_button_panel;

	public GameObject laser_button_panel;

	public GameObject mission_panel;

	public GameObject rangeCard_Label_Mil;

	public GameObject rangeCard_Label_Wind;

	public GameObject system_Label;

	public bool joystick_T;

	public GameObject gunMovement_sight;

	public GameObject gunMovement_rifle;

	public GameObject gunMovement_fire;

	/// <summary>
	/// Accelerometer reading taken in Start and again on resume, then pushed as the reference pose
	/// to AccelerationLook and the three GunMovement components.
	/// </summary>
	public float dir_Correct_x;

	public float dir_Correct_y;

	public float dir_Correct_z;

	public Transform player_P;

	public Transform start_EasyIn;

	/// <summary>
	/// Stays true while the Start_EaseIn sprite fades out and turns false once its alpha reaches
	/// zero; nothing in this class sets it back.
	/// </summary>
	public bool easyIn_T = true;

	public int weapon_Num;

	public int weapon_Capacity;

	/// <summary>
	/// 1-based row of the flagged sight in the weapon's table, set by Get_UniDDatabase.
	/// </summary>
	public int pendant_1_Num;

	/// <summary>
	/// 1-based attachment choice: 1 shows the bipod, 2 the S-Bolt panel, 3 the laser and its panel,
	/// 4 the SD part.
	/// </summary>
	public int pendant_2_Num;

	public int bullet_Num;

	public int shotFired;

	public int hitTimes;

	public int scores;

	public int gold;

	public int lv_Num;

	public float exp_Current;

	public float exp_Max;

	/// <summary>
	/// Recomputed on save as hitTimes / shotFired * 100, so 30 hits from 40 shots gives 75.
	/// </summary>
	public float hitpercentage;

	public float play_Time;

	/// <summary>
	/// Next play-time mark in seconds at which play_Time is saved; Start puts it ten seconds past
	/// the loaded time and Update moves it on by ten each save.
	/// </summary>
	public int play_Time_i = 2;

	public int level_Num;

	public int level_Point;

	/// <summary>
	/// Decrypted from the finish table when the round starts and written back encrypted only when
	/// missionComplete is set.
	/// </summary>
	public int level_Point_F;

	public int rating_lv;

	public bool missionComplete;

	public bool item_Superbullet_1_T;

	public bool item_Superbullet_2_T;

	public bool item_Superbullet_3_T;

	public bool item_SuperLuckybullet_T;

	public string lucky_Point_Code;

	public GameObject item_Auto;

	public GameObject item_lucky;

	public float windForce;

	/// <summary>
	/// Thirteen wind forces, 0 to 18 in steps of 1.5; the boxed entries mix floats and ints, so
	/// Start reads them with Convert.ToSingle, because unboxing an int straight to float would
	/// throw.
	/// </summary>
	public UnityScript.Lang.Array windList = new UnityScript.Lang.Array(new object[13]
	{
		0f,
		1.5f,
		3,
		4.5f,
		6,
		7.5f,
		9,
		10.5f,
		12,
		13.5f,
		15,
		16.5f,
		18
	});

	public float windDirection;

	public float temperature = 77f;

	public float mil_H;

	public float mil_V;

	public bool zeroing;

	/// <summary>
	/// True while the pause menu is up; Panel_Hide and Panel_Show flip it.
	/// </summary>
	public bool menu_display_T;

	/// <summary>
	/// When set, Escape quits instead of pausing, and Update keeps the menu hidden and the sight
	/// disabled on every frame.
	/// </summary>
	public bool gameOver_T;

	/// <summary>
	/// The value 2 switches the start label to cn_Font.
	/// </summary>
	public int languageType;

	public bool gameStart;

	public virtual void Awake()
	{
		// Keeps the device screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Can find nothing; Start checks it before fading the loading UI out.
		sc_Loading_UI = GameObject.Find("Loading_UI");
		ddatabase = (TextAsset)Resources.Load("Data/DATA_Data");
		level_Rating_ddatabase = (TextAsset)Resources.Load("Data/Level_Rating");
		level_P_Finish_ddatabase = (TextAsset)Resources.Load("Data/LEVEL_P_Finish");
		weapon_ddatabase = (TextAsset)Resources.Load("Data/WEAPONS_Unlock");
		// Loads the four per-weapon tables by numeric suffix; weapon 3's files land in slot 2.
		for (int i = 1; i <= 5; i++)
		{
			pendant_1_ddatabase[i - 1] = (TextAsset)Resources.Load("Data/PENDANT_1_Unlock_Weapon_" + i);
			pendant_2_ddatabase[i - 1] = (TextAsset)Resources.Load("Data/PENDANT_2_Unlock_Weapon_" + i);
			bullet_ddatabase[i - 1] = (TextAsset)Resources.Load("Data/Bullet_1_Unlock_Weapon_" + i);
			range_Card_ddatabase[i - 1] = (TextAsset)Resources.Load("Data/Range_Card_Weapon_" + i);
		}
		// Must run after the tables load, since it reads them, and before the branch below, since
		// it sets weapon_Num, bullet_Num and pendant_1_Num.
		Get_UniDDatabase();
		// A weapon_Num outside 1 to 5 leaves main_Bullet and main_Sight at whatever the inspector
		// held.
		if (weapon_Num == 1)
		{
			main_Bullet = weapon_1_BulletType[bullet_Num - 1];
			main_Sight = weapon_1_SightType[pendant_1_Num - 1];
		}
		else if (weapon_Num == 2)
		{
			main_Bullet = weapon_2_BulletType[bullet_Num - 1];
			main_Sight = weapon_2_SightType[pendant_1_Num - 1];
		}
		else if (weapon_Num == 3)
		{
			main_Bullet = weapon_3_BulletType[bullet_Num - 1];
			main_Sight = weapon_3_SightType[pendant_1_Num - 1];
		}
		else if (weapon_Num == 4)
		{
			main_Bullet = weapon_4_BulletType[bullet_Num - 1];
			main_Sight = weapon_4_SightType[pendant_1_Num - 1];
		}
		else if (weapon_Num == 5)
		{
			main_Bullet = weapon_5_BulletType[bullet_Num - 1];
			main_Sight = weapon_5_SightType[pendant_1_Num - 1];
		}
	}

	public virtual void Start()
	{
		// Lookups are by exact object name, and most results are dereferenced later without a
		// check, so these scene objects must exist.
		mission_panel = GameObject.Find("GameMission");
		system_Label = GameObject.Find("System_Label");
		tapJoy_GO = GameObject.Find("TapJoyManager");
		rangeCard_Label_Mil = GameObject.Find("Label_ElevationMil_m");
		rangeCard_Label_Wind = GameObject.Find("Label_Wind_m");
		playerSight = GameObject.Find("Sight_Button");
		game_Menu = GameObject.Find("GameMenu_UI");
		game_Panel = GameObject.Find("Panel");
		zButton = GameObject.Find("Mil_CL_Button");
		sBolt_button_panel = GameObject.Find("S-Bolt_UI");
		joystick_UI = GameObject.Find("Joystick_UI");
		laser_button_panel = GameObject.Find("Laser_UI");
		mil_button_panel = GameObject.Find("Panel_Mil");
		note_Book = GameObject.Find("NoteBook");
		start_Label = GameObject.Find("Start_Label");
		loading_Panel = GameObject.Find("Loading_Panel");
		player_P = GameObject.Find("Player_Position").transform;
		playerCam = GameObject.Find("Cam");
		hitLookCamCL = GameObject.Find("Cam_CL");
		// The cast truncates, so a loaded play_Time of 125.4 gives 135 and the first save comes
		// once play time passes 135.
		play_Time_i = (int)(play_Time + 10f);
		default_Shake = item_Shake[item_Shake_lv];
		// Spawns the chosen rifle at Player_Position and gives it the prefab's name in place of
		// the default clone name.
		main_Rifle = (GameObject)Instantiate(rifleType[weapon_Num - 1], player_P.position, player_P.rotation);
		main_Rifle.name = rifleType[weapon_Num - 1].name;
		// These paths are fixed inside the rifle prefab, so every rifleType prefab needs the same
		// child hierarchy.
		laser_Sight = main_Rifle.transform.Find("All_Rig/Rifle_Rig/Rig_root/Laser_P/Laser").gameObject;
		rifle_SD = main_Rifle.transform.Find("All_Rig/Rifle_Rig/Rig_root/SD_P/SD").gameObject;
		rifle_Bipod = main_Rifle.transform.Find("All_Rig/Rifle_Rig/Rig_root/Bipod_P").gameObject;
		laser_meshs = laser_Sight.GetComponentsInChildren(typeof(Transform));
		rifle_SD_meshs = rifle_SD.GetComponentsInChildren(typeof(Transform));
		rifle_Bipod_meshs = rifle_Bipod.GetComponentsInChildren(typeof(Transform));
		start_EasyIn = GameObject.Find("Start_EaseIn").transform;
		// Color is a struct, so it is copied, changed and written back; starting fully opaque
		// gives Update something to fade.
		Color color = ((UISprite)start_EasyIn.GetComponent(typeof(UISprite))).color;
		color.a = 1f;
		((UISprite)start_EasyIn.GetComponent(typeof(UISprite))).color = color;
		// At most one attachment stays visible: 1 keeps the bipod, 3 the laser, 4 the SD part, and
		// any other value hides all three.
		if (pendant_2_Num != 1)
		{
			foreach (Transform mesh in rifle_Bipod_meshs)
			{
				mesh.gameObject.active = false;
			}
		}
		if (pendant_2_Num != 3)
		{
			foreach (Transform mesh in laser_meshs)
			{
				mesh.gameObject.active = false;
			}
		}
		if (pendant_2_Num != 4)
		{
			foreach (Transform mesh in rifle_SD_meshs)
			{
				mesh.gameObject.active = false;
			}
		}
		gunMovement_sight = GameObject.Find("Sight_UI");
		gunMovement_fire = GameObject.Find("Fire_CL");
		// Found on the spawned rifle, so it must follow the Instantiate call; AccelerationUpdate
		// needs all three GunMovement objects and hitLookCamCL in place.
		gunMovement_rifle = main_Rifle.transform.Find("All_Rig").gameObject;
		AccelerationUpdate();
		// Reuses a NoteBook or manager already in the scene, otherwise spawns one and names it so
		// later Find calls by name reach it.
		if (!note_Book)
		{
			note_Book = (GameObject)Instantiate(note_Book_Prefab, transform.position, transform.rotation);
			note_Book.name = "NoteBook";
		}
		if (!tapJoy_GO)
		{
			tapJoy_GO = (GameObject)Instantiate(tapJoy_GO_Prefab, transform.position, transform.rotation);
			tapJoy_GO.name = "TapJoyManager";
		}
		if (languageType == 2)
		{
			((UILabel)start_Label.GetComponent(typeof(UILabel))).font = cn_Font;
		}
		// Builds the elevation column of the range card from the bullet's 25 mil_H entries, one
		// per line; concatenating onto null acts like an empty string.
		string text = null;
		for (int l = 0; l <= 24; l++)
		{
			text = text + ((Bullet_Ray_G)main_Bullet.GetComponent(typeof(Bullet_Ray_G))).mil_H[l] + "\n";
		}
		((UILabel)rangeCard_Label_Mil.GetComponent(typeof(UILabel))).text = text;
		// The wind: one force from windList, blowing to the right (1) or the left (-1).
		windForce = Convert.ToSingle(windList[UnityEngine.Random.Range(0, windList.length)]);
		// Range with int bounds excludes the upper bound, so it yields 0 or 1, which maps to -1 or
		// 1.
		windDirection = UnityEngine.Random.Range(0, 2) * 2 - 1;
		gameStart = true;
		if (sc_Loading_UI)
		{
			((UIPanelAlpha)sc_Loading_UI.GetComponent(typeof(UIPanelAlpha))).alpha = 0f;
		}
		// Both table lookups below use row level_Num - 1, so level 1 reads row 0.
		level_Num = ((Level_CL)mission_panel.GetComponent(typeof(Level_CL))).level_Num;
		level_Point = ((Level_CL)mission_panel.GetComponent(typeof(Level_CL))).level_Point;
		level_Point_F = UnityBuiltins.parseInt(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(level_P_Finish_ddatabase, 2, level_Num - 1)));
		// The rating column is level_Point + 1, so level point 0 reads column 1.
		rating_lv = UniDDatabaseCs.GetIntWhereColumnRowEquals(level_Rating_ddatabase, level_Point + 1, level_Num - 1);
		((GameNotes)note_Book.GetComponent(typeof(GameNotes))).last_Level_Num = ((GameNotes)note_Book.GetComponent(typeof(GameNotes))).level_Num;
		((AccelerationLook)hitLookCamCL.GetComponent(typeof(AccelerationLook))).enabled = true;
		((fire)playerCam.GetComponent(typeof(fire))).bullet_Prefab = main_Bullet;
		((fire)playerCam.GetComponent(typeof(fire))).bullet_D = weapon_Capacity;
	}

	public virtual void Update()
	{
		// Fades by 0.5 alpha per second, so the opaque overlay clears in about two seconds, after
		// which easyIn_T stops any further fading.
		if (start_EasyIn)
		{
			if (((UISprite)start_EasyIn.GetComponent(typeof(UISprite))).color.a > 0f && easyIn_T)
			{
				Color color = ((UISprite)start_EasyIn.GetComponent(typeof(UISprite))).color;
				color.a -= Time.deltaTime * 0.5f;
				((UISprite)start_EasyIn.GetComponent(typeof(UISprite))).color = color;
			}
			else
			{
				easyIn_T = false;
			}
		}
		// Same fade rate for the system label, which resuming from pause sets back to full alpha.
		if (((UIPanelAlpha)system_Label.GetComponent(typeof(UIPanelAlpha))).alpha > 0f)
		{
			((UIPanelAlpha)system_Label.GetComponent(typeof(UIPanelAlpha))).alpha -= Time.deltaTime * 0.5f;
		}
		// Copied every frame, so a change to default_Shake takes effect on the next frame.
		if (playerCam)
		{
			((ShakeLook_G)playerCam.GetComponent(typeof(ShakeLook_G))).shakeXMin = ((Item_Sedative)default_Shake.GetComponent(typeof(Item_Sedative))).shakeXMin;
			((ShakeLook_G)playerCam.GetComponent(typeof(ShakeLook_G))).shakeXMax = ((Item_Sedative)default_Shake.GetComponent(typeof(Item_Sedative))).shakeXMax;
			((ShakeLook_G)playerCam.GetComponent(typeof(ShakeLook_G))).shakeYMin = ((Item_Sedative)default_Shake.GetComponent(typeof(Item_Sedative))).shakeYMin;
			((ShakeLook_G)playerCam.GetComponent(typeof(ShakeLook_G))).shakeYMax = ((Item_Sedative)default_Shake.GetComponent(typeof(Item_Sedative))).shakeYMax;
			((ShakeLook_G)playerCam.GetComponent(typeof(ShakeLook_G))).shakeTimer = ((Item_Sedative)default_Shake.GetComponent(typeof(Item_Sedative))).shakeTimer;
		}
		// Field of view and both sight textures are reassigned from main_Sight on every frame.
		if (playerSight)
		{
			((Sight_UI)playerSight.GetComponent(typeof(Sight_UI))).fieldOfView = ((Item_Sight01)main_Sight.GetComponent(typeof(Item_Sight01))).fieldOfView;
			((Sight_UI)playerSight.GetComponent(typeof(Sight_UI))).sight01.renderer.material.SetTexture("_MainTex", ((Item_Sight01)main_Sight.GetComponent(typeof(Item_Sight01))).sight01_Tex);
			((Sight_UI)playerSight.GetComponent(typeof(Sight_UI))).sight02.renderer.material.SetTexture("_MainTex", ((Item_Sight01)main_Sight.GetComponent(typeof(Item_Sight01))).sight02_Tex);
		}
		// With the menu closed and the scope on, zoom-mode buttons are shown per setting; with the
		// scope off or the menu open, Hide_UI_Button clears them all.
		if (!menu_display_T)
		{
			if (playerSight && gameStart)
			{
				if (((Sight_UI)playerSight.GetComponent(typeof(Sight_UI))).sight_Switch)
				{
					// The zeroing button shows only when teachMod is below zero.
					if (((Level_CL)mission_panel.GetComponent(typeof(Level_CL))).teachMod < 0)
					{
						((UIPanelAlpha)zButton.GetComponent(typeof(UIPanelAlpha))).alpha = 1f;
					}
					// Mil_Angle is read from this same GameObject, so it must carry that
					// component.
					if (((Zeroing_UI)zButton.transform.FindChild("Zeroing_Button").GetComponent(typeof(Zeroing_UI))).zero_T)
					{
						((Mil_Angle)GetComponent(typeof(Mil_Angle))).zeroing = true;
						((UIPanelAlpha)mil_button_panel.GetComponent(typeof(UIPanelAlpha))).alpha = 1f;
					}
					else
					{
						((Mil_Angle)GetComponent(typeof(Mil_Angle))).zeroing = false;
						((UIPanelAlpha)mil_button_panel.GetComponent(typeof(UIPanelAlpha))).alpha = 0f;
						((UIPanelAlpha)sBolt_button_panel.GetComponent(typeof(UIPanelAlpha))).alpha = 0f;
					}
					// Runs after the zeroing branch, so with pendant 2 the S-Bolt panel stays
					// visible even when the branch above just hid it.
					if (pendant_2_Num == 2)
					{
						((UIPanelAlpha)sBolt_button_panel.GetComponent(typeof(UIPanelAlpha))).alpha = 1f;
					}
					if (pendant_2_Num == 3)
					{
						((UIPanelAlpha)laser_button_panel.GetComponent(typeof(UIPanelAlpha))).alpha = 1f;
					}
					if (joystick_T)
					{
						((UIPanelAlpha)joystick_UI.GetComponent(typeof(UIPanelAlpha))).alpha = 1f;
					}
				}
				else
				{
					Hide_UI_Button();
				}
			}
		}
		else if (playerSight && gameStart)
		{
			Hide_UI_Button();
		}
		// Pausing shows the menu and hides the game panel; resuming hides the menu, shows the
		// system label, takes the current tilt as the new reference pose, then restores the panel.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (!gameOver_T)
			{
				if (!menu_display_T)
				{
					((UIPanelAlpha)game_Menu.GetComponent(typeof(UIPanelAlpha))).alpha = 1f;
					Panel_Hide();
					((Mission)mission_panel.GetComponent(typeof(Mission))).pauseState = true;
				}
				else
				{
					((UIPanelAlpha)game_Menu.GetComponent(typeof(UIPanelAlpha))).alpha = 0f;
					((UIPanelAlpha)system_Label.GetComponent(typeof(UIPanelAlpha))).alpha = 1f;
					AccelerationUpdate();
					Panel_Show();
				}
			}
			else
			{
				Update_data();
			}
		}
		// Reapplied on every frame while the game is over.
		if (gameOver_T)
		{
			((UIPanelAlpha)game_Menu.GetComponent(typeof(UIPanelAlpha))).alpha = 0f;
			((HitLook)hitLookCamCL.GetComponent(typeof(HitLook))).enabled = false;
			((AccelerationLook)hitLookCamCL.GetComponent(typeof(AccelerationLook))).enabled = false;
			playerSight.active = false;
		}
		play_Time += Time.deltaTime;
		// Saves play time once per ten-second mark, not every frame.
		if (play_Time > play_Time_i)
		{
			play_Time_i += 10;
			Updata_Timer();
		}
	}

	/// <summary>
	/// Reads the saved stats from column 2 of the main table, one row per stat, such as row 7 for
	/// scores and row 8 for gold; the weapon number is stored encrypted and decrypted before
	/// parsing.
	/// </summary>
	public virtual void Get_UniDDatabase()
	{
		scores = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 7);
		gold = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 8);
		shotFired = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 0);
		hitTimes = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 9);
		hitpercentage = UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 4);
		play_Time = UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 10);
		weapon_Num = UnityBuiltins.parseInt(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(ddatabase, 2, 11)));
		lv_Num = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 5);
		exp_Current = UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 6);
		languageType = (int)UniDDatabaseCs.GetFloatWhereColumnRowEquals(ddatabase, 2, 16);
		// Magazine size comes from column 5 of the weapons table, row weapon_Num - 1, and must be
		// read after weapon_Num is set.
		weapon_Capacity = UnityBuiltins.parseInt(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(weapon_ddatabase, 5, weapon_Num - 1)));
		// Each scan checks all five rows with no break, so the last row flagged 1 wins: rows 1 and
		// 3 flagged give 4, and no flag leaves the old value.
		for (int i = 0; i <= 4; i++)
		{
			if (UnityBuiltins.parseInt(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(pendant_1_ddatabase[weapon_Num - 1], 3, i))) == 1)
			{
				Debug.Log("pendant_1_Num Index = " + i);
				pendant_1_Num = i + 1;
			}
		}
		for (int j = 0; j <= 4; j++)
		{
			if (UnityBuiltins.parseInt(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(pendant_2_ddatabase[weapon_Num - 1], 3, j))) == 1)
			{
				Debug.Log("pendant_2_Num Index = " + j);
				pendant_2_Num = j + 1;
			}
		}
		for (int k = 0; k <= 4; k++)
		{
			if (UnityBuiltins.parseInt(DecryptString(UniDDatabaseCs.GetStringWhereColumnRowEquals(bullet_ddatabase[weapon_Num - 1], 3, k))) == 1)
			{
				Debug.Log("bullet_Num Index = " + k);
				bullet_Num = k + 1;
			}
		}
	}

	/// <summary>
	/// Starts the Quit coroutine of the Menu_UI found at the game-over UI path.
	/// </summary>
	public virtual void Update_data()
	{
		StartCoroutine(((Menu_UI)GameObject.Find("GameOver_UI/MissionState_UI/Quit").GetComponent(typeof(Menu_UI))).QuitGame());
	}

	/// <summary>
	/// Waits 0.01 s before writing. With no shots fired it skips the division, which saves the old
	/// hit percentage. Stats go back to the rows they came from; gold goes to the points award
	/// call, not to row 8. Level results are written only when missionComplete is set, with finish
	/// points encrypted to match how Start decrypts them.
	/// </summary>
	public virtual IEnumerator Update_UniDDatabase()
	{
		yield return new WaitForSeconds(0.01f);
		if (shotFired != 0)
		{
			hitpercentage = UnityBuiltins.parseFloat(hitTimes) / (float)shotFired * 100f;
		}
		UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase, 2, 4, hitpercentage);
		UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase, 2, 0, shotFired);
		((TapJoyManager)tapJoy_GO.GetComponent(typeof(TapJoyManager))).AwardTapPoints(gold);
		UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase, 2, 7, scores);
		UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase, 2, 9, hitTimes);
		UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase, 2, 5, lv_Num);
		UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase, 2, 6, exp_Current);
		if (missionComplete)
		{
			UniDDatabaseCs.SetStringWhereColumnRowEquals(level_P_Finish_ddatabase, 2, level_Num - 1, EncryptString(level_Point_F + string.Empty));
			UniDDatabaseCs.SetIntWhereColumnRowEquals(level_Rating_ddatabase, level_Point + 1, level_Num - 1, rating_lv);
			Debug.Log("Update Level_P_Finish!!!");
		}
	}

	/// <summary>
	/// Writes only the play-time row, 10.
	/// </summary>
	public virtual void Updata_Timer()
	{
		UniDDatabaseCs.SetFloatWhereColumnRowEquals(ddatabase, 2, 10, play_Time);
	}

	/// <summary>
	/// Flips menu_display_T rather than setting it, so it must alternate with Panel_Show; Update
	/// keeps that order by choosing between them on the flag.
	/// </summary>
	public virtual void Panel_Hide()
	{
		((UIPanelAlpha)game_Panel.GetComponent(typeof(UIPanelAlpha))).alpha = 0f;
		((HitLook)hitLookCamCL.GetComponent(typeof(HitLook))).fireIn_T = true;
		((AccelerationLook)hitLookCamCL.GetComponent(typeof(AccelerationLook))).enabled = false;
		((Reload_UI_G)playerCam.GetComponent(typeof(Reload_UI_G))).enabled = false;
		playerSight.active = false;
		menu_display_T = !menu_display_T;
	}

	public virtual void Panel_Show()
	{
		((UIPanelAlpha)game_Panel.GetComponent(typeof(UIPanelAlpha))).alpha = 1f;
		((Mission)mission_panel.GetComponent(typeof(Mission))).pauseState = false;
		((Mission)mission_panel.GetComponent(typeof(Mission))).pauseState = false;
		((HitLook)hitLookCamCL.GetComponent(typeof(HitLook))).fireIn_T = false;
		// Leaves tilt-look disabled while the bipod is in use.
		if (!((Hold_UI)game_Panel.transform.Find("Hold_Button").GetComponent(typeof(Hold_UI))).bipodding_T)
		{
			((AccelerationLook)hitLookCamCL.GetComponent(typeof(AccelerationLook))).enabled = true;
		}
		((Reload_UI_G)playerCam.GetComponent(typeof(Reload_UI_G))).enabled = true;
		playerSight.active = true;
		menu_display_T = !menu_display_T;
	}

	/// <summary>
	/// Takes the current accelerometer reading as the reference pose and hands the same three
	/// values to the look camera and all three GunMovement objects.
	/// </summary>
	public virtual void AccelerationUpdate()
	{
		dir_Correct_z = Input.acceleration.z;
		dir_Correct_y = Input.acceleration.y;
		dir_Correct_x = Input.acceleration.x;
		((AccelerationLook)hitLookCamCL.GetComponent(typeof(AccelerationLook))).dir_Correct_x = dir_Correct_x;
		((AccelerationLook)hitLookCamCL.GetComponent(typeof(AccelerationLook))).dir_Correct_y = dir_Correct_y;
		((AccelerationLook)hitLookCamCL.GetComponent(typeof(AccelerationLook))).dir_Correct_z = dir_Correct_z;
		((GunMovement)gunMovement_fire.GetComponent(typeof(GunMovement))).dir_Correct_x = dir_Correct_x;
		((GunMovement)gunMovement_fire.GetComponent(typeof(GunMovement))).dir_Correct_y = dir_Correct_y;
		((GunMovement)gunMovement_fire.GetComponent(typeof(GunMovement))).dir_Correct_z = dir_Correct_z;
		((GunMovement)gunMovement_sight.GetComponent(typeof(GunMovement))).dir_Correct_x = dir_Correct_x;
		((GunMovement)gunMovement_sight.GetComponent(typeof(GunMovement))).dir_Correct_y = dir_Correct_y;
		((GunMovement)gunMovement_sight.GetComponent(typeof(GunMovement))).dir_Correct_z = dir_Correct_z;
		((GunMovement)gunMovement_rifle.GetComponent(typeof(GunMovement))).dir_Correct_x = dir_Correct_x;
		((GunMovement)gunMovement_rifle.GetComponent(typeof(GunMovement))).dir_Correct_y = dir_Correct_y;
		((GunMovement)gunMovement_rifle.GetComponent(typeof(GunMovement))).dir_Correct_z = dir_Correct_z;
	}

	/// <summary>
	/// Also releases the distance meter through unlook before hiding the laser panel.
	/// </summary>
	public virtual void Hide_UI_Button()
	{
		((UIPanelAlpha)zButton.GetComponent(typeof(UIPanelAlpha))).alpha = 0f;
		((UIPanelAlpha)mil_button_panel.GetComponent(typeof(UIPanelAlpha))).alpha = 0f;
		((UIPanelAlpha)sBolt_button_panel.GetComponent(typeof(UIPanelAlpha))).alpha = 0f;
		((UIPanelAlpha)joystick_UI.GetComponent(typeof(UIPanelAlpha))).alpha = 0f;
		((DistanceMeter)laser_button_panel.transform.Find("Dist_Button").GetComponent(typeof(DistanceMeter))).unlook();
		((UIPanelAlpha)laser_button_panel.GetComponent(typeof(UIPanelAlpha))).alpha = 0f;
	}

	/// <summary>
	/// Fills both range card labels from row 0 of the first weapon's table, columns 0 and 1, read
	/// as plain text without decrypting.
	/// </summary>
	public virtual void Teach_RangeCard()
	{
		((UILabel)rangeCard_Label_Mil.GetComponent(typeof(UILabel))).text = UniDDatabaseCs.GetStringWhereColumnRowEquals(range_Card_ddatabase[0], 0, 0);
		((UILabel)rangeCard_Label_Wind.GetComponent(typeof(UILabel))).text = UniDDatabaseCs.GetStringWhereColumnRowEquals(range_Card_ddatabase[0], 1, 0);
	}

	/// <summary>
	/// Wraps AESEncrypt so cells written through EncryptString read back through this method.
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
