// The test screens run from the player (TestInputText, TestIMEI, Distance_Test), and the small
// helpers inside the menu and mission scenes.
using System.Linq;
using UnityEngine;
using Xunit;

public class TestScreenTests
{
	[Fact]
	public void TestInputTextShowsTheCodeOfTheTypedTextAndTakesACodeFromOutside()
	{
		using (var p = new Play())
		{
			// Typing into field 1 and committing must store the encrypted form of "Gold 1500" as
			// returnString and log it as the codeID.
			p.Run("load TestInputText", "type 1 Gold 1500", "gui commit");
			string code = Play.Get<TestInputText>("TestInputText").returnString;
			Assert.Equal(AESEncrypt.EncryptString("Gold 1500"), code);
			Assert.Equal("Gold 1500", AESEncrypt.DecryptString(code));
			Assert.Contains("log: codeID = " + code, p.Log.ToString());

			// A LoadEncryptingCode message sets returnString directly to its argument, with no
			// encryption.
			p.Run("send TestInputText LoadEncryptingCode abc123");
			Assert.Equal("abc123", Play.Get<TestInputText>("TestInputText").returnString);
		}
	}

	[Fact]
	public void TestIMEIAsksTheDeviceAndShowsItsAnswer()
	{
		using (var p = new Play())
		{
			// Committing logs the device call. imei_ID stays null until a GetIMEI message delivers
			// the answer.
			p.Run("load TestIMEI", "gui commit");
			Assert.Contains("AdMobTestActivity.Get_IMEI()", p.Log.ToString());
			Assert.Null(Play.Get<TestIMEI>("TestIMEI").imei_ID);

			p.Run("send TestIMEI GetIMEI 356938035643809");
			Assert.Equal("356938035643809", Play.Get<TestIMEI>("TestIMEI").imei_ID);
		}
	}

	[Fact]
	public void DistanceTestLogsTheDistanceEachFrameAndNothingWhileObjectBIsUnset()
	{
		using (var p = new Play())
		{
			// Counts only the distance lines in the log.
			int Lines() { return p.Log.ToString().Split('\n').Count(l => l.StartsWith("log: Distance to object_B: ")); }
			p.Run("load Distance_Test", "wait 0.1");
			Assert.Contains("log: Distance to object_B: 5", p.Log.ToString());
			// object_B stands 5 units away, and 0.1 s of play must log exactly three distance
			// lines.
			Assert.Equal(3, Lines());

			// With object_B cleared, the count must stay at 3, so no lines are logged.
			Play.Get<Distance_Test>("Distance_Test").object_B = null;
			p.Run("wait 0.1");
			Assert.Equal(3, Lines());
		}
	}

	[Fact]
	public void TheScorePopupAndTheHitMarkGoAfterTheirTime()
	{
		using (var p = new Play())
		{
			// After the shot, the score popup is gone between 0.6 and 1.6 s. The hit mark stays
			// until sometime between 1.6 and 10.7 s.
			p.Run("load Level_1", "wait 11", "click Fire_Button", "wait 0.6");
			Assert.NotNull(Play.Obj("Scores_UI/Label_Scores(Clone)"));
			Assert.NotNull(Play.Obj("HitPoint(Clone)"));
			p.Run("wait 1");
			Assert.Null(Play.Obj("Scores_UI/Label_Scores(Clone)"));
			Assert.NotNull(Play.Obj("HitPoint(Clone)"));
			p.Run("wait 9.1");
			Assert.Null(Play.Obj("HitPoint(Clone)"));
		}
	}

	[Fact]
	public void TheLaserDotFacesTheCamera()
	{
		using (var p = new Play())
		{
			// Marks only row 2 of the equipped column, so the laser attachment is worn, as Wear(3)
			// does.
			for (int row = 0; row < 5; row++)
				UniDDatabaseCs.SetStringWhereColumnRowEquals(SceneKit.Table("PENDANT_2_Unlock_Weapon_1"), 3, row, AESEncrypt.EncryptString(row == 2 ? "1" : "0"));
			p.Run("load Level_2", "wait 1.5", "click Sight_Button", "wait 1", "press Laser_UI/Dist_Button", "wait 0.1");
			Transform dot = Play.Obj("Laser_Point").transform;
			Vector3 toCam = (Play.Obj("Cam").transform.position - dot.position).normalized;
			// The dot's forward vector must lie within 0.001 of the unit direction from the dot to
			// the camera.
			Assert.True(Vector3.Distance(toCam, dot.forward) < 0.001f);
		}
	}

	[Fact]
	public void TheMenuViewsTakeTheirCornersCameraAndDragArea()
	{
		using (var p = new Play())
		{
			p.Run("load Loading", "wait 0.5", "click Label_TouchStart", "wait 1", "click Button_Start", "wait 0.5", "click Button_Group_3", "wait 0.2");
			// Each of the three equip views must use its own corner markers as its viewport
			// bounds, and its drag area must drive that same view's camera.
			foreach (string view in new[] { "UI_View_Equip_V_Weapon", "UI_View_Equip_H_Pendant_1", "UI_View_Equip_H_Bullet_1" })
			{
				UIViewport port = Play.Get<UIViewport>(view + "/View_Camera");
				Assert.Same(Play.Obj(view + "/View_TopLeft").transform, port.topLeft);
				Assert.Same(Play.Obj(view + "/View_BottomRight").transform, port.bottomRight);
				Assert.NotNull(port.sourceCamera);
				Assert.Same(Play.Get<UIDraggableCamera>(view + "/View_Camera"), Play.Get<UIDragCamera>(view + "/Drag_Area").draggableCamera);
			}
		}
	}

	[Fact]
	public void TheStatisticsViewHooksIntoTheGameOverScreen()
	{
		using (var p = new Play())
		{
			p.Run("load Level_1", "wait 0.1");
			// In Level_1 the statistics view uses the GameOver_UI corners and the UI camera, and
			// its highlight strip is the part that drags it.
			UIViewport port = Play.Get<UIViewport>("View_Camera");
			string over = "UI_2D/Camera/Anchor/GameOver_UI/";
			Assert.Same(Play.Get<Camera>("UI_2D/Camera"), port.sourceCamera);
			Assert.Same(Play.Obj(over + "View_TopLeft").transform, port.topLeft);
			Assert.Same(Play.Obj(over + "View_BottomRight").transform, port.bottomRight);
			Assert.Same(Play.Get<UIDraggableCamera>("View_Camera"), Play.Get<UIDragCamera>(over + "MissionState_UI/Statistics_Panel/SlicedSprite (Highlight)").draggableCamera);
		}
	}
}
