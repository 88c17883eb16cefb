using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// Challenge mode: its screens from the start command; the wave levels through the host's "ChallengeMap" scene (main
// level 1: two waves of three soldiers of type 1; level 2: types 1, 2, 2; level 3: types 1, 3, 3; all at one
// checkpoint, 30-36 units ahead of the player). The clips' events are sent as the host's `event` command sends them.
public class ChallengeTests : IDisposable {
	const string P = "Player_New(Clone)";

	// What a wave level sets for the whole process.
	public void Dispose() {
		Game.isChallengeMap = false;
		Game.isGroundMap = false;
		Game.SCREEN_TO_CHANGE = 0;
		PlayGameServices.signOut();
	}

	static string Resources([CallerFilePath] string path = "") {
		return Path.Combine(Path.GetDirectoryName(path), "..", "src", "Resources");
	}

	// A first-time player's save, the host started and wave level (main, sub) loaded as its button loads it.
	static void Load(int main, int sub) {
		SaveTests.FreshSave();
		GameHost.Start(Resources(), EngineHost.PlayerPrefsPath);
		ChallengeLevelJsonParsor.GetInstance().SelectLevel(main, sub);
		LoadingScript.sceenName = "ChallengeMap";
		Application.LoadLevel("LoadingScene");
		Assert.Contains("scene ChallengeMap", GameHost.Do("wait 4"));
	}

	// Loaded, tapped, the first wave in cover and the trigger held.
	static void Started(int main, int sub) {
		Load(main, sub);
		Do("key Mouse0", "wait 4", "press fireButton", "wait 0.5");
	}

	static string Do(params string[] commands) {
		return string.Join("\n", commands.Select(GameHost.Do));
	}

	// The screens and labels, each line ended.
	static string Show() {
		return GameHost.Do("show") + "\n";
	}

	static Data Data() {
		return CurrentData.GetInstance().CurrentDataObj;
	}

	static Data Saved() {
		return ((CurrentData)PPSerialization.GetInstance().Load(CurrentData.TAG)).CurrentDataObj;
	}

	// The current wave's living soldiers.
	static List<EnemyManager> Alive() {
		return LevelManager.instance.enemyList.Where(e => e.enemyScript.CharacterAliveStatus).ToList();
	}

	// Shots at the soldier's head or body until it dies: a finger dragged until the camera looks there, then a shot.
	static void Kill(EnemyManager enemy, bool head) {
		for (int shot = 0; shot < 8 && enemy.enemyScript.CharacterAliveStatus; shot++) {
			Do("aim " + enemy.name + "/" + (head ? "Head" : "Body"), "event " + P + " fireBullet", "wait 0.5");
		}
		Assert.False(enemy.enemyScript.CharacterAliveStatus);
	}

