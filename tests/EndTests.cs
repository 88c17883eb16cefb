using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using SimpleJSON;
using UnityEngine;
using Xunit;

// The end of a campaign mission on foot (main level 1's missions, see FootMapTests): victory and its rewards,
// achievements and leaderboards, the upload, the fail and pause screens; then the rules they rest on.
public class EndTests : IDisposable {
	const string P = "Player_New(Clone)";
	static readonly bool[] Three = { true, true, true }, Two = { true, true, false }, One = { true, false, false };

	public void Dispose() {
		Game.isChallengeMap = Game.isGroundMap = false;
		Game.SCREEN_TO_CHANGE = 0;
		LoadingScript.isFromVictoryScreen = false;
		PlayGameServices.signOut();
		Environment.SetEnvironmentVariable("GAME_SERVER", null);
	}

	static string Resources([CallerFilePath] string path = "") {
		return Path.Combine(Path.GetDirectoryName(path), "..", "src", "Resources");
	}

	// A first-time player's save (changed as given, the mission chosen), the host started, the map scene loaded as the
	// briefing's start loads it, tapped and the trigger held.
	static void Open(string scene, Action<Data> choose) {
		SaveTests.FreshSave();
		GameHost.Start(Resources(), EngineHost.PlayerPrefsPath);
		choose(CurrentData.GetInstance().CurrentDataObj);
		LoadingScript.sceenName = scene;
		Application.LoadLevel("LoadingScene");
		Do("wait 4", "key Mouse0", "wait 4", "press fireButton", "wait 0.5");
	}

	static void Started(int sub, Action<Data> change = null) {
		Open(FootMap.Names[sub], d => { change?.Invoke(d); LevelJsonParsor.getInstance().SelectLevel(0, sub); });
	}

	// A challenge wave level chosen earlier in the run (its level data marks the map as a challenge map).
	static void ChallengeChosen(Data d) {
		ChallengeLevelJsonParsor.GetInstance().SelectLevel(0, 0);
		ChallengeLevelJsonParsor.GetInstance().getChallengeLevel();
	}

	static string Do(params string[] commands) {
		return string.Join("\n", commands.Select(GameHost.Do)) + "\n";
	}

	static Data Data() {
		return CurrentData.GetInstance().CurrentDataObj;
	}

	static Data Saved() {
		return ((CurrentData)PPSerialization.GetInstance().Load(CurrentData.TAG)).CurrentDataObj;
	}

	// Head shots at each living soldier of the checkpoint until it dies (a finger dragged until the camera looks there).
	static void KillAll() {
		foreach (EnemyManager enemy in LevelManager.instance.enemyList.Where(e => e.enemyScript.CharacterAliveStatus).ToList())
			for (int shot = 0; shot < 8 && enemy.enemyScript.CharacterAliveStatus; shot++) {
				Do("aim " + enemy.name + "/Head", "event " + P + " fireBullet", "wait 0.5");
			}
	}

	// BridgeMap (sub-level 1) won with head shots and full health: both checkpoints cleared, the victory clip's end.
	static string Win(Action<Data> change = null) {
		Started(0, change);
		KillAll();
		Do("release fireButton", "wait 1.2", "event " + P + " EnableRun");
		for (int i = 0; i < 250 && GameObject.Find("fireButton") == null; i++)
			GameHost.Do("wait 0.1");
		Do("press fireButton", "wait 0.5");
		KillAll();
		return Do("event " + P + " OnVictoryAnimationCompleted", "show");
	}

