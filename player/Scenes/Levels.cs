// The mission scenes Level_1 .. Level_7 (GameNotes.LoadLevel_GO loads "Level_" + level number) and the
// prefabs they hand to their scripts: rifles, sights, shakes, bullets, hit effects, popups.
// The levels share one builder; a higher level has more targets and puts them farther away.
// World units are half metres (the bullets and the range finder halve distances).
using System;
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	static partial void RegisterLevels()
	{
		for (int n = 1; n <= 7; n++)
		{
			int level = n;
			Engine.RegisterScene("Level_" + level, () => LevelPrefabs.BuildLevel(level));
		}
	}
}

public static class LevelPrefabs
{
	public const float EyeHeight = 3;

	// A rifle: root with its animations; All_Rig sways with the tilt; Rig_root holds the body and the
	// three attachment mounts GameManage looks for (laser, suppressor, bipod).
	public static GameObject Rifle(int weapon)
	{
		GameObject root = Obj("Rifle_" + weapon, null, typeof(Animation));
		GameObject all = Obj("All_Rig", root, typeof(GunMovement));
		GameObject rig = Obj("Rig_root", Obj("Rifle_Rig", all));
		Obj("Body", rig, typeof(Renderer));
		Obj("Laser", Obj("Laser_P", rig), typeof(Renderer));
		Obj("SD", Obj("SD_P", rig), typeof(Renderer));
		Obj("Bipod", Obj("Bipod_P", rig), typeof(Renderer));
		return Prefab(root);
	}

	public static GameObject[] Rifles() { return Make(5, i => Rifle(i + 1)); }

	// The five scopes of a weapon: each zooms closer (smaller field of view).
	public static GameObject[] Sights(int weapon)
	{
		return Make(5, i =>
		{
			GameObject go = Obj("Sight_" + weapon + "_" + (i + 1));
			Item_Sight01 s = Add<Item_Sight01>(go);
			s.fieldOfView = 12f - 2f * i;
			s.sight01_Tex = new Texture { name = go.name + "_Reticle" };
			s.sight02_Tex = new Texture { name = go.name + "_Lens" };
			return Prefab(go);
		});
	}

	// Breathing shakes: 0 is the plain one, higher ones are the sedative items (steadier).
	public static GameObject[] Shakes()
	{
		return Make(3, i =>
		{
			GameObject go = Obj("Shake_" + i);
			Item_Sedative s = Add<Item_Sedative>(go);
			float r = 0.3f / (1 + 2 * i);
			s.shakeXMin = s.shakeYMin = -r;
			s.shakeXMax = s.shakeYMax = r;
			s.shakeTimer = 1 + i;
			return Prefab(go);
		});
	}

	// Hit marks and effects: dust (anything), wood, metal.
	public static GameObject HitPoint() { GameObject go = Obj("HitPoint"); Add<SM_destroyThisTimed>(go).destroyTime = 10; return Prefab(go); }

	public static GameObject[] HitEffects()
	{
		string[] names = { "Effect_Dust", "Effect_Wood", "Effect_Metal" };
		return Make(3, i => { GameObject go = Obj(names[i]); Add<ParticleSystem>(go).startLifetime = 1; return Prefab(go); });
	}

	// A rifle round: speed in units per second, mass in grams; the range card lists the drop in mil
	// for 50 m .. 1250 m.
	public static GameObject Bullet(string name, float speed, float mg)
	{
		GameObject go = Obj(name);
		Obj("Ray", go);
		Bullet_Ray_G b = Add<Bullet_Ray_G>(go);
		b.speed = speed;
		b.mg = mg;
		b.mc = 0.3f;
		b.rx_scan = 1;
		b.hitPoint_Prefab = HitPoint();
		b.bullet_HitEffect_Prefab = HitEffects();
		b.mil_H = new string[25];
		for (int i = 0; i < 25; i++)
		{
			float m = 50 * (i + 1), t = 2 * m / speed, drop = 9.81f * t * t / 4 / 2;
			b.mil_H[i] = m + "m " + (drop / m * 1000).ToString("0.0") + "mil";
		}
		return Prefab(go);
	}

