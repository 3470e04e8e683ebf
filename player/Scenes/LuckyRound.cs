// The lucky round: a bet picks the odds and spins a wheel of eight slots; a shot at the wheel stops
// it and pays the slot hit. The view looks along +z at the wheel's top slot, 100 units away.
using System;
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	static partial void RegisterLuckyRound() { Engine.RegisterScene("LuckyRound", BuildLuckyRound); }

	// The slot prefabs in the order Round_Dice draws them (0 to 8); index 7 fills the wheel before the first roll.
	static readonly string[] LuckySlots = { "Round_2X", "Round_1X", "Round_500", "Round_200", "Round_100", "Round_50", "Round_10", "Round_N", "Round_N" };

	static void BuildLuckyRound()
	{
		// Managers.
		GameObject manager = Obj("GameManager");
		LuckyRound_GameManage gm = Add<LuckyRound_GameManage>(manager);
		LuckyRound_GameScores scores = Add<LuckyRound_GameScores>(manager);
		GameObject mission = Obj("GameMission", null, typeof(LuckyRound_Mission));
		Add<LuckyRound_Level_CL>(mission).start_Go_Timer = 1;

		// Camera rig: Game_Cam/Shake_CL/Cam_CL/Cam with the muzzle Fire_CL/Fire and the scope overlays.
		GameObject shake = Obj("Shake_CL", Obj("Game_Cam"), typeof(Animation));
		GameObject camCL = Obj("Cam_CL", shake, typeof(AccelerationLook), typeof(HitLook), typeof(MouseLook));
		GameObject cam = Obj("Cam", camCL, typeof(Camera), typeof(AudioSource), typeof(Animation), typeof(ShakeLook_G));
		LuckyRound_fire fire = Add<LuckyRound_fire>(cam);
		fire.reload_mp3 = new AudioClip[5];
		fire.reload2_mp3 = new AudioClip[5];
		fire.shellCase_Prefab = Prefab(Obj("Shell_Case", null, typeof(Rigidbody)));
		Obj("Fire", Obj("Fire_CL", cam, typeof(GunMovement)));
		At(Obj("Shell_case_P", cam), 0.2f, -0.2f, 0.5f);
		GameObject sightUI = Obj("Sight_UI", cam, typeof(GunMovement), typeof(Animation));
		GameObject sight01 = Obj("Sight01", sightUI, typeof(Renderer)), sight02 = Obj("Sight02", sightUI, typeof(Renderer));
		At(Obj("Player_Position"), 0, -0.3f, 0.5f);
		// Ground well below the line of fire: a bullet within 1 unit of it is removed.
		At(Box("Terrain", null, Vector3.zero, new Vector3(2000, 1, 2000), 12), 0, -40, 0);

		// The wheel: Round turns R1_P..R8_P on a ring of radius 10 around the disc's centre.
		GameObject disc = At(Obj("Round_Disc"), 0, -10, 100);
		Add<Target_Hited>(disc).invincible = true;
		Round_Dice dice = Add<Round_Dice>(disc);
		GameObject round = Obj("Round", disc);
		for (int i = 0; i < 8; i++) At(Obj("R" + (i + 1) + "_P", round), 10 * (float)Math.Sin(i * Math.PI / 4), 10 * (float)Math.Cos(i * Math.PI / 4), 0);
		Obj("Round_Center", disc);
		Obj("Round_Center1", disc);
		Add<armorPoint>(At(Box("BackWall", disc, Vector3.zero, new Vector3(40, 40, 1), 10), 0, 0, 2));
		dice.round_RPs = new GameObject[8];
		dice.round_R_Prefabs = Array.ConvertAll(LuckySlots, n =>
		{
			GameObject slot = Box(n, null, Vector3.zero, new Vector3(8.5f, 8.5f, 1), 10);
			Add<armorPoint>(slot);
			return Prefab(slot);
		});
		dice.round_Go_Timer_D = 10;
		dice.random_Round_SpMin = 90;
		dice.random_Round_SpMax = 180;

		// The rifles (with the attachment points both managers look up), sights, shake item and bet bullets.
		GameObject[] sights = new GameObject[5];
		for (int i = 0; i < 5; i++) Add<Item_Sight01>(sights[i] = Prefab(Obj("Sight_" + (i + 1)))).fieldOfView = 8 - i;
		gm.rifleType = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject rifle = Obj("Rifle_" + (i + 1), null, typeof(Animation));
			GameObject rig = Obj("Rig_root", Obj("Rifle_Rig", Obj("All_Rig", rifle, typeof(GunMovement))));
			Obj("Laser", Obj("Laser_P", rig));
			Obj("SD", Obj("SD_P", rig));
			Obj("Bipod_P", rig);
			gm.rifleType[i] = Prefab(rifle);
		}
		gm.weapon_1_SightType = gm.weapon_2_SightType = gm.weapon_3_SightType = gm.weapon_4_SightType = gm.weapon_5_SightType = sights;
		gm.item_Shake = new[] { Prefab(Obj("Item_Shake", null, typeof(Item_Sedative))) };
		gm.pendant_1_ddatabase = new TextAsset[5];
		gm.pendant_2_ddatabase = new TextAsset[5];
		gm.bullet_ddatabase = new TextAsset[5];
		GameObject hitPoint = Prefab(Obj("HitPoint"));
		GameObject[] effects = Array.ConvertAll(new[] { "Hit_Dust", "Hit_Wood", "Hit_Metal" }, n => Prefab(Obj(n, null, typeof(ParticleSystem))));
		gm.weapon_BulletType = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject bullet = Obj("LuckyRound_Bullet_" + (i + 1));
			Obj("Ray", bullet);
			LuckyRound_Bullet_Ray ray = Add<LuckyRound_Bullet_Ray>(bullet);
			ray.hitPoint_Prefab = hitPoint;
			ray.bullet_HitEffect_Prefab = effects;
			ray.damage = 100;
			gm.weapon_BulletType[i] = Prefab(bullet);
		}
		gm.main_Bullet = gm.weapon_BulletType[0];
		gm.note_Book_Prefab = Prefabs.NoteBook();
		gm.tapJoy_GO_Prefab = Prefabs.TapJoyManager();
		GameObject popup = Obj("Current_Scores", null, typeof(UILabel), typeof(LuckyRound_GetGold));
		Add<DestroyInSeconds>(popup).destroyTime = 2;
		scores.Current_Scores_Prefab = Prefab(popup);

		// The 3D panel: the scope and fire buttons.
		GameObject panel = Obj("Panel", Obj("Anchor", Obj("Camera", Obj("UI_3D"), typeof(Camera))), typeof(UIPanelAlpha));
		LuckyRound_Sight_UI sight = Add<LuckyRound_Sight_UI>(Obj("Sight_Button", panel));
		sight.sight01 = sight01.transform;
		sight.sight02 = sight02.transform;
		sight.textUI_Reload_Prefab = Prefab(Obj("TextUI_Reload", null, typeof(UILabel)));
		LuckyRound_Fire_UI fireUI = Add<LuckyRound_Fire_UI>(Obj("Fire_Button", panel));
		fireUI.cam = cam;
		fireUI.camCL = camCL;

		// The 2D panels: start, odds, round buttons, labels, game over.
		GameObject uiCam = Obj("Camera", Obj("UI_2D"), typeof(Camera));
		uiCam.camera.orthographic = true;
		GameObject ui = Obj("Anchor", uiCam);
		Obj("Start_Label", LuckyPanel("Start_Panel", ui, 1), typeof(UILabel));
		Obj("Loading_Panel", ui);
		LuckyPanel("System_Label", ui, 0);
		LuckyPanel("GameMenu_UI", ui, 0);
		Obj("Start_EaseIn", ui, typeof(UISprite));
		GameObject odds = LuckyPanel("Select_Obbs_Panel", ui, 0);
		for (int i = 1; i <= 3; i++) Add<LuckyRound_Select_Bullet_Type_UI>(Obj("Select_Bullet_" + i, odds)).bullet_Type = i;
		Add<LuckyRound_NextRound_UI>(LuckyPanel("NextRound_Button", ui, 0));
		Add<LuckyRound_CheakOut_UI>(LuckyPanel("CheakOut_Button", ui, 0));
		foreach (string n in new[] { "Label_Timer_UI_Detail", "Label_Obbs_UI_Detail", "Label_Round_UI_Detail", "Label_Round_AddGold_UI_Detail" })
			Obj(n, ui, typeof(UILabel));
		Obj("Label_Scores", ui, typeof(UILabel), typeof(LanguageSwitchGame));
		Obj("Label_Back", ui);
		Obj("Scores_UI", ui).tag = "ScoresUI";
		LuckyPanel("View_Panel", ui, 0);
		GameObject state = Obj("MissionState_UI", LuckyPanel("GameOver_UI", ui, 0));
		GameObject menu = At(Obj("Menu_Panel", state), 0, 1.75f, 0);
		foreach (string n in new[] { "Label_TotalRound", "Label_TotalSpend", "Label_TotalGold" })
		{
			Obj(n, menu, typeof(UILabel));
			Obj(n + "_Detail", menu, typeof(UILabel));
		}
		Obj("Restart_Button", Obj("Restart_UI", menu), typeof(LuckyRound_Restart_UI));
		Obj("Quit", state, typeof(Menu_UI));
	}

	static GameObject LuckyPanel(string name, GameObject parent, float alpha)
	{
		GameObject go = Obj(name, parent);
		Add<UIPanelAlpha>(go).alpha = alpha;
		return go;
	}
}