	[Fact]
	public void ScreensShowMoneyAndScoreOpenOnlyUnlockedLevelsAndAnUnlockedWaveButtonStartsItsLevel() {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder))
			Session.Run(folder, server.Url, "wait 1");
		CurrentData saved = Session.Saved(folder);
		saved.IndiaDataObj.GetChallengeSubLevelData(0, 0).Score = 70;
		saved.IndiaDataObj.GetChallengeSubLevelData(0, 7).Score = 50;
		PPSerialization.GetInstance().Save(CurrentData.TAG, saved);
		using (Session game = new Session(folder, null)) {
			string shown = game.Do("wait 8", "click Country_indiaBtn", "wait 1", "key Mouse0", "wait 1", "click IndMenu_challangeBtn", "show");
			Assert.Contains("label ChLevel_coinLable: 3\n", shown);
			Assert.Contains("label ChLevel_dollarLable: 500\n", shown);
			Assert.Contains("label ChLevel_totalScoreLable: 120\n", shown);
			Assert.Contains("label ChLevel_levelOneButton_scoreLable: 120\n", shown);
			// A score on level 1's last wave level unlocks level 2; level 3 stays locked and its click does nothing.
			Assert.Contains("label ChLevel_levelTwoButton_playLable: PLAY", shown);
			Assert.DoesNotContain("ChLevel_levelThreeButton_playLable", shown);
			Assert.DoesNotContain("screen ChallengeSubLevel3", game.Do("click ChLevel_levelThreeButton", "show"));
			shown = game.Do("click ChLevel_levelOneButton", "show");
			Assert.Contains("label ChSubLevel1_totalScoreLable: 120\n", shown);
			Assert.DoesNotContain("scene LoadingScene", game.Do("click ChSubLevel1_mission2"));
			Assert.Contains("scene LoadingScene", game.Do("click ChSubLevel1_mission1"));
			Assert.Contains("scene ChallengeMap", game.Do("wait 4"));
			Assert.Contains("label scoreLabel: 0", game.Do("key Mouse0", "wait 1", "show"));
		}
	}

	[Fact]
	public void WavesComeInTurnAtTheCheckpointAndThePlayersDeathOpensTheFailScreen() {
		Load(0, 0);
		Assert.Contains("screen LoadingScreen", Show());
		List<EnemyManager> first = Alive();
		Vector3[] spawn = first.Select(e => e.transform.position).ToArray();
		Assert.Equal(3, spawn.Length);
		Assert.All(first, e => Assert.False(e.gameObject.activeSelf));
		Assert.Contains("screen HUD", Do("key Mouse0", "wait 4", "press fireButton", "wait 0.5", "show"));
		Assert.All(first, e => Assert.True(e.gameObject.activeSelf));
		foreach (EnemyManager e in first)
			Kill(e, true);
		Assert.Contains("label scoreLabel: 60", Show());
		// The next wave 1.5 s after the last kill.
		Do("wait 0.5");
		Assert.Empty(Alive());
		Do("wait 1");
		List<EnemyManager> next = Alive();
		Assert.Equal(3, next.Count);
		Assert.Empty(next.Intersect(first));
		for (int i = 0; i < 3; i++)
			Assert.True(Vector3.Distance(spawn[i], next[i].transform.position) < 1f);

		Do("wait 4");
		PlayerControlerScript player = GameObject.FindWithTag("Player").GetComponent<PlayerControlerScript>();
		player.playerScript.int_Health = 5;
		Animator anim = next[0].getAnim();
		// A magazine may miss (its aim is loose): then it takes cover and, after its idle time, fires again.
		for (int round = 0; round < 10 && player.playerScript.CharacterAliveStatus; round++) {
			for (int i = 0; i < 8 && !anim.GetBool("isSit") && !anim.GetBool("isStand"); i++)
				Do("event Enemy_1_1(Clone) GetShootTime", "wait 5.2");
			for (int i = 0; i < 30 && player.playerScript.CharacterAliveStatus; i++)
				Do("event Enemy_1_1(Clone) Shoot", "wait 0.3");
		}
		Assert.DoesNotContain("screen dieScreen", Show());
		Assert.Contains("screen dieScreen", Do("wait 2", "show"));
		Assert.Contains("scene LoadingScene", Do("click Fail_dieBtn"));
		Assert.Contains("screen ChallengeLevelScreen", Do("wait 5", "show"));
	}

	[Fact]
	public void VictorySavesTheScoreUnlocksTheNextRewardsDollarsAndGrenadesPostsTheWaveBoardAndContinueReturns() {
		PlayGameServices.authenticate();
		Started(1, 0);
		int board = Data().GetChallengeSubLevelData(1, 0).GetLeaderboardNo();
		for (int wave = 0; wave < 2; wave++) {
			foreach (EnemyManager e in Alive())
				Kill(e, true);
			Do("wait 4");
		}
		Assert.DoesNotContain("screen victoryScreen", Show());
		// Type 1 (10) and twice type 2 (15), each plus 10 for the head shot, in two waves.
		Assert.Contains("submitScore YOUR_EVENT_WAVE9_LB_ID 140", PlayGameServices.Posted);
		Do("event " + P + " OnVictoryAnimationCompleted");
		for (int i = 0; i < 13; i++)
			Do("event ChallengeVictoryAnimation DelayAndActivate", "wait 0.6");
		string shown = Show();
		Assert.Contains("label ChVictory_totalScore: 140\n", shown);
		Assert.Contains("label ChVictory_totalReward: 200\n", shown);
		Data saved = Saved();
		Assert.Equal(140, saved.GetChallengeSubLevelData(1, 0).Score);
		// The record keeps its leaderboard id.
		Assert.Equal(board, saved.GetChallengeSubLevelData(1, 0).GetLeaderboardNo());
		Assert.True(saved.GetChallengeSubLevelData(1, 1).LeveUnlockStatus);
		Assert.Equal((700, 5), (saved.Dollar, saved.Grenades));
		Assert.Contains("scene LoadingScene", Do("click ChVictory_continueBtn"));
		Assert.Contains("screen ChallengeLevelScreen", Do("wait 5", "show"));
	}

	[Fact]
	public void KillsScoreByEnemyTypePlusTenForAHeadShotAndEachHeadShotCountsOnce() {
		Started(1, 0);
		List<EnemyManager> wave = Alive().OrderBy(e => e.enemyScript.GetEnemyType()).ToList();
		Kill(wave[0], false);
		Assert.Contains("label scoreLabel: 10\n", Show());
		// Two head shots on a type 2.
		Kill(wave[1], true);
		Assert.Contains("label scoreLabel: 35\n", Show());
		Assert.Equal(2, Data().HeadShot);
		Kill(wave[2], false);
		Assert.Contains("label scoreLabel: 50\n", Show());

		Started(2, 0);
		Kill(Alive().First(e => e.enemyScript.GetEnemyType() == EnemyType.WithHelmetWithJacket), true);
		Assert.Contains("label scoreLabel: 30\n", Show());
	}

	// The calculator keeps a sub-level's best score and unlocks the next; a score on a main level's last sub-level
	// unlocks the next main level.
	[Fact]
	public void TheBestScoreIsKeptAndTheLastSubLevelUnlocksTheNextMainLevel() {
		SaveTests.FreshSave();
		EngineHost.ResourcesRoot = Resources();
		ChallengeModeCalculator calculator = new ChallengeModeCalculator();
		foreach (int score in new[] { 80, 50 })
			calculator.OnGameCompletionCalculateData(new ChallengeLevelScript(0, 6, 8, 5, 400, null) { Score = score }, 0, 6);
		Assert.Equal(80, Saved().GetChallengeSubLevelData(0, 6).Score);
		Assert.True(Saved().GetChallengeSubLevelData(0, 7).LeveUnlockStatus);
		ChallengeMainLevelData second = Data().GetChallengeMainLevelData(1);
		second.SetChallengeMainLevelData();
		Assert.False(second.LeveUnlockStatus);
		calculator.OnGameCompletionCalculateData(new ChallengeLevelScript(0, 7, 8, 5, 450, null) { Score = 30 }, 0, 7);
		second.SetChallengeMainLevelData();
		Assert.True(second.LeveUnlockStatus);
	}
}