	public static GameObject[] Bullets(int weapon)
	{
		return Make(5, i => Bullet("Bullet_" + weapon + "_" + (i + 1), 780 + 20 * weapon + 30 * i, 9 + weapon + i));
	}

	// The older round that scores hits on range boards (layer 10).
	public static GameObject RayBullet()
	{
		GameObject go = Obj("Bullet_Ray");
		Bullet_Ray b = Add<Bullet_Ray>(go);
		b.hitPoint_Prefab = HitPoint();
		b.hitPoint_Prefab_P_Prefab = HitPoint();
		b.bullet_HitEffect_Prefab = HitEffects()[0];
		return Prefab(go);
	}

	static GameObject Label(string name, GameObject parent, string text = "")
	{
		GameObject go = Obj(name, parent);
		Add<UILabel>(go).text = text;
		return go;
	}

	static GameObject Panel(string name, GameObject parent, float alpha)
	{
		GameObject go = Obj(name, parent);
		Add<UIPanelAlpha>(go).alpha = alpha;
		return go;
	}

	static GameObject[] Make(int count, Func<int, GameObject> make)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++) list[i] = make(i);
		return list;
	}

	// A target: root (Target_Hited, Target_Move) at ground level, rings at eye height, the inner ones
	// a little nearer so a shot through them meets the inner ring first.
	static GameObject Target(string name, Vector3 at, string moveInfo, float startTimer, float moveX = 0, float time = 1, float delay = 0)
	{
		GameObject root = At(Obj(name), at.x, at.y, at.z);
		if (moveInfo.StartsWith("FT")) root.transform.localEulerAngles = new Vector3(moveInfo.Contains(" N") ? 90 : -90, 0, 0);
		Add<Target_Hited>(root).material = "Wood";
		Target_Move move = Add<Target_Move>(root);
		move.moveInfo = moveInfo;
		move.startTimer = startTimer;
		move.moveX = moveX;
		move.time = time;
		move.delay = delay;
		GameObject rings = At(Obj("Target_6", root), 0, EyeHeight, 0);
		Ring(rings, new Vector3(4, 4, 0.2f), 0);
		GameObject r8 = Obj("Target_8", rings), r10 = Obj("Target_10", rings), nice = Obj("target_Niceshoot", r10);
		Ring(r8, new Vector3(3, 3, 0.2f), -0.1f);
		Ring(r10, new Vector3(2, 2, 0.2f), -0.2f);
		Ring(nice, new Vector3(0.6f, 0.6f, 0.2f), -0.3f);
		return root;
	}

	// A collider with its armor.
	static void Ring(GameObject go, Vector3 size, float z, int layer = 13, float ve = 5)
	{
		go.layer = layer;
		BoxCollider box = Add<BoxCollider>(go);
		box.center = new Vector3(0, 0, z);
		box.size = size;
		Add<armorPoint>(go).ve = ve;
	}

	public static void BuildLevel(int level)
	{
		// ---- managers ----
		GameObject managerGo = Obj("GameManager", null, typeof(GameManage), typeof(GameScores), typeof(Mil_Angle), typeof(TimeCL));
		GameManage gm = managerGo.GetComponent<GameManage>();
		gm.pendant_1_ddatabase = new TextAsset[5];
		gm.pendant_2_ddatabase = new TextAsset[5];
		gm.bullet_ddatabase = new TextAsset[5];
		gm.range_Card_ddatabase = new TextAsset[5];
		gm.rifleType = Rifles();
		gm.weapon_1_SightType = Sights(1); gm.weapon_2_SightType = Sights(2); gm.weapon_3_SightType = Sights(3);
		gm.weapon_4_SightType = Sights(4); gm.weapon_5_SightType = Sights(5);
		gm.weapon_1_BulletType = Bullets(1); gm.weapon_2_BulletType = Bullets(2); gm.weapon_3_BulletType = Bullets(3);
		gm.weapon_4_BulletType = Bullets(4); gm.weapon_5_BulletType = Bullets(5);
		gm.item_Shake = Shakes();
		gm.note_Book_Prefab = Prefabs.NoteBook();
		gm.tapJoy_GO_Prefab = Prefabs.TapJoyManager();
		gm.joystick_T = true;
		GameObject popup = Label("Label_Scores", null);
		Add<DestroyInSeconds>(popup).destroyTime = 1;
		managerGo.GetComponent<GameScores>().Current_Scores_Prefab = Prefab(popup);
		Obj("GameMission", null, typeof(Level_CL), typeof(Mission)).GetComponent<Level_CL>().level_Num = level;

		// ---- the view: Game_Cam/Shake_CL/Cam_CL/Cam, the muzzle and the shell port ----
		At(Obj("Player_Position"), 0.3f, EyeHeight - 0.3f, 0.5f);
		GameObject gameCam = At(Obj("Game_Cam"), 0, EyeHeight, 0);
		GameObject camCL = Obj("Cam_CL", Obj("Shake_CL", gameCam, typeof(Animation)), typeof(AccelerationLook), typeof(HitLook), typeof(MouseLook));
		GameObject cam = Obj("Cam", camCL, typeof(Camera), typeof(AudioSource), typeof(Animation), typeof(ShakeLook_G), typeof(Reload_UI_G), typeof(fire));
		fire rifleFire = cam.GetComponent<fire>();
		rifleFire.reload_mp3 = new AudioClip[5];
		rifleFire.reload2_mp3 = new AudioClip[5];
		GameObject shell = Obj("Shell_Case", null, typeof(Rigidbody));
		rifleFire.shellCase_Prefab = Prefab(shell);
		Obj("Fire", Obj("Fire_CL", cam, typeof(GunMovement)));
		At(Obj("Shell_case_P", cam), 0.3f, -0.2f, 0.5f);

		// ---- 2D UI: sight, overlays, prompts, joystick, laser, menus ----
		GameObject ui2 = Obj("Camera", Obj("UI_2D"), typeof(Camera));
		ui2.GetComponent<Camera>().orthographic = true;
		GameObject a2 = Obj("Anchor", ui2);
		GameObject sightUIGo = Obj("Sight_UI", a2, typeof(GunMovement), typeof(Animation));
		Sight_UI sight = Add<Sight_UI>(Obj("Sight_Button", a2, typeof(BoxCollider)));
		sight.sight01 = Obj("Sight01", sightUIGo, typeof(Renderer)).transform;
		sight.sight02 = Obj("Sight02", sightUIGo, typeof(Renderer)).transform;
		sight.textUI_Reload_Prefab = Prefab(Label("Label_Reload", null));
		Obj("Scores_UI", a2).tag = "ScoresUI";
		Obj("HitX", a2, typeof(Renderer)).renderer.material.color = new Color(1, 0, 0, 0);
		GameObject startPanel = Panel("Start_Panel", a2, 1);
		Label("Start_Label", startPanel, "Level " + level + ": take down every target");
		Obj("Start_EaseIn", a2, typeof(UISprite)).GetComponent<UISprite>().color = new Color(0, 0, 0, 1);
		Panel("GameMenu_UI", a2, 0);
		Label("Label_System", Panel("System_Label", a2, 0), "Resume");
		GameObject stick = Obj("Bipod_Stick", Panel("Joystick_UI", a2, 0), typeof(BoxCollider));
		Bipod_CL bipod = Add<Bipod_CL>(stick);
		bipod.moveSpeed = 1;
		bipod.move_Cam_Speed = 2;
		GameObject laser = Panel("Laser_UI", a2, 0);
		Obj("Dist_Button", laser, typeof(BoxCollider), typeof(DistanceMeter));
		GameObject distLabel = Panel("Dist_Label", laser, 0);
		Label("Label_Dist_Num", distLabel);
		Label("Label_Dist_Back", distLabel, "Distance");
		GameObject over = Panel("GameOver_UI", a2, 0);
		GameObject state = Obj("MissionState_UI", over);
		Obj("Quit", state, typeof(BoxCollider), typeof(Menu_UI));
		// The statistics view: its camera scrolls the statistics panel between the two corners.
		Obj("View_TopLeft", over);
		Obj("View_BottomRight", over);
		Obj("SlicedSprite (Highlight)", Obj("Statistics_Panel", state), typeof(UIDragCamera));
		Obj("View_Camera", null, typeof(Camera), typeof(UIViewport), typeof(UIDraggableCamera), typeof(View_Label_Select_Target));
		foreach (string l in new[] { "Label_MissionState_Detail", "Label_Scores_Detail", "Label_HitTimes_Detail", "Label_Gold_Detail", "Label_Rating_Detail" })
			Label(l, state);

		// ---- 3D UI: the game panel with the buttons, aiming buttons, range card ----
		GameObject ui3 = Obj("Camera", Obj("UI_3D"), typeof(Camera));
		ui3.GetComponent<Camera>().orthographic = true;
		GameObject a3 = Obj("Anchor", ui3);
		GameObject panel = Panel("Panel", a3, 1);
		Obj("Hold_Button", panel, typeof(BoxCollider), typeof(Hold_UI));
		Fire_UI fireButton = Add<Fire_UI>(Obj("Fire_Button", panel, typeof(BoxCollider)));
		fireButton.cam = cam;
		fireButton.camCL = camCL;
		Obj("Reload_Button", panel, typeof(BoxCollider), typeof(Reload_UI));
		RangeCard_Button_UI cardButton = Add<RangeCard_Button_UI>(Obj("RangeCard_Button", panel, typeof(BoxCollider)));
		GameObject card = At(Obj("RangeCard", a3), 0, -1.95f, 0);
		RangeCard_Button_UI cardTab = Add<RangeCard_Button_UI>(Obj("RangeCard_Button_UI", card, typeof(BoxCollider)));
		cardButton.rangeCard_Button = cardTab.gameObject;
		cardTab.rangeCard_Button = cardButton.gameObject;
		Label("Label_ElevationMil_m", card);
		Label("Label_Wind_m", card);
		Add<Zeroing_UI>(Obj("Zeroing_Button", Panel("Mil_CL_Button", a3, 0), typeof(BoxCollider)));
		Panel("Panel_Mil", a3, 0);
		Panel("S-Bolt_UI", a3, 0);

		// ---- the laser dot, the ground with a berm at 1000 m, a range board, the targets ----
		At(Obj("Laser_Point", null, typeof(Renderer)), 0, 0, 10).AddComponent<Bullet_Sprite>().cam = cam.transform;
		foreach (string name in new[] { "Terrain", "Berm" })
		{
			GameObject root = At(Obj(name), 0, 0, name == "Berm" ? 2000 : 0);
			Target_Hited ground = Add<Target_Hited>(root);
			ground.material = "Dust";
			ground.invincible = true;
			if (name == "Berm") Ring(At(Obj("Berm_Face", root), 0, 50, 0), new Vector3(16000, 100, 20), 0, 12, 10);
			else Ring(At(Obj("Ground", root), 0, -1, 7000), new Vector3(16000, 2, 16000), 0, 12, 10);
		}
		GameObject board = At(Obj("Range_Board"), -60, EyeHeight, 200);
		Target_Hited boardHit = Add<Target_Hited>(board);
		boardHit.invincible = true;
		Ring(Obj("Target_5", board), new Vector3(4, 4, 0.2f), 0, 10);

		// Targets pop up and lie down (FT loops) or slide back and forth (MT H Loop); Target_Move re-arms
		// them restartTimer seconds after each start, so the patterns are loops, which run on.
		float d = 2 * (100 + 50 * level);
		Target("Target_A", new Vector3(0, 0, d), "FT Loop", 0, 0, 1, 3);
		if (level >= 2) Target("Target_B", new Vector3(-12, 0, d + 100), "MT H Loop", 1, 24, 4, 0.5f);
		if (level >= 3)
		{
			// Spawn points: each takes its template's pattern (a single slide; the long delay keeps the
			// target from being moved again during the mission); the templates are switched off.
			Transform[] points = new Transform[2];
			for (int i = 0; i < 2; i++)
				points[i] = Obj("Spawn_P", Target("Spawn_Target_" + (i + 1), new Vector3(14 + 10 * i, 0, d + 200 - 150 * i), "MT H", 1.5f + i, 8 - 16 * i, 3, 300), typeof(Target_P)).transform;
			Target_Move c = Target("Target_C", new Vector3(0, 0, d + 200), "MT H", 1).GetComponent<Target_Move>();
			c.random_Pos_T = true;
			c.random_Pos = points;
		}
		if (level >= 5) Target("Target_D", new Vector3(8, 0, d + 300), "FT N Loop", 2, 0, 1, 3);
	}
}
