/*
 * Plays the tank missions in this process through GameHost commands and checks their effects on
 * the scene, the HUD labels and the save. Every test first calls Load, or Started, which calls it,
 * so the save, the host and the map are fresh; the lookup helpers only work after that. Player,
 * Enemy and Cube find the tanks in the running scene. Destroy and DriveToNextCheckPoint advance
 * play with aims, clicks and waits. Saved reads the save back from the PlayerPrefs file, so
 * assertions on it show what was written.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using SimpleJSON;
using UnityEngine;
using Xunit;

// The tank missions through the host's tank map scene: main level 1's sub-level 6 (TankMap_1, a 3-minute
// countdown) and 7 (TankMap_2, no air strike), two checkpoints of two enemy tanks each: "Patton" aims at the
// team-mate (target id 2), "Sherman" at the player (1).
public class TankTests {
	// A first-time player's save (changed as given), the host started, the mission chosen and its map loaded as the
	// briefing's start does; `edit` changes the mission's data first.
	static void Load(int sub, Action<Data> change = null, Action<JSONNode> edit = null) {
		// FreshSave gives a new PlayerPrefs file and clears CurrentData, so each test starts as a
		// first-time player; change then edits that player's data after the host has started.
		SaveTests.FreshSave();
		// Source returns this file's compile-time path, so the resources are found in src next to
		// the tests folder, wherever the tests run from.
		GameHost.Start(Path.Combine(Path.GetDirectoryName(Source()), "..", "src", "Resources"), EngineHost.PlayerPrefsPath);
		if (change != null)
			change(CurrentData.GetInstance().CurrentDataObj);
		// The level's map type picks the map: a map type of 6, minus 5, names TankMap_1.
		LevelBaseScript level = LevelJsonParsor.getInstance().SelectLevel(0, sub);
		if (edit != null) {
			// With edit, the map's JSON is parsed, changed and handed to the tank parser for the
			// same level, so the mission plays with the edited data.
			JSONNode node = LevelJsonParsor.getInstance().ParseFile("JSONFile/Level/TankMap_" + (level.getMapType() - 5));
			edit(node);
			TankLevelJsonParser.getInstance().SelectLevel(0, sub, node);
		}
		// LoadingScene loads the scene named here; after 4 seconds the assertion checks that a
		// tank map was reached.
		LoadingScript.sceenName = "TankMap_" + (level.getMapType() - 5);
		Application.LoadLevel("LoadingScene");
		Assert.Contains("scene TankMap_", GameHost.Do("wait 4"));
	}

	// Loads TankMap_1, taps and waits until the enemies have stopped at their checkpoint.
	static void Started(Action<Data> change = null, Action<JSONNode> edit = null) {
		Load(5, change, edit);
		GameHost.Do("key Mouse0");
		GameHost.Do("wait 4");
	}

	static string Source([CallerFilePath] string path = "") {
		return path;
	}

	static PlayerTank Player() {
		return GameObject.FindWithTag("PlayerTank").GetComponent<PlayerTank>();
	}

	static EnemyTank Enemy(string name) {
		// Only active objects count, so a destroyed enemy, or one of a checkpoint not started yet,
		// gives null; tests use this to wait for the next checkpoint.
		return EngineHost.SceneObjects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<EnemyTank>())
			.FirstOrDefault(e => e != null && e.tankName == name);
	}

	static Tank Cube() {
		return GameObject.Find("TankCube_1").GetComponent<Tank>();
	}

	/// <summary>
	/// Loads from the saved file rather than using the in-memory instance, so a value read here was
	/// actually saved.
	/// </summary>
	static Data Saved() {
		return ((CurrentData)PPSerialization.GetInstance().Load(CurrentData.TAG)).CurrentDataObj;
	}


	// Aims at the hull of the first enemy tank still standing (Patton, made first, then Sherman) and fires (once a second
	// at most) until it is destroyed; returns it.
	static EnemyTank Destroy() {
		// First throws if no enemy is active.
		EnemyTank enemy = EngineHost.SceneObjects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<EnemyTank>()).First(e => e != null);
		// Three hits of 34 take 100 health below zero, so up to 5 shots leave room for misses; the
		// assertion below fails the test if the enemy still stands.
		for (int shot = 0; shot < 5 && enemy.gameObject.activeSelf; shot++) {
			GameHost.Do("aim EnemyTank(Clone)/Hull");
			GameHost.Do("click fireButton");
			GameHost.Do("wait 1.2");
		}
		Assert.False(enemy.gameObject.activeSelf);
		return enemy;
	}

	// Waits until the player's tank has stopped at the next checkpoint (its controls show again).
	static void DriveToNextCheckPoint() {
		// At most 40 waits of 0.5 s, 20 s of play, stopping early once the shield label shows.
		for (int i = 0; i < 40 && !GameHost.Do("show").Contains("label shieldLabel"); i++)
			GameHost.Do("wait 0.5");
	}

	[Fact]
	public void FirstTapStartsTheCountdownAndEnemiesAndTheTriggerOnTheWayStartsTheNextCheckpoint() {
		Load(5);
		string shown = GameHost.Do("show");
		Assert.Contains("screen LoadingScreen", shown);
		Assert.DoesNotContain("screen GameHUD", shown);
		// Before the first tap the loading screen still covers the map and nothing has moved.
		Assert.Equal(Vector3.zero, Player().transform.position);
		// The team-mate waits hidden; its cube stays as the enemies' target.
		Assert.Equal(new Vector3(8, 0, -4), Cube().transform.position);
		Assert.Null(Enemy("Sherman"));

		GameHost.Do("key Mouse0");
		// A 3-minute countdown shows 02 : 59 right after the tap.
		Assert.Contains("label timerLabel: 02 : 59", GameHost.Do("show"));
		EnemyTank sherman = Enemy("Sherman"), patton = Enemy("Patton");
		Assert.Equal((6f, 1, 100f), (sherman.transform.position.x, sherman.targetId, sherman.tank.Health));
		Assert.True(sherman.transform.position.z > 54f);
		Assert.Same(Player().transform, sherman.aimTarget);
		Assert.Same(Cube().transform, patton.aimTarget);
		GameHost.Do("wait 4");
		// Sherman starts beyond z 54 and, 4 s later, stands between z 40 and 46.
		Assert.InRange(sherman.transform.position.z, 40f, 46f);

		Destroy();
		Destroy();
		GameHost.Do("wait 3");
		GameObject teamMate = GameObject.Find("TeamMateTank(Clone)");
		Assert.NotNull(teamMate);
		// Halfway the trigger starts checkpoint 2's enemies; the tank stops at its final position.
		for (int i = 0; i < 50 && Enemy("Sherman") == null; i++)
			GameHost.Do("wait 0.2");
		// Checkpoint 1's Sherman is inactive, so Enemy returns null until checkpoint 2's appears;
		// the loop waits up to 50 × 0.2 s for it.
		Assert.InRange(Player().transform.position.z, 20f, 30f);
		Assert.True(Enemy("Sherman").transform.position.z > 100f);
		DriveToNextCheckPoint();
		Assert.InRange(Player().transform.position.z, 58f, 70f);
		Assert.False(teamMate.activeInHierarchy);
	}

	[Fact]
	public void TurretFollowsTheDragZoomNarrowsThreeHitsDestroyAnEnemyAndEnemiesHitTheirTargets() {
		Started();
		PlayGameServices.authenticate();
		// The posted list is cleared and the tank count read first, so the assertions below see
		// only this test's post and increment.
		PlayGameServices.Posted.Clear();
		int destroyed = CurrentData.GetInstance().GetCurrentLeaderboardData().DestroyedTanks;
		// Sherman fires at the player, Patton at the team-mate's cube.
		GameHost.Do("wait 3");
		Assert.True(Player().tank.Health < 100);
		Assert.True(Cube().Health < 100);
		GameHost.Do("aim EnemyTank(Clone)/Hull");
		// A precision of 1 compares the yaw to one decimal place.
		Assert.Equal(Camera.main.transform.eulerAngles.y, Player().tankTurret.eulerAngles.y, 1);
		GameHost.Do("click takePoseButton");
		GameHost.Do("wait 1");
		// After takePoseButton and 1 s the field of view is exactly 20.
		Assert.Equal(20f, Camera.main.fieldOfView, 0);

		Assert.Equal("Patton", Destroy().tankName);
		GameHost.Do("wait 0.5");
		Transform wreck = GameObject.Find("DamagedTank").transform;
		// The wreck is left where Patton stood, at x -6.
		Assert.Equal(-6f, wreck.position.x, 1);
		Assert.Equal(1, CurrentData.GetInstance().CurrentDataObj.TankDestroyed);
		Assert.Equal(destroyed + 1, CurrentData.GetInstance().GetCurrentLeaderboardData().DestroyedTanks);
		Assert.Contains("incrementAchievement " + LeaderboardIDs.TANK_FIGHT_AI_ID + " 1", PlayGameServices.Posted);
		PlayGameServices.signOut();
	}

	[Fact]
	public void TheGunKeepsItsAimWhileTheHullTurnsPastNorth() {
		// The second checkpoint lies ahead on the left: on the way the hull's heading goes from 0 to just under 360.
		Started(null, node => node["check_points"][1]["player"]["final_position"][0].AsInt = -10);
		Destroy();
		Destroy();
		float aimed = Camera.main.transform.eulerAngles.y;
		GameHost.Do("wait 3");
		DriveToNextCheckPoint();
		// A heading of 300 to 359 shows the hull turned left past 0, while the camera keeps the
		// yaw taken before the drive and the turret still matches it.
		Assert.InRange(Player().transform.eulerAngles.y, 300f, 359f);
		Assert.Equal(aimed, Camera.main.transform.eulerAngles.y, 1);
		Assert.Equal(Camera.main.transform.eulerAngles.y, Player().tankTurret.eulerAngles.y, 1);
	}

	[Fact]
	public void WithoutATargetTheAirStrikeOpensWhenTheEnemiesArriveAndTheDoctorRevives() {
		// 20 coins cover the revive, which costs 10; target type 0 removes the mission's target.
		Started(data => data.Coins = 20, node => node["target"]["type"].AsInt = 0);
		Assert.True(TankManager.instance.airStrikeButton.collider.enabled);
		string shown = "";
		// Up to 60 one-second waits, each followed by show, until the fail screen appears.
		for (int i = 0; i < 60 && !shown.Contains("screen LevelFailScreen"); i++)
			shown = GameHost.Do("wait 1") + GameHost.Do("show");
		GameHost.Do("click Fail_doctorBtn");
		// Reviving leaves time at normal speed.
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("screen LevelFailScreen", GameHost.Do("show"));
		Assert.Equal(100f, Player().tank.Health);
	}

	// Runs until the tank's health has dropped once.
	static void UntilHit(Tank tank) {
		for (int i = 0; i < 100 && tank.Health == 100; i++)
			GameHost.Do("wait 0.02");
	}

	[Fact]
	public void EachHitTakesTenFromThePlayerAndTheCubeAndThirtyFourFromAnEnemy() {
		Started();
		UntilHit(Player().tank);
		Assert.Equal(90f, Player().tank.Health);
		// The health bar is 200 wide at full health, so 90 health gives 180: two per point.
		Assert.Equal(180, TankManager.instance.playerHealthSprite.width);
		UntilHit(Cube());
		Assert.Equal(90f, Cube().Health);
		EnemyTank patton = Enemy("Patton");
		GameHost.Do("aim EnemyTank(Clone)/Hull");
		GameHost.Do("click fireButton");
		GameHost.Do("wait 1");
		// One hit takes 34: 100 becomes 66, and the bar's x scale becomes 0.66.
		Assert.Equal(66f, patton.tank.Health);
		Assert.Equal(0.66f, patton.healthBar.localScale.x, 2);
	}

	[Fact]
	public void ShieldAirStrikeAndMedicalKitEachUseOneFromStockAndSaveAndNoneLeftOpensTheQuickBuy() {
		// One of each in stock, so each use leaves 0 and the second medical kit press finds none.
		Started(data => data.Shields = data.MedicalKit = data.AirStricks = 1);
		GameHost.Do("click shieldButton");
		Assert.True(Player().shieldGameObj.activeSelf);
		Assert.False(TankManager.instance.shieldButton.collider.enabled);
		// Saved reads the file, so 0 there means the use was saved at once.
		Assert.Equal(0, Saved().Shields);

		GameHost.Do("click medicalButton");
		Assert.Equal(100f, Player().tank.Health);
		Assert.Equal(200, TankManager.instance.playerHealthSprite.width);
		Assert.Equal(0, Saved().MedicalKit);

		GameHost.Do("click airStrikeButton");
		Assert.True(GameObject.Find("AirPlane(Clone)").activeSelf);
		Assert.Equal(0, Saved().AirStricks);
		Assert.Contains("label airStrikeLabel: 0", GameHost.Do("show"));
		GameHost.Do("wait 2");
		Assert.True(GameObject.Find("AirStrikeGroundEffect(Clone)").activeSelf);

		// With no kit left the press opens the quick-buy screen, which stops time until its back
		// button.
		GameHost.Do("click medicalButton");
		Assert.Contains("screen MedicalKitBuyScreen", GameHost.Do("show"));
		Assert.Equal(0f, Time.timeScale);
		GameHost.Do("click MedicalKitBuyScreen_backBtn");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AnAirStrikeDestroysTheEnemyTanksUnderIt() {
		Started(data => data.AirStricks = 1);
		Data data = CurrentData.GetInstance().CurrentDataObj;
		int destroyed = data.TankDestroyed;
		GameHost.Do("click airStrikeButton");
		GameHost.Do("wait 2.5");
		Assert.Null(Enemy("Patton"));
		Assert.Null(Enemy("Sherman"));
		// Both enemies of the checkpoint are under the strike: two more destroyed.
		Assert.Equal(destroyed + 2, data.TankDestroyed);
	}

	[Fact]
	public void ShieldStopsHitsForThirtySecondsThenTheButtonComesBack() {
		Started();
		GameHost.Do("click shieldButton");
		float health = Player().tank.Health;
		// 29.5 s under fire with the shield up leaves health unchanged; 1 s later the 30 s are
		// over.
		GameHost.Do("wait 29.5");
		Assert.Equal(health, Player().tank.Health);
		Assert.True(Player().shieldGameObj.activeSelf);
		GameHost.Do("wait 1");
		Assert.False(Player().shieldGameObj.activeSelf);
		Assert.True(TankManager.instance.shieldButton.collider.enabled);
		GameHost.Do("wait 3");
		Assert.True(Player().tank.Health < health);
	}

	[Fact]
	public void WhenTheCountdownEndsAnAirStrikeFallsOnThePlayerAndTheMissionFails() {
		// 4 s of Started plus 1.9 s reach the end of the 6 s countdown.
		Started(null, node => node["target"]["time"].AsInt = 6);
		GameHost.Do("wait 1.9");
		Assert.Contains("label timerLabel: 00 : 00", GameHost.Do("show"));
		PlayerTank player = Player();
		Assert.False(player.airStrikeEffect.activeSelf);
		GameHost.Do("wait 1.2");
		Transform plane = GameObject.Find("AirPlane(Clone)").transform;
		Assert.True(player.airStrikeEffect.activeSelf);
		// 1.2 s after the countdown ends, the strike effect is on the player and the plane flies
		// at height 40.
		Assert.Equal(40f, plane.position.y);
		GameHost.Do("wait 2.5");
		Assert.Contains("screen LevelFailScreen", GameHost.Do("show"));
		// False for a destroyed Unity object: the strike destroyed the player's tank.
		Assert.False(player);
	}

	[Fact]
	public void ReviveAfterTheCountdownEndedRestartsTheCheckpointWithTwoMinutes() {
		Started(data => data.Coins = 20, node => node["target"]["time"].AsInt = 6);
		// 6 more seconds: countdown over, strike taken, fail screen up.
		GameHost.Do("wait 6");
		GameHost.Do("click Fail_doctorBtn");
		// The revive takes 10 of the 20 coins.
		Assert.Equal(10, CurrentData.GetInstance().CurrentDataObj.Coins);
		// The checkpoint restarts with two minutes, the player back at the origin at full health
		// and Sherman back at its start.
		Assert.Contains("label timerLabel: 01 : 59", GameHost.Do("show"));
		Assert.Equal(Vector3.zero, Player().transform.position);
		Assert.Equal(100f, Player().tank.Health);
		Assert.True(Enemy("Sherman").transform.position.z > 50f);
	}

	[Fact]
	public void ClearingTheLastCheckpointWinsWithRewardsSavedAndContinueReturnsToTheLevelScreen() {
		Started();
		Destroy();
		Destroy();
		GameHost.Do("wait 3");
		DriveToNextCheckPoint();
		// A medical kit keeps health at 50 or more at the end, which earns the health coin.
		GameHost.Do("click medicalButton");
		Destroy();
		Destroy();
		GameHost.Do("wait 6.5");
		string shown = GameHost.Do("show");
		Assert.Contains("screen VictoryScreen", shown);
		Assert.DoesNotContain("GCDCoinLable", shown);
		Data saved = Saved();
		// From a first-time player's 3 coins and 500 dollars: 3 + 2 + 1 = 6 coins and 500 + 100 =
		// 600 dollars; grenades end at 3.
		Assert.Equal((6, 600, 3), (saved.Coins, saved.Dollar, saved.Grenades));
		// This mission (sub 5) earns 3 medals and unlocks sub 6; 4 tanks are two per checkpoint.
		Assert.Equal(3, saved.GetData(0, 5).NoOfMedalsEarned);
		Assert.True(saved.GetData(0, 6).LeveUnlockStatus);
		Assert.Equal(4, saved.TankDestroyed);

		// The victory screen's delayed step is fired 7 times so all reward labels show without
		// waiting.
		for (int i = 0; i < 7; i++)
			GameHost.Do("event VictoryScreen DelayAndActivate");
		GameHost.Do("wait 0.5");
		shown = GameHost.Do("show");
		// Victory 100 dollars; the target 2 coins and a grenade; health at least 50: a coin.
		Assert.Contains("label GCDGrenadeLable: 1\nlabel GCDCoinLable: 3\nlabel GCDDollarLable: 100", shown);
		Assert.Contains("scene LoadingScene", GameHost.Do("click Victory_continueBtn"));
		// Continue makes the level screen the one shown once ScreensScene has loaded.
		Assert.Equal(Game.LEVEL_SCREEN, Game.SCREEN_TO_CHANGE);
		Assert.Contains("scene ScreensScene", GameHost.Do("wait 4"));
	}

	[Fact]
	public void WhenThePlayersTankIsDestroyedTheFailScreenShowsAndDieReturnsToTheLevelScreen() {
		// A challenge wave played earlier in the run.
		Load(6, data => {
			// Sub index 6 loads TankMap_2; a challenge level is selected and read first, so die is
			// checked with that state set.
			ChallengeLevelJsonParsor.GetInstance().SelectLevel(0, 0);
			ChallengeLevelJsonParsor.GetInstance().getChallengeLevel();
		});
		GameHost.Do("key Mouse0");
		GameHost.Do("wait 5");
		// No air strike on this mission, and no countdown.
		Assert.False(TankManager.instance.airStrikeButton.collider.enabled);
		Assert.DoesNotContain("timerLabel", GameHost.Do("show"));
		string shown = "";
		for (int i = 0; i < 60 && !shown.Contains("screen LevelFailScreen"); i++)
			shown = GameHost.Do("wait 1") + GameHost.Do("show");
		// Health ends at exactly 0, and the fail screen replaces the HUD.
		Assert.Equal(0f, Player().tank.Health);
		Assert.Contains("screen LevelFailScreen", shown);
		Assert.DoesNotContain("screen GameHUD", shown);
		// Die leaves through the loading scene and routes to the level screen.
		Assert.Contains("scene LoadingScene", GameHost.Do("click Fail_dieBtn"));
		Assert.Equal(Game.LEVEL_SCREEN, Game.SCREEN_TO_CHANGE);
	}
}