	[Fact]
	public void VictoryRewardsEachObjectiveSavesUnlocksAndContinueReturnsToTheLevelScreen() {
		// Sub-levels 3-9 hold 21 medals: one short of the 22 that unlock main level 2.
		string shown = Win(d => { for (int s = 2; s < 9; s++) { d.GetData(0, s).LeveUnlockStatus = true; d.GetData(0, s).NoOfMedalsEarned = 3; } });
		Assert.Contains("screen victoryScreen", shown);
		// Victory 100 dollars; health at least 50: a coin; two head shots: 50 dollars and a grenade.
		Data saved = Saved();
		Assert.Equal((4, 650, 3), (saved.Coins, saved.Dollar, saved.Grenades));
		Assert.Equal(Three, saved.GetData(0, 0).StarsAcived);
		Assert.True(saved.GetData(0, 1).LeveUnlockStatus);
		Assert.DoesNotContain("GCDDollarLable", shown);
		Assert.Contains("no active object named Victory_continueBtn", Do("click Victory_continueBtn"));
		for (int i = 0; i < 7; i++)
			shown = Do("event VictoryAnimation DelayAndActivate", "wait 0.5", "show");
		Assert.Contains("label GCDGrenadeLable: 1\nlabel GCDCoinLable: 1\nlabel GCDDollarLable: 150\n", shown);
		Assert.True(GameObject.Find("objective2Star").activeSelf);
		Assert.Contains("scene LoadingScene", Do("click Victory_continueBtn"));
		Assert.Equal(Game.LEVEL_SCREEN, Game.SCREEN_TO_CHANGE);
		shown = Do("wait 5", "show");
		Assert.Contains("screen IndiaLevelScreen", shown);
		Assert.Contains("label Level_levelOneButton_achiveBatchLable: 24/27\nlabel Level_levelTwoButton_playLable: PLAY", shown);
	}

	[Fact]
	public void KillsHeadShotsMedalsCoinsAndCompletedLevelsArePostedToPlayGames() {
		PlayGameServices.authenticate();
		PlayGameServices.Posted.Clear();
		Win();
		List<string> posted = PlayGameServices.Posted;
		Assert.Equal(4, posted.Count(p => p == "incrementAchievement " + LeaderboardIDs.APPRENTICE_AI_ID + " 1"));
		Assert.Contains("submitScore " + LeaderboardIDs.HEAD_SHOT_LB_ID + " " + Data().HeadShot, posted);
		Assert.Contains("incrementAchievement " + LeaderboardIDs.BADGE_AI_ID + " 3", posted);
		Assert.Contains("submitScore " + LeaderboardIDs.MEDELS_LB_ID + " 3", posted);
		Assert.Contains("submitScore " + LeaderboardIDs.COIN_LB_ID + " 4", posted);
		Assert.Contains("incrementAchievement " + LeaderboardIDs.MISSION_COMPLETE_AI_ID + " 1", posted);
	}

	// The victory posts the player's JSON, as does going to the background during a mission.
	[Fact]
	public void AfterAVictoryAndOnPauseThePlayerIsUploadedAndTheServerReturnsIt() {
		using (Server server = new Server(Session.NewFolder())) {
			Environment.SetEnvironmentVariable("GAME_SERVER", server.Url);
			Func<int> dollars = () => JSON.Parse(server.Get("/getdata.php?v=1.0&type=did&value=end-device"))["json_data"]["india_json_data"]["store"]["other"]["dollars"].AsInt;
			Win(d => CurrentData.GetInstance().PlayerDeviceID = "end-device");
			Assert.Equal(650, dollars());
			Data().Dollar = 1234;
			Do("pause", "wait 1");
			Assert.Equal(1234, dollars());
		}
	}

	// The player's death: the last of its health taken by a hit, then the fail screen a second later.
	static string Die(PlayerControlerScript player) {
		player.playerScript.int_Health = 5;
		player.ReduceHealth();
		return Do("wait 1.5", "show");
	}

