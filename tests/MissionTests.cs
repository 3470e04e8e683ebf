// A mission as the player plays it, and the rules it rests on: scoring, the
// mission's end, rating and experience, the bullet's flight.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
	/// <summary>
	/// Looks the object up by path anywhere in the loaded scenes through Play.Get and returns its
	/// component of type T, so a path that finds nothing fails inside the lookup rather than here.
	/// </summary>
	static T Get<T>(string path) where T : Component { return Play.Get<T>(path); }
	/// <summary>
	/// Tests read a panel's alpha as shown or hidden: 1 means the panel is visible and 0 means it
	/// is hidden.
	/// </summary>
	static float Alpha(string path) { return Get<UIPanelAlpha>(path).alpha; }
	/// <summary>
	/// The rifle's firing state (rounds in the chamber, spare magazines, and the fire_T flag that
	/// calls for a bolt cycle) lives on the fire component of the "Cam" object.
	/// </summary>
	static fire Rifle() { return Get<fire>("Cam"); }
	static Mission Mission() { return Get<Mission>("GameMission"); }
	/// <summary>
	/// Returns the cell exactly as stored in the named save table; cells that the game keeps
	/// encrypted, such as those in LEVEL_P_Finish, still have to go through
	/// AESEncrypt.DecryptString.
	/// </summary>
	static string Cell(string table, int column, int row) { return UniDDatabaseCs.GetStringWhereColumnRowEquals(SceneKit.Table(table), column, row); }

	// Wears attachment n on weapon 1 (equipped column 3 of its table), as the menu saves it.
	static void Wear(int n)
	{
		// Sets column 3 to an encrypted "1" on row n-1 and to an encrypted "0" on the other four
		// rows, so one attachment at most is worn. For example, Wear(3) marks row 2. An n outside
		// 1 to 5 leaves every row at "0".
		for (int row = 0; row < 5; row++)
			UniDDatabaseCs.SetStringWhereColumnRowEquals(SceneKit.Table("PENDANT_2_Unlock_Weapon_1"), 3, row, AESEncrypt.EncryptString(row == n - 1 ? "1" : "0"));
	}

	// Runs frames until the condition holds (at most the given seconds).
	static void Until(Play p, Func<bool> done, float seconds)
	{
		// Each step runs 0.03 s, and the loop allows seconds*30 steps, so Until(p, done, 2) checks
		// the condition at most 60 times. It returns quietly when time runs out, and the assertion
		// that follows then fails.
		for (int i = 0; i < seconds * 30 && !done(); i++) p.Run("wait 0.03");
	}

	static Play Menu()
	{
		// Walks from Main_SC through the touch screen and button group to the level 1 point list,
		// waiting for each screen to settle. The caller owns the returned Play and must dispose
		// it.
		return new Play().Run("load Main_SC", "wait 3", "click Label_TouchStart", "wait 2", "click Button_Group_1", "wait 1", "click Level_1", "wait 1");
	}

	// Aims 2 degrees up (over the targets, into the berm) and shoots every round, cycling the bolt
	// and changing magazines.
	static void ShootAll(Play p)
	{
		// The tilt lasts only 0.06 s and is then released, so the aim stays raised by that amount
		// while the rifle fires.
		p.Run("tilt 0 1 0", "wait 0.06", "tilt 0 0 0");
		fire f = Rifle();
		// Stops when both the chamber and the spare magazines are empty, or after 60 commands.
		// Each pass picks its action: an empty chamber means a magazine change with a 2.5 s wait,
		// a set fire_T means a bolt cycle with a 2.2 s wait, and otherwise the rifle fires and
		// waits 0.1 s.
		for (int i = 0; i < 60 && (f.bullet_N > 0 || f.magazine_N > 0); i++)
			p.Run(f.bullet_N == 0 || f.fire_T ? "click Reload_Button" : "click Fire_Button", f.bullet_N == 0 ? "wait 2.5" : f.fire_T ? "wait 2.2" : "wait 0.1");
	}

	[Fact]
	public void APointStartsItsLevelWithANewNotebookOrTheOldOne()
	{
		using (Play p = Menu())
		{
			// Opening Point_1 must set up level 1 on GameMission and point 1 on the notebook.
			p.Run("click Level_button_1/Point_1", "wait 1");
			Assert.Equal(1, Get<Level_CL>("GameMission").level_Num);
			Assert.Equal(1, Get<GameNotes>("NoteBook").point_Num);
			// Returning through the whole menu and opening the same point again must still leave a
			// GameMission in the scene, with teachMod 0.
			p.Run("load Main_SC", "wait 3", "click Label_TouchStart", "wait 2", "click Button_Group_1", "wait 1", "click Level_1", "wait 1", "click Level_button_1/Point_1", "wait 1");
			Assert.NotNull(Play.Obj("GameMission"));
			Assert.Equal(0, Get<Level_CL>("GameMission").teachMod);
		}
	}

	[Fact]
	public void TheMissionStartsWithTheSavedLoadout()
	{
		using (Play p = new Play())
		{
			// The third attachment is the laser: once it is worn, the laser must be active while
			// the bipod and the suppressor stay inactive.
			Wear(3);
			p.Run("load Level_2", "wait 1.5");
			GameManage gm = Get<GameManage>("GameManager");
			Assert.Equal(new[] { "Rifle_1", "Sight_1_1", "Bullet_1_1" }, new[] { gm.main_Rifle.name, gm.main_Sight.name, gm.main_Bullet.name });
			Assert.True(Play.Obj("Rifle_1/All_Rig/Rifle_Rig/Rig_root/Laser_P/Laser").active);
			Assert.False(Play.Obj("Rifle_1/All_Rig/Rifle_Rig/Rig_root/Bipod_P").active);
			Assert.False(Play.Obj("Rifle_1/All_Rig/Rifle_Rig/Rig_root/SD_P/SD").active);
			Assert.Equal(gm.main_Bullet, Rifle().bullet_Prefab);
			// The mission starts with a full chamber of 5 rounds, and the range card opens with
			// its 50 m and 100 m elevation lines.
			Assert.Equal(5, Rifle().bullet_N);
			Assert.StartsWith("50m 0.4mil\n100m 0.8mil\n", Get<UILabel>("Label_ElevationMil_m").text);
			// At 1.5 s the start fade is still partway through, with its alpha between 0.2 and
			// 0.5.
			Assert.InRange(Get<UISprite>("Start_EaseIn").color.a, 0.2f, 0.5f);
			// Wind force must be a whole multiple of 1.5 up to 18, so 0, 1.5, ... 18, and its
			// direction must be +1 or -1.
			Assert.True(gm.windForce % 1.5f == 0 && gm.windForce <= 18);
			Assert.Equal(1, Math.Abs(gm.windDirection));
		}
	}

	[Fact]
	public void TiltTurnsAndSwaysTheSightZoomsAndShowsTheAimingButtons()
	{
		using (Play p = new Play())
		{
			Wear(2);
			p.Run("load Level_2", "wait 1.5", "tilt 0.2 0 0", "wait 0.5");
			// Holding a 0.2 tilt for 0.5 s must turn the view between 2.5 and 3.5 degrees and
			// shift the rig to x = -0.01, checked to 3 decimals.
			Assert.InRange(Play.Obj("Cam_CL").transform.localEulerAngles.y, 2.5f, 3.5f);
			Assert.Equal(-0.01f, Play.Obj("Rifle_1/All_Rig").transform.localPosition.x, 3);
			ShakeLook_G shake = Get<ShakeLook_G>("Cam");
			// The first entry of item_Shake is the worn sedative item, and the camera's sway must
			// take its shakeXMax from that item.
			Item_Sedative worn = Get<GameManage>("GameManager").item_Shake[0].GetComponent<Item_Sedative>();
			Assert.Equal(worn.shakeXMax, shake.shakeXMax);
			Assert.NotEqual(Vector3.zero, Play.Obj("Cam").transform.localEulerAngles);
			p.Run("tilt 0 0 0", "click Sight_Button", "wait 1");
			// Zooming in narrows the view to 12 degrees and shows the mil, bolt and joystick
			// panels. The laser panel stays hidden because Wear(2) fits no laser.
			Assert.Equal(12, Get<Camera>("Cam").fieldOfView);
			Assert.Equal(new[] { 1f, 1f, 1f, 0f }, new[] { Alpha("Mil_CL_Button"), Alpha("S-Bolt_UI"), Alpha("Joystick_UI"), Alpha("Laser_UI") });
			p.Run("click Sight_Button", "wait 1");
			// A second click restores the 60-degree view and hides all three aiming panels again.
			Assert.Equal(60, Get<Camera>("Cam").fieldOfView);
			Assert.Equal(0, Alpha("Mil_CL_Button") + Alpha("S-Bolt_UI") + Alpha("Joystick_UI"));
		}
	}

	[Fact]
	public void AShotHitsARingScoresDamagesFlashesAndLosesPenetration()
	{
		using (Play p = new Play())
		{
			// Waits 11 s so that the level has started before the shot is fired.
			p.Run("load Level_1", "wait 11", "click Fire_Button");
			Until(p, () => Mission().hitTimes > 0, 2);
			// One ring hit must be worth 25 points, and the popup label must show the same number.
			Assert.Equal(25, Mission().scores);
			Assert.Equal("25", Get<UILabel>("Scores_UI/Label_Scores(Clone)").text);
			Assert.True(Get<Target_Hited>("Target_A").down);
			// After the hit, the hit mark is half transparent and the wood impact effect uses a
			// red value of 0.75.
			Assert.Equal(0.5f, Get<Renderer>("HitX").material.color.a);
			Assert.Equal(0.75f, Get<ParticleSystem>("Effect_Wood(Clone)").startColor.r);
			// The bullet keeps flying after the ring with penetrators at 5.
			Assert.Equal(5, Get<Bullet_Ray_G>("Bullet_1_1(Clone)").penetrators);
			p.Run("wait 2");
			// About 2 s later that single bullet must be counted as gone, once.
			Assert.Equal(1, Mission().bullet_Gone);
		}
	}

	[Fact]
	public void APartBehindAHitTargetIsNotHitAgain()
	{
		using (Play p = new Play())
		{
			p.Run("load Level_2", "wait 1");
			// Builds a 4 x 4 x 0.2 invincible plate at (40, 3, 100), with a Target_8 box 80 units
			// further along z as its child. A round placed at (40, 3, 40) then flies through both
			// of them.
			GameObject plate = SceneKit.Box("Plate", null, Vector3.zero, new Vector3(4, 4, 0.2f), 13);
			plate.transform.position = new Vector3(40, 3, 100);
			plate.AddComponent<Target_Hited>().invincible = true;
			plate.AddComponent<armorPoint>().ve = 1;
			SceneKit.Box("Target_8", plate, new Vector3(0, 0, 80), new Vector3(4, 4, 0.2f), 13).AddComponent<armorPoint>().ve = 1;
			UnityEngine.Object.Instantiate(LevelPrefabs.Bullet("Round", 803, 10), new Vector3(40, 3, 40), Quaternion.identity);
			p.Run("wait 1");
			// Assert.Single passes only when exactly one log line starts with "log: Hit " and ends
			// with " M", so the part behind the plate must not log a second hit.
			Assert.Single(p.Log.ToString().Split('\n'), l => l.StartsWith("log: Hit ") && l.EndsWith(" M"));
		}
	}

	[Fact]
	public void AMissFliesToTheRangeLimit()
	{
		using (Play p = new Play())
		{
			// Raising the aim for 0.2 s sends the shot over every target. The 10 s wait lets the
			// bullet reach the range limit and log that it left the range.
			p.Run("load Level_2", "wait 1.5", "tilt 0 1 0", "wait 0.2", "tilt 0 0 0", "click Fire_Button", "wait 10");
			Assert.Contains("Outside of Distance !!", p.Log.ToString());
			// The miss must count as one bullet gone with no hit recorded.
			Assert.Equal(new[] { 1, 0 }, new[] { Mission().bullet_Gone, Mission().hitTimes });
		}
	}

	[Fact]
	public void ARangeRoundReportsItsHitTheSameWay()
	{
		using (Play p = new Play())
		{
			p.Run("load Level_2", "wait 1");
			// A range round placed at (-60, 3, 100) must reach Target_5 and report through the
			// same log line, hit count and score as a rifle shot.
			UnityEngine.Object.Instantiate(LevelPrefabs.RayBullet(), new Vector3(-60, 3, 100), Quaternion.identity);
			p.Run("wait 1");
			Assert.Contains("Hit Target_5", p.Log.ToString());
			Assert.Equal(1, Mission().hitTimes);
			Assert.True(Mission().scores >= 10);
		}
	}

	[Fact]
	public void BoltAndMagazineReloadByButtonAndSwipeWithPrompts()
	{
		using (Play p = new Play())
		{
			// Firing twice without cycling the bolt makes the second click show the "RELOAD
			// Bullet" prompt.
			p.Run("load Level_2", "wait 1.5", "tilt 0 1 0", "wait 0.06", "tilt 0 0 0", "click Fire_Button", "click Fire_Button");
			Assert.Equal("RELOAD Bullet", Get<UILabel>("Label_Reload(Clone)").text);
			p.Run("click Reload_Button", "wait 2.2");
			Assert.False(Rifle().fire_T);
			// A 400-pixel swipe at y 300 must cycle the bolt just as the reload button does.
			p.Run("click Fire_Button", "mouse 100 300 down", "mouse 500 300 up", "wait 2.2");
			Assert.False(Rifle().fire_T);
			while (Rifle().bullet_N > 1) p.Run("click Fire_Button", "click Reload_Button", "wait 2.2");
			// The shot fired when one round is left empties the chamber, so the next click asks
			// for a magazine change instead.
			p.Run("click Fire_Button", "click Fire_Button");
			Assert.Equal("RELOAD Magazine", Get<UILabel>("Label_Reload(Clone)").text);
			p.Run("click Reload_Button", "wait 2.5");
			// The magazine change refills the chamber to 5 and leaves 1 spare magazine.
			Assert.Equal(new[] { 5, 1 }, new[] { Rifle().bullet_N, Rifle().magazine_N });
			// With every round and magazine spent, one more Fire click shows "No Ammo".
			ShootAll(p);
			p.Run("click Fire_Button");
			Assert.Equal("No Ammo", Get<UILabel>("Label_Reload(Clone)").text);
		}
	}

	[Fact]
	public void TheBipodStickTurnsTheViewAndTheHoldButtonStopsTheTiltLook()
	{
		using (Play p = new Play())
		{
			// Drags the bipod stick 40 pixels to the right, which must turn the view between 0.5
			// and 3 degrees.
			p.Run("load Level_2", "wait 1.5", "mouse 480 320 up", "press Joystick_UI/Bipod_Stick", "mouse 520 320 up", "wait 0.5");
			Assert.InRange(Play.Obj("Cam_CL").transform.localEulerAngles.y, 0.5f, 3);
			// Pressing the stick again must put it back at its centre.
			p.Run("press Joystick_UI/Bipod_Stick");
			Assert.Equal(Vector3.zero, Play.Obj("Bipod_Stick").transform.localPosition);
			// The hold state must survive a pause and resume made with the two escape presses, and
			// it keeps the tilt look switched off.
			p.Run("click Hold_Button", "key escape", "key escape");
			Assert.True(Get<Hold_UI>("Hold_Button").bipodding_T);
			Assert.False(Get<AccelerationLook>("Cam_CL").enabled);
			p.Run("click Hold_Button");
			Assert.True(Get<AccelerationLook>("Cam_CL").enabled);
		}
	}

	[Fact]
	public void TheRangeCardOpensAndClosesAndTheTutorialShowsItsCard()
	{
		using (Play p = new Play())
		{
			// The range card takes 0.6 s to slide up to y 0, and a click on the card slides it
			// back to -1.95.
			p.Run("load Level_1", "wait 1", "click RangeCard_Button", "wait 0.6");
			Assert.Equal(0, Play.Obj("RangeCard").transform.localPosition.y, 3);
			p.Run("click RangeCard_Button_UI", "wait 0.6");
			Assert.Equal(-1.95f, Play.Obj("RangeCard").transform.localPosition.y, 3);
			// In the tutorial level the wind line comes from column 1, row 0 of
			// Range_Card_Weapon_1, while Level_2 leaves the label empty.
			Assert.Equal(Cell("Range_Card_Weapon_1", 1, 0), Get<UILabel>("Label_Wind_m").text);
		}
		using (Play p = new Play())
		{
			p.Run("load Level_2", "wait 1");
			Assert.Equal("", Get<UILabel>("Label_Wind_m").text);
		}
	}

	[Fact]
	public void TheLaserShowsTheDistanceForItsTime()
	{
		using (Play p = new Play())
		{
			Wear(3);
			p.Run("load Level_2", "wait 1.5", "click Sight_Button", "wait 1", "press Laser_UI/Dist_Button");
			// The label text loses its " m" suffix before parsing, and the laser must read between
			// 800 and 1000 m.
			Assert.InRange(float.Parse(Get<UILabel>("Label_Dist_Num").text.Replace(" m", "")), 800, 1000);
			Assert.Equal(1, Alpha("Dist_Label"));
			Assert.True(Play.Obj("Laser_Point").active);
			// The reading fades out within 3.1 s. Pressing again and then leaving the sight hides
			// both the reading and the laser panel.
			p.Run("wait 3.1");
			Assert.Equal(0, Alpha("Dist_Label"));
			p.Run("press Laser_UI/Dist_Button", "click Sight_Button", "wait 0.1");
			Assert.Equal(0, Alpha("Dist_Label") + Alpha("Laser_UI"));
		}
	}

	[Fact]
	public void TargetsStartAfterTheFadeAndTakeASpawnPoint()
	{
		using (Play p = new Play())
		{
			// The extra spawn point has to be added right after loading, before any frame has run,
			// so that the level's start sees it.
			p.Run("load Level_3");
			GameObject second = SceneKit.Obj("Spawn_P_2", Play.Obj("Spawn_Target_1"), typeof(Target_P));
			p.Run("wait 6");
			// After 6 s the added spawn point must be active, detached from its parent, and
			// carrying the moveInfo "MT H".
			Assert.Equal(new object[] { true, null, "MT H" }, new object[] { second.active, second.transform.parent, second.GetComponent<Target_P>().moveInfo });
			// Before the start, the rings cannot be hit and Target_B waits at x = -12. Target_C
			// must stand at one of the two spawn positions, and the spawn group must be switched
			// off.
			Assert.False(Get<BoxCollider>("Target_A/Target_6").enabled);
			Assert.Equal(-12, Play.Obj("Target_B").transform.position.x);
			Vector3 c = Play.Obj("Target_C").transform.position;
			Assert.True(c == new Vector3(14, 0, 700) || c == new Vector3(24, 0, 550));
			Assert.False(Play.Obj("Spawn_Target_1").active);
			// By 11 s the mission has started: the ring colliders are on, Target_6 has risen to y
			// 3, and Target_B has moved.
			p.Run("wait 5");
			Assert.True(Get<Level_CL>("GameMission").startGo);
			Assert.True(Get<BoxCollider>("Target_A/Target_6").enabled);
			Assert.Equal(3, Play.Obj("Target_A/Target_6").transform.position.y, 1);
			Assert.NotEqual(-12, Play.Obj("Target_B").transform.position.x);
			// The spawned target stays where it slid until its restart, 612 s after it set off.
			p.Run("wait 602");
			// Thirty steps of 0.03 s cover 0.9 s, and any movement of Target_C in that time breaks
			// the equality.
			c = Play.Obj("Target_C").transform.position;
			for (int i = 0; i < 30; i++)
			{
				p.Run("wait 0.03");
				Assert.Equal(c, Play.Obj("Target_C").transform.position);
			}
		}
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		using (Play p = new Play())
		{
			// The Fire click made while paused must not count as a shot.
			p.Run("load Level_2", "wait 1.5", "key escape", "click Fire_Button");
			Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("GameMenu_UI"), Alpha("Panel") });
			Assert.False(Play.Obj("Sight_Button").active);
			Assert.Equal(0, Mission().shotFired);
			// The tilt applied while paused is taken as the new level on resume, so dir_Correct_x
			// must become 0.3.
			p.Run("tilt 0.3 0.1 0", "key escape");
			Assert.Equal(new[] { 0f, 1f }, new[] { Alpha("GameMenu_UI"), Alpha("Panel") });
			Assert.True(Play.Obj("Sight_Button").active);
			Assert.Equal(0.3f, Get<AccelerationLook>("Cam_CL").dir_Correct_x);
			Assert.False(Mission().pauseState);
		}
	}

	[Fact]
	public void ACompletedMissionIsSavedAndOpensTheNextPoint()
	{
		using (Play p = Menu())
		{
			// At Point_1 one shot that hits is enough to complete the mission with an S rating.
			p.Run("click Level_button_1/Point_1", "wait 11", "click Fire_Button", "wait 3");
			Assert.Equal("Mission Complete", Get<UILabel>("Label_MissionState_Detail").text);
			Assert.Equal("S", Get<UILabel>("Label_Rating_Detail").text);
			p.Run("key escape", "wait 2");
			// Plain DATA_Data rows 0, 9, 4, 7, 6 and 5 must read 1, 1, 100, 25, 25 and 1 in that
			// order. The finish flag for the point is stored encrypted, and the rating is stored
			// as "5".
			Assert.Equal(new[] { "1", "1", "100", "25", "25", "1" }, new[] { 0, 9, 4, 7, 6, 5 }.Select(r => Cell("DATA_Data", 2, r)));
			Assert.Equal("1", AESEncrypt.DecryptString(Cell("LEVEL_P_Finish", 2, 0)));
			Assert.Equal("5", Cell("Level_Rating", 2, 0));
			// The mission also raises tap_Points to 2, unlocks Point_2 and shows S on Point_1's
			// button.
			Assert.Equal(2, Get<TapJoyManager>("TapJoyManager").tap_Points);
			Assert.True(Get<SC_Main_Button_Level_Point>("Level_button_1/Point_2").point_Unlock);
			Assert.Equal("S", Get<UILabel>("Level_button_1/Point_1/Rating").text);
		}
	}

	[Fact]
	public void RunningOutOfAmmunitionFailsAndKeepsTheProgress()
	{
		using (Play p = new Play())
		{
			p.Run("load Level_2", "wait 1.5");
			// ShootAll fires every round over the targets, so the mission ends with no hits out of
			// 15 shots.
			ShootAll(p);
			p.Run("wait 10");
			Assert.Equal("Mission Failed", Get<UILabel>("Label_MissionState_Detail").text);
			Assert.Equal("0 / 15", Get<UILabel>("Label_HitTimes_Detail").text);
			p.Run("click Quit", "wait 1");
			// Leaving a failed mission still adds the 15 shots to DATA_Data row 0, while the
			// encrypted finish flag on row 1 stays "0".
			Assert.Equal("15", Cell("DATA_Data", 2, 0));
			Assert.Equal("0", AESEncrypt.DecryptString(Cell("LEVEL_P_Finish", 2, 1)));
		}
	}

	[Fact]
	public void PlayTimeIsSavedEveryTenSeconds()
	{
		using (Play p = new Play())
		{
			// Row 10 is still "0" at 9.5 s, reads between 10 and 10.1 at 10.5 s, and between 20
			// and 20.1 at 20.5 s, so the total is written at each ten-second mark.
			p.Run("load Level_2", "wait 9.5");
			Assert.Equal("0", Cell("DATA_Data", 2, 10));
			p.Run("wait 1");
			Assert.InRange(float.Parse(Cell("DATA_Data", 2, 10)), 10, 10.1f);
			p.Run("wait 10");
			Assert.InRange(float.Parse(Cell("DATA_Data", 2, 10)), 20, 20.1f);
		}
	}

	[Fact]
	public void TSlowsTimeAndGRestoresIt()
	{
		using (Play p = new Play())
		{
			// The t key slows time to 0.01, and the g key returns it to 1.
			p.Run("load Level_2", "wait 1", "key t");
			Assert.Equal(0.01f, Time.timeScale);
			p.Run("key g");
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void HitsScoreByRingAndDistanceAndGoldIsATenthPlusTheLuckyPoints()
	{
		using (Play p = new Play())
		{
			p.Run("load Level_2", "wait 1");
			GameScores scores = Get<GameScores>("GameManager");
			// Puts the collider in hitC, applies the hit at the given distance and returns how
			// much the score changed.
			Func<string, float, int> hit = (ring, dist) => { int before = Mission().scores; scores.hitC = Get<BoxCollider>(ring); scores.ApplyhitC(dist); return Mission().scores - before; };
			// The results are 28 points for the 8 ring at 250 m, 40 points for the centre at 100 m
			// and 0 points for the berm. The gold then adds up as 28/10 = 2 plus 40/10 = 4, giving
			// 6.
			Assert.Equal(28, hit("Target_A/Target_6/Target_8", 250));
			Assert.Equal(40, hit("Target_A/Target_6/Target_10/target_Niceshoot", 100));
			Assert.Equal(0, hit("Berm/Berm_Face", 1000));
			Assert.Equal(2 + 4, Mission().gold);
			scores.lucky_Gold_T = true;
			scores.lucky_Point = 7;
			// With the lucky flag set, this hit raises the gold from 6 to 13. That is the 7 lucky
			// points, with the hit's own tenth adding nothing.
			hit("Target_A/Target_6", 0);
			Assert.Equal(13, Mission().gold);
		}
	}

	[Fact]
	public void TheMissionEndRatesTheHitsAndRaisesTheLevelByTheExperienceSteps()
	{
		using (Play p = new Play())
		{
			p.Run("load Level_2", "wait 1");
			GameManage gm = Get<GameManage>("GameManager");
			// The experience needed for levels 1, 2 and 3 is 0, 200 and 800.
			Assert.Equal(new[] { 0f, 200f, 800f }, new[] { 1, 2, 3 }.Select(Mission().Exp_Total));
			// Each pair gives the hits out of 10 shots and the rating expected for them: 9 gives
			// 5, 8 gives 4, 6 gives 3, 4 gives 2 and 3 gives 1.
			foreach (var (hits, rating) in new[] { (9, 5), (8, 4), (6, 3), (4, 2), (3, 1) })
			{
				Mission m = Mission();
				(m.shotFired, m.hitTimes, m.scores, gm.exp_Current, gm.lv_Num) = (10, hits, 800, 0, 1);
				// GameOver runs as a coroutine, so the test waits 2.1 s before reading the rating
				// and the level.
				m.StartCoroutine(m.GameOver(false));
				p.Run("wait 2.1");
				Assert.Equal(rating, gm.rating_lv);
				// Starting from level 1 with 0 experience, the gain must carry the level past the
				// 200 and 800 steps to level 3 in every case.
				Assert.Equal(3, gm.lv_Num);
			}
			// A GameOver(false) call must leave missionComplete false.
			Assert.False(gm.missionComplete);
		}
	}

	[Fact]
	public void TheBulletFallsSlowsAndDriftsUnlessASuperBulletSaysOtherwise()
	{
		using (Play p = new Play())
		{
			p.Run("load Level_2", "wait 1");
			GameManage gm = Get<GameManage>("GameManager");
			// The flags set on the bullet before its first frame decide how it flies during the
			// 0.2 s that follows.
			Func<Action<Bullet_Ray_G>, Bullet_Ray_G> shot = set =>
			{
				Bullet_Ray_G b = ((GameObject)UnityEngine.Object.Instantiate(gm.main_Bullet, new Vector3(0, 3, 0), Quaternion.identity)).GetComponent<Bullet_Ray_G>();
				set(b);
				p.Run("wait 0.2");
				return b;
			};
			Bullet_Ray_G plain = shot(b => { });
			// A plain bullet falls, slows down and drifts to the side that the sign of windForce
			// times windDirection points to.
			Assert.True(plain.moveY < 0 && plain.moveZ < plain.speed);
			Assert.Equal(Math.Sign(gm.windForce * gm.windDirection), Math.Sign(plain.moveX));
			// The first super bullet keeps its full speed but still falls. The third flies level,
			// straight and at full speed.
			Bullet_Ray_G straight = shot(b => b.item_Superbullet_1_T = true);
			Assert.True(straight.moveY < 0 && straight.moveZ == straight.speed);
			Bullet_Ray_G flat = shot(b => b.item_Superbullet_3_T = true);
			Assert.True(flat.moveY == 0 && flat.moveX == 0 && flat.moveZ == flat.speed);
		}
	}
}
