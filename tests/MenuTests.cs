// The menu's screens, run as the player runs them from the boot scene, and the rules they rest on.
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Save tables are text assets under Resources/Data, addressed by column then row.
	/// </summary>
	static TextAsset T(string table) { return (TextAsset)Resources.Load("Data/" + table); }
	static string Cell(string table, int col, int row) { return UniDDatabaseCs.GetStringWhereColumnRowEquals(T(table), col, row); }
	/// <summary>
	/// Plain reads a cell through AES decryption; it is used for cells the game stores encrypted,
	/// while Cell gives the raw text of plain cells such as gold.
	/// </summary>
	static string Plain(string table, int col, int row) { return AESEncrypt.DecryptString(Cell(table, col, row)); }
	// What an earlier game left in the save tables.
	static void Saved(string table, int col, int row, string value) { UniDDatabaseCs.SetStringWhereColumnRowEquals(T(table), col, row, value); }
	/// <summary>
	/// Encrypting before saving matches how the game stores unlock and progress cells, so the menu
	/// reads them as if an earlier game wrote them.
	/// </summary>
	static void SavedCode(string table, int col, int row, string value) { Saved(table, col, row, AESEncrypt.EncryptString(value)); }
	static float Alpha(string path) { return Play.Get<UIPanelAlpha>(path).alpha; }
	static string Text(string path) { return Play.Get<UILabel>(path).text; }

	// Boots, taps the prompt and opens the level list.
	static Play Menu(Play p) { return p.Run("load Loading", "wait 0.5", "click Label_TouchStart", "wait 1", "click Button_Start", "wait 0.5"); }

	[Fact]
	public void Boot_FillsTheProgressBarAndLoadsTheMenu()
	{
		using (var p = new Play())
		{
			p.Run("load Loading", "wait 0.5");
			Assert.Contains("log: Loading... 0.3", p.Log.ToString());
			Assert.Equal(1.1f, Play.Get<UISlider>("Progress Bar").sliderValue, 3);
			Assert.NotNull(Play.Obj("MainSC_Manager"));
			Assert.Equal(0, Alpha("Loading_UI"));
		}
	}

	[Fact]
	public void Title_FadesTheLogoBlinksThePromptAndSlidesTheButtonsInOnce()
	{
		using (var p = new Play())
		{
			p.Run("load Loading", "wait 2");
			float logo = Play.Get<UITexture>("Main_LOGO").color.a;
			// At 2 s the logo is part way through its fade-in; by 7 s it is fully opaque.
			Assert.InRange(logo, 0.05f, 0.9f);
			p.Run("wait 5");
			Assert.Equal(1, Play.Get<UITexture>("Main_LOGO").color.a);
			float prompt = Play.Get<UILabel>("Label_TouchStart").color.a;
			p.Run("wait 0.5");
			// The prompt's alpha differs after half a second, which is how its blinking is
			// detected.
			Assert.NotEqual(prompt, Play.Get<UILabel>("Label_TouchStart").color.a);
			p.Run("click Label_TouchStart", "wait 1");
			Assert.Equal(0.75f, Play.Obj("Button_Start").transform.localPosition.x, 3);
			p.Run("click Label_TouchStart", "wait 1");
			// A second tap leaves the start button at 0.75, so the slide-in runs only once.
			Assert.Equal(0.75f, Play.Obj("Button_Start").transform.localPosition.x, 3);
		}
	}

	[Fact]
	public void Panels_ShowOneGroupAndGoBackToTheTitle()
	{
		using (var p = Menu(new Play()))
		{
			Assert.Equal(1, Alpha("Main_SC_02"), 3);
			p.Run("click Button_Group_3", "wait 0.2");
			Assert.Equal(1, Alpha("Group_3"));
			Assert.Equal(0, Alpha("Group_1"));
			// Opening group 3 shows only the first weapon's first pendant page; the other pages in
			// the group stay hidden.
			Assert.Equal(1, Alpha("Pendant_1_Weapon_1"));
			Assert.Equal(0, Alpha("Pendant_2_Weapon_2"));
			Assert.Equal(0, Alpha("Bullet_Weapon_5"));
			p.Run("click Button_Group_4", "wait 0.2");
			Assert.Equal(1, Alpha("Label_Item"));
			Assert.Equal(0, Alpha("Group_3"));
			p.Run("click Button_Back", "wait 0.5");
			Assert.Equal(0, Alpha("Main_SC_02"));
			Assert.True(Alpha("Main_SC_01") >= 1);
			// Escape from the level list closes it just as the back button does.
			p.Run("click Button_Start", "wait 0.5", "key escape", "wait 0.5");
			Assert.Equal(0, Alpha("Main_SC_02"));
			p.Run("click Button_Exit");
			// The exit button only sets the engine's quit request, which the test reads back.
			Assert.True(Engine.QuitRequested);
		}
	}

	[Fact]
	public void LevelList_OpensPointsByProgressAndShowsRatings()
	{
		using (var p = new Play())
		{
			SavedCode("LEVEL_P_Finish", 2, 0, "3");
			Saved("Level_Rating", 2, 0, "5");
			Menu(p).Run("click Level_2", "wait 0.2");
			// Level 2 is still locked with only 3 points of level 1 finished, so its point panel
			// does not open.
			Assert.Equal(0, Alpha("Level_button_2"));
			p.Run("click Level_1", "wait 0.2");
			Assert.Equal(1, Alpha("Level_button_1"));
			Assert.Equal("Level 1 3/11", Text("Level_1/Label"));
			// With 3 points finished, points 1 to 4 are open (the finished ones plus the next) and
			// point 5 stays locked.
			Assert.True(Play.Get<SC_Main_Button_Level_Point>("Level_button_1/Point_4").point_Unlock);
			Assert.False(Play.Get<SC_Main_Button_Level_Point>("Level_button_1/Point_5").point_Unlock);
			// A rating of 5 in column 2 shows as "S" on point 1; point 2 has no saved rating and
			// shows nothing.
			Assert.Equal("S", Text("Level_button_1/Point_1/Rating"));
			Assert.Equal("", Text("Level_button_1/Point_2/Rating"));
			p.Run("click Level_button_1/Point_5", "wait 0.2");
			// Clicking a locked point starts no game, so no notebook object appears.
			Assert.Null(Play.Obj("NoteBook"));
		}
	}

	[Fact]
	public void Record_ShowsTheSavedTotalsThenThePointsBalance()
	{
		using (var p = new Play())
		{
			// Pairs of row and value, all written into column 2 of DATA_Data: row 8 holds gold
			// 500, row 7 the score 1234, row 0 the 40 shots fired and row 9 the 30 hits.
			string[] data = { "0", "40", "9", "30", "4", "75", "5", "3", "6", "1000", "7", "1234", "8", "500", "10", "7200" };
			for (int i = 0; i < data.Length; i += 2) Saved("DATA_Data", 2, int.Parse(data[i]), data[i + 1]);
			p.Run("load Loading", "wait 0.5");
			Assert.Equal("500", Text("Label_Title_Gold_Detail"));
			Assert.Equal("1234", Text("Label_Title_Scores_Detail"));
			Assert.Equal("40", Text("Label_Title_ShotFired_Detail"));
			Assert.Equal("30", Text("Label_Title_HitTarget_Detail"));
			Assert.Equal("75%", Text("Label_Title_HitPercentage_Detail"));
			Assert.Equal("3", Text("Label_Title_Level_Detail"));
			// The 7200 saved in row 10 shows as "2h".
			Assert.Equal("2h", Text("Label_Title_PlayTime_Detail"));
			Assert.Equal("N", Text("Label_Title_Rating_Detail"));
			Assert.Equal(200f / 1200, Play.Get<UISlider>("Exp_Bar").sliderValue, 3);
			p.Run("wait 2.5");
			// The gold label still shows the saved gold at 2.5 s and switches to the points
			// balance, 0 here, by 2.8 s.
			Assert.Equal("500", Text("Label_Title_Gold_Detail"));
			p.Run("wait 0.3");
			Assert.Equal("0", Text("Label_Title_Gold_Detail"));
		}
	}

	[Fact]
	public void Equip_OneOwnedItemPerSlotIsWornAndSaved()
	{
		using (var p = new Play())
		{
			// Column 2 row 1 marks the second item of each table as owned, so it can be worn
			// without buying.
			SavedCode("WEAPONS_Unlock", 2, 1, "1");
			SavedCode("PENDANT_1_Unlock_Weapon_1", 2, 1, "1");
			SavedCode("Bullet_1_Unlock_Weapon_1", 2, 1, "1");
			Menu(p).Run("click Button_Group_3", "wait 0.2", "click Weapon_1_Pendant_1_Button_2", "click Weapon_1_Bullet_Button_2", "wait 0.1");
			// Wearing the second pendant moves the worn mark in column 3 from row 0 to row 1, and
			// DATA_Data row 12 records the worn pendant's number 2.
			Assert.Equal("0", Plain("PENDANT_1_Unlock_Weapon_1", 3, 0));
			Assert.Equal("1", Plain("PENDANT_1_Unlock_Weapon_1", 3, 1));
			Assert.Equal("2", Plain("DATA_Data", 2, 12));
			Assert.Equal("1", Plain("Bullet_1_Unlock_Weapon_1", 3, 1));
			// DATA_Data row 14 holds the worn bullet, as row 11 below holds the worn weapon.
			Assert.Equal("2", Plain("DATA_Data", 2, 14));
			Assert.Equal("EQUIP", Text("Weapon_1_Pendant_1_Button_2/Info_Label"));
			Assert.Equal("", Text("Weapon_1_Pendant_1_Button_1/Info_Label"));
			p.Run("click Weapon_1_Pendant_2_Button_1", "wait 0.1");
			Assert.Equal("0", Plain("PENDANT_2_Unlock_Weapon_1", 3, 0));
			// A second click on the same button sets the worn mark of row 0 back to "1".
			p.Run("click Weapon_1_Pendant_2_Button_1", "wait 0.1");
			Assert.Equal("1", Plain("PENDANT_2_Unlock_Weapon_1", 3, 0));
			p.Run("click Weapon_Button_2", "wait 0.1");
			Assert.Equal("0", Plain("WEAPONS_Unlock", 3, 0));
			Assert.Equal("1", Plain("WEAPONS_Unlock", 3, 1));
			Assert.Equal("2", Plain("DATA_Data", 2, 11));
			Assert.Equal("EQUIP", Text("Weapon_Button_2/Label"));
			Assert.Equal("", Text("Weapon_Button_1/Label"));
		}
	}

	[Fact]
	public void BuyWithPoints_RefusesShortOwnsAndSavesWhenPaid()
	{
		using (var p = Menu(new Play()))
		{
			p.Run("click Button_Group_3", "click Weapon_Button_2", "wait 0.1");
			Assert.Equal(1, Alpha("Buy_Panel_Weapon"));
			// Weapon 2 costs 1500 gold; pressing OK with no points shows a refusal and leaves it
			// locked.
			Assert.Equal("[FFFFFF]G[-]1500", Text("Buy_Panel_Weapon/Item_Price"));
			p.Run("click Buy_Panel_Weapon/Button_Equip_Buy_Ok", "wait 0.2");
			Assert.Equal("Not enough money~", Text("Inform_Panel/Item_Detail"));
			Assert.Equal("0", Plain("WEAPONS_Unlock", 2, 1));
			// With 5000 points awarded the purchase goes through: the weapon unlocks and 5000 −
			// 1500 = 3500 remain.
			p.Run("send TapJoyManager AwardTapPoints 5000", "click Weapon_Button_2", "click Buy_Panel_Weapon/Button_Equip_Buy_Ok", "wait 0.3");
			Assert.True(Play.Get<Equip_Weapon>("Weapon_Button_2").unlock);
			Assert.Equal("1", Plain("WEAPONS_Unlock", 2, 1));
			Assert.Equal(3500, Play.Get<TapJoyManager>("TapJoyManager").tap_Points);
			p.Run("click Weapon_1_Pendant_1_Button_2", "click Buy_Panel_Pendant/Button_Equip_Buy_Ok");
			// Answering the spend request with a failure leaves the pendant locked and the balance
			// at 3500, and the no-signal notice is shown.
			Play.Get<TapJoyManager>("TapJoyManager").TapPointsFailed("no-signal");
			p.Run("wait 0.2");
			Assert.Equal("No signal can not be received~", Text("Inform_Panel/Item_Detail"));
			Assert.Equal("0", Plain("PENDANT_1_Unlock_Weapon_1", 2, 1));
			Assert.Equal(3500, Play.Get<TapJoyManager>("TapJoyManager").tap_Points);
		}
	}

	[Fact]
	public void BuyWithGold_SpendsSavedGoldOrSaysNotEnough()
	{
		using (var p = new Play())
		{
			Saved("DATA_Data", 2, 8, "500");
			Menu(p).Run("click Button_Equip_Gold_Ok", "wait 0.1");
			// Buying with saved gold takes 300, from 500 to 200; the second purchase needs 300
			// more than the 200 left and changes nothing.
			Assert.Equal("200", Cell("DATA_Data", 2, 8));
			Assert.True(Play.Get<Equip_Pendant>("Weapon_1_Pendant_2_Button_2").unlock);
			Assert.Equal("1", Plain("PENDANT_2_Unlock_Weapon_1", 2, 1));
			p.Run("click Button_Equip_Gold_Ok", "wait 0.1");
			Assert.Contains("log: Not enough money!!!", p.Log.ToString());
			Assert.Equal("200", Cell("DATA_Data", 2, 8));
		}
	}

	[Fact]
	public void Backpack_FillsTheFirstFreeSlotCountsRepeatsAndTakesOff()
	{
		using (var p = Menu(new Play()))
		{
			p.Run("send TapJoyManager AwardTapPoints 1000", "click Button_Group_4");
			p.Run("click Item_1", "click Buy_Panel_Pendant/Button_Equip_Buy_Ok", "wait 0.3");
			Assert.Equal("Item_1", Plain("ITEM_BackPack_Data", 0, 0));
			Assert.Equal("1", Cell("ITEM_BackPack_Data", 1, 0));
			// The first purchase writes the item's name and a count of 1 into row 0, with column 1
			// holding an unencrypted "1".
			Assert.Equal("1", Plain("ITEM_BackPack_Data", 2, 0));
			Assert.Equal(0, Play.Get<BackPack>("Backpack_Item_1").item_Index);
			p.Run("click Item_1", "click Buy_Panel_Pendant/Button_Equip_Buy_Ok", "wait 0.3");
			Assert.Equal("2", Plain("ITEM_BackPack_Data", 2, 0));
			// A repeat purchase raises the count in row 0 to 2 rather than using row 1, and the
			// two buys cost 1000 − 600 = 400 points, 200 each.
			Assert.Equal("0", Cell("ITEM_BackPack_Data", 1, 1));
			Assert.Equal(600, Play.Get<TapJoyManager>("TapJoyManager").tap_Points);
			// The slot is named after its item; worn, taking it off clears the row's worn mark.
			BackPack slot = Play.Get<BackPack>("Backpack_Item_1");
			Assert.Equal("Item_1", slot.item_Index_Name);
			Assert.Equal(2, slot.item_Index_Num);
			// Column 4 marks the row as worn, and the slot's flag is set to match before it is
			// clicked to take the item off.
			Saved("ITEM_BackPack_Data", 4, 0, "1");
			slot.item_Equip_T = true;
			p.Run("click Backpack_Item_1");
			Assert.Equal("0", Cell("ITEM_BackPack_Data", 4, 0));
			Assert.False(slot.item_Equip_T);
			// Once its row is empty again, the item bought anew takes a row of its own.
			for (int col = 0; col < 3; col++) Saved("ITEM_BackPack_Data", col, 0, Cell("ITEM_BackPack_Data", col, 11));
			p.Run("click Item_1", "click Buy_Panel_Pendant/Button_Equip_Buy_Ok", "wait 0.3");
			Assert.Equal("Item_1", Plain("ITEM_BackPack_Data", 0, 0));
			Assert.Equal("1", Plain("ITEM_BackPack_Data", 2, 0));
		}
	}

	[Fact]
	public void Exchange_GoesToBillingWhichAnswersUnpaid()
	{
		using (var p = new Play())
		{
			Saved("DATA_Data", 2, 8, "500");
			Menu(p).Run("click Button_Group_2", "click Exchange_1", "wait 0.2");
			// The exchange goes to billing, which answers unpaid, so the saved gold of 500 stays
			// as it was.
			Assert.Contains("log: Purchase unpaid: gold_pack_1", p.Log.ToString());
			Assert.Equal("Exchange_1", Play.Get<IAB_Item_Receiver>("IABAndroidManager").item_Name);
			Assert.Equal("500", Cell("DATA_Data", 2, 8));
		}
	}

	[Fact]
	public void Options_SetQualityAndVolumeAndShowTheReadMe()
	{
		using (var p = Menu(new Play()))
		{
			p.Run("click Button_Group_5", "click Quality_1");
			Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
			// The chosen quality level is saved as "1" in DATA_Data row 17, and the other quality
			// buttons are switched off.
			Assert.Equal("1", Cell("DATA_Data", 2, 17));
			Assert.False(Play.Get<Quality_Select>("Quality_3").activation_T);
			p.Run("send Volume_Box Action 0");
			Assert.Equal("0", Cell("DATA_Data", 2, 18));
			AudioListener.volume = 1;
			p.Run("load Main_SC", "wait 0.1");
			// Loading the menu scene applies the volume 0 saved in row 18 over the 1 set just
			// before.
			Assert.Equal(0, AudioListener.volume);
			Assert.Equal(0, Alpha("ReadMe_Panel"));
			p.Run("click Button_ReadMe");
			Assert.Equal(1, Alpha("ReadMe_Panel"));
		}
	}

	[Fact]
	public void UnlockOrder_TheNextLevelOpensWhenEveryPointIsFinished()
	{
		using (var p = new Play())
		{
			SavedCode("LEVEL_P_Finish", 2, 0, "11");
			Menu(p).Run("click Level_2", "wait 0.2");
			// 11 finished points on level 1 open level 2, and only its first point.
			Assert.True(Play.Get<SC_Main_Button_Level>("Level_2").level_Unlock_T);
			Assert.Equal(1, Alpha("Level_button_2"));
			Assert.True(Play.Get<SC_Main_Button_Level_Point>("Level_button_2/Point_1").point_Unlock);
			Assert.False(Play.Get<SC_Main_Button_Level_Point>("Level_button_2/Point_2").point_Unlock);
		}
	}

	[Fact]
	public void RatingLetter_IsTheAverageOfTheFinishedPoints()
	{
		using (var p = new Play())
		{
			SavedCode("LEVEL_P_Finish", 2, 0, "3");
			Saved("Level_Rating", 2, 0, "5");
			Saved("Level_Rating", 3, 0, "4");
			Saved("Level_Rating", 4, 0, "1");
			Menu(p);
			// Three finished points rated 5, 4 and 1 average 10 / 3, about 3.3, shown as "B".
			Assert.Equal("B", Play.Get<DisplayData>("Group_2").rating);
		}
		// Past the first two levels' 22 points the third level's ratings are read, 11 a level.
		using (var p = new Play())
		{
			for (int row = 0; row < 3; row++)
			{
				// Rows 0 and 1 record 11 finished points each and row 2 records 2, 24 in all;
				// columns 2 to 12 of rows 0 and 1 and columns 2 to 3 of row 2 get rating 5, so the
				// average of 5 gives "S".
				SavedCode("LEVEL_P_Finish", 2, row, row < 2 ? "11" : "2");
				for (int col = 2; col < (row < 2 ? 13 : 4); col++) Saved("Level_Rating", col, row, "5");
			}
			Menu(p);
			Assert.Equal("S", Play.Get<DisplayData>("Group_2").rating);
		}
	}

	[Fact]
	public void PriceCheck_AnEqualBalanceBuysAndTheShortNoticeFollowsTheLanguage()
	{
		using (var p = new Play())
		{
			// DATA_Data row 16 selects the language; with "0" the short-balance notice comes out
			// in Chinese.
			Saved("DATA_Data", 2, 16, "0");
			Menu(p).Run("send TapJoyManager AwardTapPoints 300", "click Button_Group_3");
			p.Run("click Weapon_1_Pendant_1_Button_2", "click Buy_Panel_Pendant/Button_Equip_Buy_Ok", "wait 0.3");
			Assert.Equal("1", Plain("PENDANT_1_Unlock_Weapon_1", 2, 1));
			// A balance exactly equal to the 300 price is enough, leaving 0 points; the next
			// pendant then cannot be paid for.
			Assert.Equal(0, Play.Get<TapJoyManager>("TapJoyManager").tap_Points);
			p.Run("click Weapon_1_Pendant_1_Button_3", "click Buy_Panel_Pendant/Button_Equip_Buy_Ok", "wait 0.2");
			Assert.Equal("没有足够金币~", Text("Inform_Panel/Item_Detail"));
		}
	}
}