	[Fact]
	public void FailRevivesForTenCoinsOrAVideoOpensTheCoinPacksWhenShortAndGivesUpToTheLevelScreen() {
		Started(0, d => { ChallengeChosen(d); d.Coins = 10; });
		PlayerControlerScript player = GameObject.FindWithTag("Player").GetComponent<PlayerControlerScript>();
		Assert.Contains("screen dieScreen", Die(player));
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain("screen dieScreen", Do("click Fail_doctorBtn", "show"));
		Assert.Equal((0, 1f, true, 200), (Data().Coins, Time.timeScale, player.playerScript.CharacterAliveStatus, player.playerScript.int_Health));

		Assert.Contains("screen dieScreen", Die(player));
		string shown = Do("click Fail_doctorBtn", "show");
		Assert.Contains("screen InGameCoinInApp", shown);
		Assert.DoesNotContain("screen dieScreen", shown);
		Assert.False(player.playerScript.CharacterAliveStatus);
		Assert.Contains("screen dieScreen", Do("click CoinInApp_backBtn", "show"));
		// A video watched to the end revives for nothing.
		Assert.DoesNotContain("screen dieScreen", Do("click Fail_watchVideoBtn", "show"));
		Assert.Equal((0, true, 200), (Data().Coins, player.playerScript.CharacterAliveStatus, player.playerScript.int_Health));

		Assert.Contains("screen dieScreen", Die(player));
		Assert.Contains("scene LoadingScene", Do("click Fail_dieBtn"));
		Assert.Equal(Game.LEVEL_SCREEN, Game.SCREEN_TO_CHANGE);
		Assert.Contains("screen IndiaLevelScreen", Do("wait 5", "show"));
	}

