// The lucky round run from the player: bets, the wheel, payouts, next round, check out, restart and quit.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LuckyRoundTests
{
	// The lucky round loaded and waited until the start panel has faded and the odds panel is open.
	static Play Started()
	{
		// At 8.5 s the start panel has finished fading and the odds panel reads alpha 1, as the
		// first test checks step by step.
		return new Play().Run("load LuckyRound", "wait 8.5");
	}

	// The wheel's own prefab of `slot` put where the view aims (just before the ring's top slot),
	// a shot from the fire button, and the slot taken away again.
	static void Shoot(Play p, string slot)
	{
		Round_Dice dice = Play.Get<Round_Dice>("Round_Disc");
		// First throws if no prefab carries the slot's name, so a misspelt slot fails here rather
		// than at a later assertion.
		GameObject s = (GameObject)UnityEngine.Object.Instantiate(dice.round_R_Prefabs.First(x => x.name == slot));
		// Unity names an instantiated copy with a "(Clone)" suffix; the plain name lets the hit
		// slot's name be matched against the prefab names.
		s.name = slot;
		// The parent is set before the local position, because setting parent keeps the world pose
		// and would otherwise rewrite the local value chosen next.
		s.transform.parent = dice.transform;
		s.transform.localPosition = new Vector3(0, 10, -1);
		p.Run("press Fire_Button", "wait 0.5");
		// Removing the slot after the shot keeps it from being hit in a later round of the same
		// test.
		UnityEngine.Object.Destroy(s);
	}

	static LuckyRound_GameScores Scores { get { return Play.Get<LuckyRound_GameScores>("GameManager"); } }
	static LuckyRound_Mission Mission { get { return Play.Get<LuckyRound_Mission>("GameMission"); } }
	static float Alpha(string path) { return Play.Get<UIPanelAlpha>(path).alpha; }
	static string Text(string path) { return Play.Get<UILabel>(path).text; }
	/// <summary>
	/// Collects the text of every label under Scores_UI, so it holds the payout popups currently
	/// shown.
	/// </summary>
	static string[] Popups() { return Play.Obj("Scores_UI").GetComponentsInChildren(typeof(UILabel)).Select(l => ((UILabel)l).text).ToArray(); }

	[Fact]
	public void ABetSpinsTheWheelAndAShotStopsItAndPaysTheSlotTimesTheOdds()
	{
		using (var p = new Play())
		{
			p.Run("load LuckyRound", "wait 1");
			Assert.InRange(Alpha("Start_Panel"), 0.8f, 0.9f);
			Assert.Equal(0, Alpha("Select_Obbs_Panel"));
			p.Run("wait 7.5");
			Assert.Equal(1, Alpha("Select_Obbs_Panel"));
			Assert.Equal("Gold Pool : 100", Text("Label_Scores"));

			p.Run("click Select_Bullet_2");
			// Spend is 200 per step of odds: bullet 2 costs 400, and the later check-out test
			// expects 200 + 600 = 800 for odds 1 and 3.
			Assert.Equal(400, Mission.spend);
			Assert.Equal(2, Mission.obbs);
			Assert.Equal(0, Alpha("Select_Obbs_Panel"));
			p.Run("wait 2.2");
			Round_Dice dice = Play.Get<Round_Dice>("Round_Disc");
			Assert.Equal(1, Mission.round);
			Assert.True(dice.round_Go_T);
			Assert.InRange(float.Parse(Text("Label_Timer_UI_Detail")), dice.round_Go_Timer, dice.round_Go_Timer + 0.05f); // shown before this frame's step
			Assert.All(dice.round_RPs, rp => Assert.Equal(2, rp.GetComponentsInChildren(typeof(Transform)).Length)); // the new slot only

			p.Run("press Fire_Button", "release Fire_Button", "wait 0.5");
			// Exactly one "Fire!!!" line means a press and release fires one shot, not one per
			// frame held.
			Assert.Single(p.Log.ToString().Split('\n'), l => l == "log: Fire!!!");
			string slot = Scores.hitC.name;
			// Substring(6) strips "Round_", so Round_50 at odds 2 pays 50 × 2 = 100; Round_2X pays
			// 200 (the pool of 100 times 2), and Round_1X and Round_N pay nothing.
			int pay = slot == "Round_2X" ? 200 : slot == "Round_1X" || slot == "Round_N" ? 0 : int.Parse(slot.Substring(6)) * 2;
			Assert.Contains(slot, dice.round_R_Prefabs.Select(x => x.name));
			Assert.False(dice.round_Go_T);
			Assert.Equal(1, Mission.shotFired);
			Assert.Equal(1, Mission.hitTimes);
			// Round_N empties the pool to 0 instead of adding to it; any other slot leaves 100 +
			// pay.
			Assert.Equal(slot == "Round_N" ? 0 : 100 + pay, Scores.gold);
			// A popup with the amount appears only for a positive payout.
			Assert.Equal(pay > 0, Popups().Contains(pay.ToString()));
			p.Run("wait 1");
			Assert.Equal("Gold Pool : " + Scores.gold, Text("Label_Scores"));
		}
	}

	[Fact]
	public void AWinOffersNextRoundOrCheckOutToTheTotalsAndRestartBeginsANewGame()
	{
		using (var p = Started())
		{
			p.Run("click Select_Bullet_1", "wait 2.2");
			Shoot(p, "Round_100");
			// The next-round and check-out buttons stay hidden right after the win and reach full
			// alpha 2 s later.
			Assert.Equal(0, Alpha("NextRound_Button"));
			p.Run("wait 2");
			Assert.Equal(1, Alpha("NextRound_Button"));
			Assert.Equal(1, Alpha("CheakOut_Button"));

			p.Run("click NextRound_Button");
			Assert.Equal(1, Alpha("Select_Obbs_Panel"));
			Assert.Equal(0, Alpha("NextRound_Button"));
			p.Run("click Select_Bullet_3", "wait 2.2");
			Shoot(p, "Round_50");
			p.Run("wait 2", "click CheakOut_Button", "wait 3");
			Assert.Equal(1, Alpha("GameOver_UI"));
			Assert.Equal(1, Alpha("View_Panel"));
			Assert.Equal(0, Play.Obj("Menu_Panel").transform.localPosition.y, 3);
			// Two rounds were played, at odds 1 and 3, so total spend is 200 + 600 = 800.
			Assert.Equal("2", Text("Label_TotalRound_Detail"));
			Assert.Equal("800", Text("Label_TotalSpend_Detail"));
			Assert.Equal("450", Text("Label_TotalGold_Detail")); // 100 x 1 + 50 x 3 + the round-2 bonus 200

			p.Run("click Restart_Button", "wait 1");
			Assert.Equal(0, Alpha("GameOver_UI"));
			// Restart moves the menu panel back from 0 to its hidden height of 1.75 and clears the
			// mission counters below.
			Assert.Equal(1.75f, Play.Obj("Menu_Panel").transform.localPosition.y, 3);
			Assert.Equal(1, Alpha("Select_Obbs_Panel"));
			Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { Mission.gold, Mission.round, Mission.spend, Mission.obbs });
			Assert.Equal("Gold Pool : 100", Text("Label_Scores"));

			// Nobody shoots: the countdown runs out and ends the game.
			p.Run("click Select_Bullet_1", "wait 12.4");
			// The game-over flag is set when the countdown ends, but the totals panel fades in
			// only about 2 s later.
			Assert.True(Mission.gameOver);
			Assert.Equal(0, Alpha("GameOver_UI"));
			p.Run("wait 2");
			Assert.Equal(1, Alpha("GameOver_UI"));
			Assert.Equal("1", Text("Label_TotalRound_Detail"));
		}
	}

	[Fact]
	public void GKeySpinsEscapePausesAndQuitSavesAwardsTheGameGoldAndReturnsToTheMenu()
	{
		using (var p = new Play())
		{
			UniDDatabaseCs.SetFloatWhereColumnRowEquals(SceneKit.Table("DATA_Data"), 2, 8, 5000); // saved gold, not the game's
			p.Run("load LuckyRound", "wait 8.5", "key g", "wait 2.2");
			Assert.Equal(1, Mission.round);
			Assert.True(Play.Get<Round_Dice>("Round_Disc").round_Go_T);

			p.Run("key escape");
			Assert.Equal(1, Alpha("GameMenu_UI"));
			Assert.True(Mission.pauseState);
			// While paused the sight button is deactivated and comes back on resume.
			Assert.False(Play.Obj("Sight_Button").active);
			p.Run("key escape");
			Assert.Equal(0, Alpha("GameMenu_UI"));
			Assert.False(Mission.pauseState);
			Assert.True(Play.Obj("Sight_Button").active);
			Assert.True(Play.Get<AccelerationLook>("Cam_CL").enabled);

			Shoot(p, "Round_200"); // no odds chosen: pays nothing
			Assert.Equal(100, Scores.gold);
			p.Run("wait 2", "click NextRound_Button", "click Select_Bullet_2", "wait 2.2");
			Shoot(p, "Round_200");
			p.Run("wait 2", "click CheakOut_Button", "wait 2.5");
			Assert.Equal("600", Text("Label_TotalGold_Detail")); // 200 x 2 + the round-2 bonus 200
			p.Run("click Quit", "wait 1");
			Assert.Contains("log: hitpercentage = ", p.Log.ToString());
			// The points awarded on quit equal the game's total of 600, not the 5000 written to
			// the save table.
			Assert.Equal(600, Play.Get<TapJoyManager>("TapJoyManager").tap_Points);
			Assert.True(Play.Get<GameNotes>("NoteBook").quit_Game_T);
			// Quitting loads the menu scene: its manager exists and the wheel object is gone.
			Assert.NotNull(Play.Obj("MainSC_Manager"));
			Assert.Null(Play.Obj("Round_Disc"));
		}
	}

	[Fact]
	public void Round2XMultipliesThePoolByTheOddsAnd1XPaysNothingButTheGameGoesOn()
	{
		using (var p = Started())
		{
			p.Run("click Select_Bullet_2", "wait 2.2");
			Shoot(p, "Round_2X");
			// At odds 2 Round_2X adds 100 × 2 = 200, taking the pool of 100 to 300; Mission.gold
			// holds just the 200 won.
			Assert.Equal(300, Scores.gold);
			Assert.Equal(200, Mission.gold);
			Assert.Contains("200", Popups());

			p.Run("wait 2", "click NextRound_Button", "click Select_Bullet_1", "wait 2.2");
			Shoot(p, "Round_1X");
			Assert.Equal(300, Scores.gold);
			Assert.Empty(Popups());
			p.Run("wait 2");
			Assert.Equal(300, Scores.gold); // no win, no round bonus
			Assert.Equal(1, Alpha("NextRound_Button"));
			Assert.False(Mission.gameOver);
		}
	}

	[Fact]
	public void ASmallWinCountsTheShownPoolUpAtAFasterFrameRate()
	{
		using (var p = Started())
		{
			p.Run("click Select_Bullet_1", "wait 2.2");
			Time.timeScale = 0.5f; // frames of 1/60 s
			Shoot(p, "Round_10");
			p.Run("wait 2");
			// Round_10 at odds 1 takes the shown pool from 100 to 110, and the count-up finishes
			// within the 2 s even with the shorter frames.
			Assert.Equal("Gold Pool : 110", Text("Label_Scores"));
		}
	}

	[Fact]
	public void APartOfTheWheelBehindItsHitFrontIsNotHitAgain()
	{
		using (var p = Started())
		{
			p.Run("click Select_Bullet_1", "wait 2.2");
			GameObject disc = Play.Obj("Round_Disc");
			// A thin 20 × 20 box on layer 10 is added to the disc at the placed slot's x and y but
			// further along −z, so the shot's path meets both the box and the slot.
			disc.layer = 10;
			BoxCollider front = disc.AddComponent<BoxCollider>();
			front.center = new Vector3(0, 10, -60);
			front.size = new Vector3(20, 20, 1);
			disc.AddComponent<armorPoint>().ve = 1;
			Shoot(p, "Round_100");
			// Only one hit is counted although the shot's path meets both the added box and the
			// slot.
			Assert.Equal(1, Mission.hitTimes);
		}
	}

	[Fact]
	public void RoundNEndsTheGameAndEmptiesThePool()
	{
		using (var p = Started())
		{
			p.Run("click Select_Bullet_3", "wait 2.2");
			Shoot(p, "Round_500");
			// Round_500 at odds 3 adds 500 × 3 = 1500 to the pool of 100.
			Assert.Equal(1600, Scores.gold);
			p.Run("wait 2", "click NextRound_Button", "click Select_Bullet_1", "wait 2.2");
			Shoot(p, "Round_N");
			Assert.Equal(0, Scores.gold);
			Assert.Equal(0, Mission.gold);
			Assert.True(Mission.gameOver);
			Assert.Empty(Popups());
			p.Run("wait 2");
			Assert.Equal(1, Alpha("GameOver_UI"));
			Assert.Equal("0", Text("Label_TotalGold_Detail"));
			// After Round_N the game is over, so no next round is offered even after the 2 s wait.
			Assert.Equal(0, Alpha("NextRound_Button"));
		}
	}

	[Fact]
	public void FromRound2AWinBringsTheRoundBonusOfRoundTimes200ASecondLater()
	{
		using (var p = Started())
		{
			p.Run("click Select_Bullet_1", "wait 2.2");
			Shoot(p, "Round_10");
			// In round 1 there is no bonus, though the label shows 200 as the bonus a win in the
			// next round brings.
			Assert.Equal(0, Mission.add_Gold);
			p.Run("wait 2");
			Assert.Equal("200", Text("Label_Round_AddGold_UI_Detail"));

			p.Run("click NextRound_Button", "click Select_Bullet_1", "wait 2.2");
			Assert.Equal(2, Mission.round);
			Assert.Equal(200, Mission.add_Gold);
			Shoot(p, "Round_50");
			// The pool carried over from round 1 is 100 + 10 = 110, and Round_50 at odds 1 adds 50
			// to give 160 before any bonus.
			Assert.Equal(160, Scores.gold);
			p.Run("wait 0.8");
			// 0.8 s later the 200 bonus lands: 160 + 200 = 360, and the round's winnings are 10 +
			// 50 + 200 = 260.
			Assert.Equal(360, Scores.gold);
			Assert.Equal(260, Mission.gold);
			Assert.Equal(new[] { "50", "200" }, Popups());
		}
	}
}
