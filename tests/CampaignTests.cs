/*
 * Tests the campaign's level, sub-level, briefing and loading screens by clicking through an
 * offline session and reading label text. AtLevels sets up the shared starting point: a registered
 * save, edited so that a chosen number of main level 1's missions are unlocked with three medals
 * each, then opened on the India level screen. Most tests use it, and the caller owns and disposes
 * the returned session. The last test skips the UI and checks the unlock rule on MainLevelData
 * directly.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public class CampaignTests {
	// A returning player (first run with the server stand-in) whose first n missions of main level 1 are
	// unlocked with three medals each, on the India level screen of an offline run, the day's reward (2 coins) taken.
	static Session AtLevels(int n) {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder))
			Session.Run(folder, server.Url, "wait 1");
		CurrentData saved = Session.Saved(folder);
		for (int i = 0; i < n; i++) {
			saved.IndiaDataObj.GetData(0, i).LeveUnlockStatus = true;
			saved.IndiaDataObj.GetData(0, i).NoOfMedalsEarned = 3;
		}
		// Writes the edited record back under CurrentData.TAG, where the next session reads it.
		PPSerialization.GetInstance().Save(CurrentData.TAG, saved);
		Session game = new Session(folder, null);
		// Waits out boot, picks India, taps past its menu, opens campaign and collects the daily
		// reward, in that order.
		game.Do("wait 8", "click Country_indiaBtn", "wait 1", "key Mouse0", "wait 1", "click IndMenu_campaignButton", "wait 1", "click Daily_getBtn", "wait 1");
		return game;
	}

	[Fact]
	public void LevelScreenShowsMoneyAndMedalsUnlocksByMedalsAndOpensSubLevelsAndStore() {
		using (Session game = AtLevels(8)) {
			string shown = game.Do("show");
			// Eight missions at three medals give 24 of the level's 210.
			Assert.Contains("label Level_coinLable: 5\n", shown);
			Assert.Contains("label Level_dollarLable: 500\n", shown);
			Assert.Contains("label Level_achivedBatchLable: 24/210\n", shown);
			// 24 medals on level 1 unlock level 2 (22); level 3 needs 45 on level 2 and says so.
			Assert.Contains("label Level_levelTwoButton_playLable: PLAY", shown);
			Assert.DoesNotContain("Level_levelThreeButton_playLable", shown);
			Assert.Contains("label Level_unlockText:  Medals to unlock the next level: 45\n", shown);
			// Level 3 is locked, so its click must leave the level screen showing.
			shown = game.Do("click Level_levelThreeButton", "show");
			Assert.Contains("screen IndiaLevelScreen", shown);
			Assert.DoesNotContain("screen SubLevel3", shown);
			Assert.Contains("screen StoreScreen", game.Do("click Level_storeBtn", "show"));
			Assert.Contains("screen IndiaLevelScreen", game.Do("key Escape", "wait 1", "show"));
			// The bank button opens the coin packs, whose first label reads 10 Coins.
			Assert.Contains("label nameLable: 10 Coins", game.Do("click Level_bankBtn", "show"));
			game.Do("key Escape", "wait 1");
			Assert.Contains("screen SubLevel2", game.Do("click Level_levelTwoButton", "show"));
		}
	}

	[Fact]
	public void SubLevelScreenShowsItsLabelsAndEachUnlockedMissionButtonBriefsItsMission() {
		// Two unlocked missions give 6 of sub-level 1's 27 medals; mission 3 stays locked, so
		// clicking it keeps SubLevel1 shown.
		using (Session game = AtLevels(2)) {
			string shown = game.Do("click Level_levelOneButton", "show");
			Assert.Contains("label SubLevel1_coinLable: 5\n", shown);
			Assert.Contains("label SubLevel1_dollarLable: 500\n", shown);
			Assert.Contains("label SubLevel1_achivedBatchLable: 6/27\n", shown);
			Assert.Contains("screen SubLevel1", game.Do("click SubLevel1_mission3", "show"));
			// Mission 2 is the cannon mission on the town map.
			shown = game.Do("click SubLevel1_mission2", "show");
			Assert.Contains("screen ObjectiveScreen", shown);
			Assert.Contains("label Objective_objective2: Destroy the cannon", shown);
		}
	}

	[Fact]
	public void BriefingShowsObjectivesAndTargetBackReturnsAndStartLoadsTheMissionsMap() {
		using (Session game = AtLevels(6)) {
			// Mission 6: the timed tank mission.
			string shown = game.Do("click Level_levelOneButton", "click SubLevel1_mission6", "show");
			Assert.Contains("label Objective_objective1: Win the battle\n", shown);
			Assert.Contains("label Objective_objective2: Target time 3:00\n", shown);
			Assert.Contains("label Objective_objective3: Keep your health\n", shown);
			// Back from a briefing returns to the level screen, not to the sub-level screen.
			Assert.Contains("screen IndiaLevelScreen", game.Do("click Objective_backBtn", "show"));
			// Mission 2 on the town map, map type 2.
			shown = game.Do("click Level_levelOneButton", "click SubLevel1_mission2", "click Objective_startBtn");
			Assert.Contains("scene LoadingScene", shown);
			// Start goes through LoadingScene, and the map scene follows within four seconds.
			Assert.Contains("scene TownMap", game.Do("wait 4"));
		}
	}

	[Fact]
	public void LoadingAnimatesItsLabelAndLoadsTheNamedMapAfterItsWaits() {
		// With no edits, only mission 1 is open.
		using (Session game = AtLevels(0)) {
			game.Do("click Level_levelOneButton", "click SubLevel1_mission1", "click Objective_startBtn");
			Assert.Contains("label LoadingLabel: Loading..\n", game.Do("wait 1.6", "show"));
			// The map scene is still absent 2.6 s after start and present at 3.6 s.
			Assert.DoesNotContain("scene BridgeMap", game.Do("wait 1"));
			Assert.Contains("scene BridgeMap", game.Do("wait 1"));
		}
	}

	// Main level n unlocks when level n-1 holds its threshold of medals (22, 45, 28, 45), counted only on
	// unlocked sub-levels.
	[Fact]
	public void MainLevelUnlocksAtThePreviousLevelsMedalThreshold() {
		SaveTests.FreshSave();
		Data data = CurrentData.GetInstance().CurrentDataObj;
		// Index 0 is never read, so thresholds[n] belongs to level n.
		int[] thresholds = { 0, 22, 45, 28, 45 };
		for (int n = 1; n < 5; n++) {
			MainLevelData previous = data.GetMainLevelData(n - 1), level = data.GetMainLevelData(n);
			// Only sub-level 0 of a fresh save is unlocked, so the 99 here must not count toward
			// the threshold.
			previous.GetData(1).NoOfMedalsEarned = 99;
			// For n = 2, level 1's sub-level 0 gets 44 medals and level 2 must stay locked; at 45
			// it unlocks.
			previous.GetData(0).NoOfMedalsEarned = thresholds[n] - 1;
			level.SetMainLevelData();
			Assert.False(level.LeveUnlockStatus);
			previous.GetData(0).NoOfMedalsEarned = thresholds[n];
			level.SetMainLevelData();
			Assert.True(level.LeveUnlockStatus);
		}
	}

	/// <summary>
	/// CallerFilePath fills file with the calling source file's path, which is returned as it is.
	/// </summary>
	static string Source([CallerFilePath] string file = "") {
		return file;
	}
}