	[Fact]
	public void PauseShowsTheMissionsGoalStopsTimeContinuesOpensSettingsAndMenuReturnsToTheLevelOrChallengeScreen() {
		Started(1, ChallengeChosen);
		Assert.Contains("label Pause_targetLable: Target: destroy the cannon\n", Do("click pauseBtn", "show"));
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain("screen pauseScreen", Do("click Pause_continueBtn", "show"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("screen settingScreen", Do("click pauseBtn", "click Pause_settingBtn", "set Settings_musicSlider 0.2", "show"));
		Assert.Equal(0.2f, GameObject.Find("BgMusic").GetComponent<AudioSource>().volume);
		Assert.Contains("screen pauseScreen", Do("click Settings_crossBtn", "show"));
		Assert.Contains("scene LoadingScene", Do("click Pause_menuBtn"));
		Assert.Equal(Game.LEVEL_SCREEN, Game.SCREEN_TO_CHANGE);

		// Without a target the second objective shows (BridgeMap: health).
		Started(0);
		Assert.Contains("label Pause_targetLable: Objective: keep your health\n", Do("click pauseBtn", "show"));

		Open("ChallengeMap", d => ChallengeLevelJsonParsor.GetInstance().SelectLevel(0, 0));
		Do("click pauseBtn", "click Pause_menuBtn");
		Assert.Equal(Game.CHALLENGE_SCREEN, Game.SCREEN_TO_CHANGE);
		Assert.Contains("screen ChallengeLevelScreen", Do("wait 5", "show"));
	}

	// Sub-level `sub` of main level 1 won (a new save and leaderboard) with the player's health as given, the calculator
	// told of the play as ModelScript tells it; the sub-level's stars (its medals counted).
	static bool[] Stars(int sub, int health, Action<ModelObjectiveCalculater> play) {
		typeof(LeaderboardData).GetField("obj", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		SaveTests.FreshSave();
		EngineHost.ResourcesRoot = Resources();
		GameObject player = new GameObject("Player");
		player.SetActive(false);
		PlayerControlerScript controler = player.AddComponent<PlayerControlerScript>();
		controler.playerScript = new PlayerScript { int_Health = health };
		ModelObjectiveCalculater calculater = new ModelObjectiveCalculater(controler);
		calculater.Start();
		play(calculater);
		calculater.OnGameCompletionCalculateData(LevelJsonParsor.getInstance().SelectLevel(0, sub), 0, sub);
		SubLevelData data = Data().GetData(0, sub);
		Assert.Equal(data.StarsAcived.Count(star => star), data.NoOfMedalsEarned);
		return data.StarsAcived;
	}

	// Main level 1: BridgeMap health 50, head shots 2; ForestMap (bomb) rifle only; BunkerMap (hostages) fewer than 2
	// bazookas; VillageMap fewer than 3 grenades, 4 minutes. Head shots met: see the victory above.
	[Fact]
	public void EachObjectiveIsMetOrMissedByItsRuleAndPaysItsReward() {
		Assert.Equal(Two, Stars(0, 50, c => { }));
		Assert.Equal(One, Stars(0, 49, c => { }));
		Assert.Equal(Three, Stars(2, 200, c => { }));
		// Victory 100 dollars, the bomb 150 dollars and 2 grenades, rifle only a coin.
		Assert.Equal((4, 750, 4), (Data().Coins, Data().Dollar, Data().Grenades));
		Assert.Equal(Two, Stars(2, 200, c => c.isOnlyRifleUsed = false));
		Assert.Equal(Three, Stars(3, 200, c => c.BazookaUsed()));
		Assert.Equal(Two, Stars(3, 200, c => { c.BazookaUsed(); c.BazookaUsed(); }));
		Assert.Equal(Three, Stars(4, 200, c => { c.GrenadeUsed(); c.GrenadeUsed(); }));
		// Victory and time 100 dollars each; grenades a coin and a grenade.
		Assert.Equal((4, 700, 1), (Data().Coins, Data().Dollar, Data().Grenades));
		Assert.Equal(One, Stars(4, 200, c => {
			c.GrenadeUsed(); c.GrenadeUsed(); c.GrenadeUsed();
			typeof(ObejctiveCalculater).GetField("gameStartTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(c, DateTime.Now.TimeOfDay.TotalMinutes - 5);
		}));
	}

	// The totals pick one reward panel (a RewardState), which the animation's third part shows. BridgeMap: victory 100
	// dollars, health a coin, head shots 50 dollars and a grenade; TownMap: the cannon 2 coins and a grenade.
	[Fact]
	public void TheTotalsOfTheMedalsWonPickTheRewardPanelTheAnimationShows() {
		Started(0);
		VictoryScreen v = GameObject.Find("ModelScript").GetComponent<ModelScript>().victoryScreenScript;
		GameObject[] panels = { v.GCD, v.GC, v.GD, v.CD, v.C, v.D };
		bool[] first = { true, false, true }, second = { false, true, false };
		foreach (var (sub, stars, panel, totals) in new[] { (0, One, "D", "100"), (0, Two, "CD", "1 100"), (0, first, "GD", "1 150"),
			(0, second, "C", "1"), (1, second, "GC", "1 2") }) {
			Data().GetData(0, sub).StarsAcived = stars;
			v.level = LevelJsonParsor.getInstance().SelectLevel(0, sub);
			v.SetScreen();
			typeof(VictoryScreenAnimation).GetField("uiCount", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(v.vitoryScreenAnimation, 2);
			v.vitoryScreenAnimation.ActivateNextUI();
			GameObject shown = panels.Single(p => p.activeSelf);
			Assert.Equal((panel, totals), (shown.name, string.Join(" ", shown.GetComponentsInChildren<UILabel>(true).Select(l => l.text))));
		}
	}

	// The last sub-level: no next one to unlock; all its sub-levels done complete the main level, whose base-defence
	// achievement is unlocked (also for a save whose progress came from the server, no victory recorded in it).
	[Fact]
	public void TheLastSubLevelCompletesItsMainLevel() {
		PlayGameServices.authenticate();
		Stars(8, 200, c => { for (int s = 0; s < 8; s++) Data().GetData(0, s).LeveCompletedStatus = true; });
		Assert.True(Saved().GetMainLevelData(0).LeveCompletedStatus);
		Assert.Contains("unlockAchievement " + LeaderboardIDs.AKHNOOR_AI_ID, PlayGameServices.Posted);
	}
}
