using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The missions on foot through the host's map scenes: main level 1's sub-levels 1-5 (BridgeMap: no target;
// TownMap: the cannon; ForestMap: the bomb, 3 minutes; BunkerMap: the hostages; VillageMap), two checkpoints of two
// enemies each, 40 units apart. The clips' events are sent as the host's `event` command sends them.
public class FootMapTests {
	const string P = "Player_New(Clone)";

	// A first-time player's save (changed as given), the host started, the mission chosen and its map loaded as the
	// briefing's start does.
	static void Load(int sub, Action<Data> change = null) {
		SaveTests.FreshSave();
		GameHost.Start(Path.Combine(Path.GetDirectoryName(Source()), "..", "src", "Resources"), EngineHost.PlayerPrefsPath);
		if (change != null)
			change(CurrentData.GetInstance().CurrentDataObj);
		LevelJsonParsor.getInstance().SelectLevel(0, sub);
		LoadingScript.sceenName = FootMap.Names[sub];
		Application.LoadLevel("LoadingScene");
		Assert.Contains("scene " + FootMap.Names[sub], GameHost.Do("wait 4"));
	}

	// Loaded, tapped, and the enemies of the first checkpoint in cover.
	static void Started(int sub, Action<Data> change = null) {
		Load(sub, change);
		Do("key Mouse0", "wait 4");
	}

	static string Source([CallerFilePath] string path = "") {
		return path;
	}

	static string Do(params string[] commands) {
		return string.Join("\n", commands.Select(GameHost.Do));
	}

	static PlayerControlerScript Player() {
		return GameObject.FindWithTag("Player").GetComponent<PlayerControlerScript>();
	}

	static EnemyManager Enemy(string name) {
		return EngineHost.SceneObjects.Where(o => o.name == name + "(Clone)").OrderBy(o => !o.activeSelf).First().GetComponent<EnemyManager>();
	}

	static Data Data() {
		return CurrentData.GetInstance().CurrentDataObj;
	}

	// The side's leaderboard counts (kept for the whole process, as its singleton is).
	static LeaderboardData Board() {
		return CurrentData.GetInstance().GetCurrentLeaderboardData();
	}

	static Data Saved() {
		return ((CurrentData)PPSerialization.GetInstance().Load(CurrentData.TAG)).CurrentDataObj;
	}

	// One shot at an enemy's head or body (the fire button held).
	static void Shoot(string enemy, bool head) {
		Do("aim " + enemy + "(Clone)/" + (head ? "Head" : "Body"), "event " + P + " fireBullet", "wait 0.5");
	}

	// After the checkpoint's last kill: the run's first step, then until the player stands at the next checkpoint.
	static void RunToNextCheckPoint() {
		Do("release fireButton", "wait 1.2", "event " + P + " EnableRun");
		for (int i = 0; i < 250 && GameObject.Find("fireButton") == null; i++)
			GameHost.Do("wait 0.1");
		Do("press fireButton", "wait 0.5");
	}

	[Fact]
	public void FirstTapLeavesLoadingEachCheckpointSpawnsItsSoldiersAndTheLastKillEndsInVictory() {
		Load(0);
		string shown = Do("show");
		Assert.Contains("screen LoadingScreen", shown);
		Assert.DoesNotContain("screen HUD", shown);
		Assert.Equal(Vector3.zero, Player().transform.position);
		Assert.False(Enemy("Enemy_1_1").gameObject.activeSelf);
		shown = Do("key Mouse0", "wait 4", "show");
		Assert.Contains("screen HUD", shown);
		Assert.Contains("label noOfBulletsLable: 10 / 10", shown);
		Assert.Equal(30f, Enemy("Enemy_1_1").transform.position.z, 1);
		Assert.NotNull(GameObject.Find("TeamMate(Clone)"));

		Do("press fireButton", "wait 0.5");
		// On an enemy the pointer turns red and its health bar shows; a finger dragging the view up to the sky, where the
		// camera's ray meets nothing, turns the pointer white and hides the bar again.
		UISprite pointer = GameObject.Find("pointerSprite").GetComponent<UISprite>();
		Do("aim Enemy_1_1(Clone)/Head");
		Assert.Equal(Color.red, pointer.color);
		Assert.True(Enemy("Enemy_1_1").healthBarGameObj.activeSelf);
		Input.AddTouch(new Touch { fingerId = 1, phase = TouchPhase.Moved, deltaPosition = new Vector2(0f, 1000f) });
		Do("wait 0.1");
		Assert.Equal(Color.white, pointer.color);
		Assert.False(Enemy("Enemy_1_1").healthBarGameObj.activeSelf);
		Shoot("Enemy_1_1", true);
		Shoot("Enemy_1_2", true);
		RunToNextCheckPoint();
		Assert.Equal(40f, Player().transform.position.z, 0);
		Assert.Equal(70f, Enemy("Enemy_2_1").transform.position.z, 1);
		Shoot("Enemy_1_1", true);
		Shoot("Enemy_2_1", true);
		Shoot("Enemy_2_1", true);
		Assert.Equal(4, Data().EnemyKilled);
		Assert.DoesNotContain("screen victoryScreen", Do("show"));
		Assert.Contains("screen victoryScreen", Do("event " + P + " OnVictoryAnimationCompleted", "show"));

		// The other maps are built the same way from their missions.
		Load(4);
		Do("key Mouse0", "wait 1");
		Assert.Equal(2, EngineHost.SceneObjects.Count(o => o.activeInHierarchy && o.GetComponent<EnemyManager>() != null));
	}

	[Fact]
	public void SwitchZoomAndFireInShootPoseShotsTakeHealthByGunPowerAndAnEmptyMagazineReloads() {
		Started(0);
		Do("click moveRightBtn", "wait 1.5", "event " + P + " PlayerReachedToDestination", "wait 1");
		Assert.Equal(4f, Player().transform.position.x, 0);
		Assert.NotNull(GameObject.Find("fireButton"));
		// A wall behind the player, between it and the camera: the camera comes in front of it, not through it.
		SceneParts.Box("BackWall", null, Player().transform.position + new Vector3(0f, 1f, -1.5f), new Vector3(4f, 2f, 0.2f));
		Do("wait 0.5");
		Assert.True(Camera.main.transform.position.z > -1.4f);
		float wide = Camera.main.fieldOfView;
		Do("click zoomBtn", "wait 1");
		Assert.True(Player().isPlayerInShootPose);
		Assert.True(Camera.main.fieldOfView < wide - 15f);
		Do("press fireButton", "wait 0.5");
		Shoot("Enemy_1_2", false);
		// Ishapore (power 10) on an enemy of type 1: 10 * 10 / (1 * 1 * 2) = 50.
		Assert.Equal(50, Enemy("Enemy_1_2").enemyScript.int_Health);
		for (int i = 0; i < 9; i++)
			Do("event " + P + " fireBullet");
		Assert.Equal(0, Player().playerWeapon.GetGun().currentNoOfBullets);
		Assert.Contains("label noOfBulletsLable: 10 / 10", Do("wait 0.6", "show"));
	}

	[Fact]
	public void GunPanelPausesThenSwitchesToTheChosenGunAndSavesIt() {
		Started(0, d => d.PlayerPanelsGuns["Sten Mk2"] = StoreJsonParsor.GetInstance().GetListOfGuns()["Sten Mk2"]);
		Assert.Contains("label Name: Sten Mk2", Do("click changeGunBtn", "show"));
		Assert.Equal(0f, Time.timeScale);
		string shown = Do("click GunPanel_gun2", "show");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("label noOfBulletsLable: 32 / 32", shown);
		Assert.Equal("Sten Mk2", Player().playerWeapon.GetGun().GetItemKey());
		Assert.Equal("Sten Mk2", Saved().PlayerCurrentGun.GetItemKey());
	}

	[Fact]
	public void GrenadeBazookaAirStrikeAndMedicalKitEachUseOneAndSaveAndNoneLeftOpensQuickBuy() {
		Started(0, d => d.AirStricks = 0);
		int grenadeKills = Board().GrenadeKill, bazookaKills = Board().BazookaKill;
		Do("press fireButton", "wait 0.5", "release fireButton", "wait 1");
		EnemyManager first = Enemy("Enemy_1_1"), second = Enemy("Enemy_1_2");
		Do("aim Enemy_1_1(Clone)/Body");
		Do("click grenadeBtn", "event " + P + " ActivateGrenadeViaAnimation", "event " + P + " ThrowGrenadeViaAnimation", "wait 2.5");
		Assert.Equal(1, Saved().Grenades);
		Assert.False(first.enemyScript.CharacterAliveStatus);
		Assert.Equal(grenadeKills + 1, Board().GrenadeKill);

		Do("event " + P + " OnGrenadeThrowCompletion", "click bazookaBtn", "wait 1", "event " + P + " ChangeWeapon");
		Do("aim Enemy_1_2(Clone)/Body");
		Do("click fireButton", "event " + P + " LaunchBazooka", "wait 0.5");
		Assert.Equal(1, Saved().Bazookas);
		Assert.False(second.enemyScript.CharacterAliveStatus);
		Assert.Equal(bazookaKills + 1, Board().BazookaKill);

		Player().playerScript.int_Health = 50;
		Assert.Contains("label medicalLable: 1", Do("click medicineBtn", "show"));
		Assert.Equal(200, Player().playerScript.int_Health);
		Assert.Equal(1, Saved().MedicalKit);

		Assert.Contains("screen airStrikeBuyScreen", Do("click airStrickBtn", "show"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void AnAirStrikeKillsTheEnemiesUnderItSparesThePlayersSideAndTheCheckpointGoesOn() {
		Started(0);
		int kills = Board().AirStrikeKill;
		Do("click airStrickBtn", "wait 2.5");
		Assert.False(Enemy("Enemy_1_1").enemyScript.CharacterAliveStatus);
		Assert.False(Enemy("Enemy_1_2").enemyScript.CharacterAliveStatus);
		Assert.Equal(kills + 2, Board().AirStrikeKill);
		Assert.Equal(2, Data().EnemyKilled);
		Assert.True(GameObject.Find("TeamMate(Clone)").GetComponent<PlayerTeamMateManager>().enabled);
		Do("wait 1.2");
		Assert.True(Player().IsPlayerRunning());
	}

	[Fact]
	public void QuickBuyPaysInCoinsAndTooFewCoinsOpensTheCoinPacksWhosePackBuysTheGrenades() {
		Started(0, d => d.Grenades = 0);
		// Buy before a row is chosen does nothing.
		Assert.DoesNotContain("error:", Do("click grenadeBtn", "click GrenadeBuy_buyBtn", "click GrenadeBuy_item2", "click GrenadeBuy_buyBtn"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(10, Saved().Grenades);
		Assert.Equal(1, Saved().Coins);

		Data().Grenades = 0;
		Assert.Contains("screen InGameCoinInApp", Do("click grenadeBtn", "click GrenadeBuy_item2", "click GrenadeBuy_buyBtn", "show"));
		Prime31.GoogleIAB.testPurchasePaid = true;
		string shown = Do("click CoinInApp_item1", "click CoinInApp_buyBtn", "show");
		Assert.Equal(11, Saved().Coins);
		Assert.Contains("screen grenadeBuyScreen", shown);
		Assert.DoesNotContain("error:", Do("click GrenadeBuy_buyBtn", "click GrenadeBuy_item2", "click GrenadeBuy_buyBtn"));
		Assert.Equal(10, Data().Grenades);
		Assert.Equal(9, Data().Coins);
	}

	[Fact]
	public void AnEnemyTakesAShootingPositionAndItsShotsHitThePlayer() {
		Started(0);
		Assert.Equal(Player().transform, Enemy("Enemy_1_1").shootTarget);
		Animator anim = Enemy("Enemy_1_1").getAnim();
		// Its idle clip's end: after its idle time it takes a shooting position (or first moves to its other cover),
		// turns to the player and fires a magazine (until it reloads).
		for (int round = 0; round < 10 && Player().playerScript.int_Health == 200; round++) {
			for (int i = 0; i < 8 && !anim.GetBool("isSit") && !anim.GetBool("isStand"); i++)
				Do("event Enemy_1_1(Clone) GetShootTime", "wait 5.2");
			for (int i = 0; i < 10 && Player().playerScript.int_Health == 200; i++)
				Do("event Enemy_1_1(Clone) Shoot", "wait 0.3");
		}
		// 5 a hit (two may land at once), the life bar (200 wide for 200 health) following.
		int health = Player().playerScript.int_Health;
		Assert.True(health < 200 && health % 5 == 0);
		Assert.Equal(health, GameObject.Find("lifeReaminingSprite").GetComponent<UISprite>().width);
	}

	[Fact]
	public void ATeamMateRunsToItsPlaceAndShootsAnEnemy() {
		Started(0);
		GameObject mate = GameObject.Find("TeamMate(Clone)");
		Assert.Equal(1f, mate.transform.position.z, 1);
		Assert.NotNull(mate.GetComponent<PlayerTeamMateManager>().shootTarget.GetComponent<EnemyManager>());
		EnemyManager[] enemies = { Enemy("Enemy_1_1"), Enemy("Enemy_1_2") };
		// After its idle time it turns to its target and fires a magazine (its aim is loose: not every shot hits).
		for (int round = 0; round < 10 && enemies.All(e => e.enemyScript.int_Health == 100); round++) {
			Do("event TeamMate(Clone) GetShootTime", "wait 20.2");
			for (int i = 0; i < 10 && enemies.All(e => e.enemyScript.int_Health == 100); i++)
				Do("event TeamMate(Clone) Shoot", "wait 0.3");
		}
		// A team-mate's bullet (power 1) takes 1 * 10 / (1 * 1 * 2) = 5 from an enemy of type 1 (two may land at once).
		Assert.Contains(enemies, e => e.enemyScript.int_Health < 100 && e.enemyScript.int_Health % 5 == 0);
	}

	[Fact]
	public void TheCannonDestroyedByBazookaAndTheLastKillsGiveVictory() {
		Started(1);
		Do("press fireButton", "wait 0.5");
		Shoot("Enemy_1_1", true);
		Shoot("Enemy_2_3", true);
		Shoot("Enemy_2_3", true);
		RunToNextCheckPoint();
		EnemyTankShootingPlayer cannon = GameObject.Find("Cannon(Clone)").GetComponent<EnemyTankShootingPlayer>();
		Do("release fireButton", "click bazookaBtn", "wait 0.8", "event " + P + " ChangeWeapon");
		Do("aim Cannon(Clone)");
		Do("click fireButton", "event " + P + " LaunchBazooka", "wait 3.5");
		Assert.False(cannon.gameObject.activeSelf);
		Assert.Equal(1, Data().TankDestroyed);
		Do("click takeShootBtn", "event " + P + " ChangeBazookaInGunMethod", "press fireButton", "wait 0.5");
		Shoot("Enemy_2_1", true);
		Shoot("Enemy_2_1", true);
		Shoot("Enemy_2_2", true);
		Shoot("Enemy_2_2", true);
		Assert.Contains("screen victoryScreen", Do("event " + P + " OnVictoryAnimationCompleted", "show"));
	}

	[Fact]
	public void TheBombDefusedAfterTheLastCheckpointGivesVictory() {
		Started(2);
		Assert.Contains("label timer: 02 : 5", Do("show"));
		Do("press fireButton", "wait 0.5");
		Shoot("Enemy_1_1", true);
		Shoot("Enemy_2_1", true);
		Shoot("Enemy_2_1", true);
		RunToNextCheckPoint();
		// From the right cover the run to the bomb heads left of 0 (about 339 degrees).
		Do("release fireButton", "click moveRightBtn", "wait 1.5", "event " + P + " PlayerReachedToDestination", "wait 1", "press fireButton", "wait 0.5");
		Shoot("Enemy_2_2", true);
		Shoot("Enemy_2_2", true);
		Shoot("Enemy_3_1", true);
		Shoot("Enemy_3_1", true);
		Do("event " + P + " EnableRun", "wait 6");
		Assert.Equal(50f, Player().transform.position.z, 0);
		// Once the camera has followed the player's turn, a finger dragged across the screen turns the view again.
		float yaw = Camera.main.transform.eulerAngles.y;
		Input.AddTouch(new Touch { fingerId = 1, phase = TouchPhase.Moved, deltaPosition = new Vector2(100f, 0f) });
		Do("wait 0.1");
		Assert.NotEqual(yaw, Camera.main.transform.eulerAngles.y, 0);
		Assert.Contains("screen victoryScreen", Do("event " + P + " DiffuseBombCompleted", "show"));
	}

	[Fact]
	public void TheHostagesAppearAtTheLastCheckpointAndReachingThemGivesVictory() {
		Started(3);
		Do("press fireButton", "wait 0.5");
		Shoot("Enemy_2_1", true);
		Shoot("Enemy_2_1", true);
		Shoot("Enemy_2_3", true);
		Shoot("Enemy_2_3", true);
		RunToNextCheckPoint();
		Assert.NotNull(GameObject.Find("Hostage1(Clone)"));
		Assert.NotNull(GameObject.Find("Hostage2(Clone)"));
		Shoot("Enemy_3_1", true);
		Shoot("Enemy_3_1", true);
		Shoot("Enemy_3_2", true);
		Shoot("Enemy_3_2", true);
		Do("event " + P + " EnableRun", "wait 17");
		Assert.Equal(72f, Player().transform.position.z, 0);
		Do("event " + P + " PlayerReachedToDestinationForShootPose", "wait 1");
		Assert.Contains("screen victoryScreen", Do("event " + P + " OnVictoryAnimationCompleted", "show"));
	}

	// The level pieces: BridgeMap's data lays stones at the first cover, where a stone thrown at an enemy's head lands on
	// it; the run from the left cover meets a small jump: slow motion until swipeBtn readies the jump over the obstacle.
	[Fact]
	public void AStoneFromTheFirstCoverHitsAndAReadiedJumpClearsTheObstacle() {
		Started(0);
		Assert.NotNull(GameObject.Find("environmentWeaponBtn"));
		Do("aim Enemy_1_1(Clone)/Head", "click environmentWeaponBtn", "event " + P + " EnableStone", "event " + P + " ThrowStoneViaAnimation", "wait 2");
		Assert.Equal(75, Enemy("Enemy_1_1").enemyScript.int_Health);
		Do("click moveLeftBtn", "wait 1.5", "event " + P + " PlayerReachedToDestination", "wait 1", "press fireButton", "wait 0.5");
		Shoot("Enemy_1_1", true);
		Shoot("Enemy_1_2", true);
		Do("release fireButton", "wait 1.2", "event " + P + " EnableRun", "wait 3");
		Assert.Equal(0.2f, Time.timeScale);
		Do("click swipeBtn", "wait 1.5", "event " + P + " JumpWithRun", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Player().transform.position.z > 10f);
		Assert.Equal(200, Player().playerScript.int_Health);
	}

	// The run from the right cover crawls under the fence, which costs 5 health.
	[Fact]
	public void TheFenceOnTheRunFromTheRightCoverCostsFiveHealth() {
		Started(0);
		Do("click moveRightBtn", "wait 1.5", "event " + P + " PlayerReachedToDestination", "wait 1", "press fireButton", "wait 0.5");
		Shoot("Enemy_1_1", true);
		Shoot("Enemy_1_2", true);
		Do("release fireButton", "wait 1.2", "event " + P + " EnableRun", "wait 1");
		Assert.Equal(200, Player().playerScript.int_Health);
		Do("wait 8");
		Assert.Equal(195, Player().playerScript.int_Health);
	}

	[Fact]
	public void ShotsBreakTheWallAfterFourHitsKillTheHenAndAGrenadeShattersTheTower() {
		Started(0);
		Do("press fireButton", "wait 0.5");
		Do("aim CementWall");
		for (int i = 0; i < 4; i++)
			Do("event " + P + " fireBullet", "wait 0.3");
		Assert.Null(GameObject.Find("CementWall"));
		Do("aim Hen");
		Do("event " + P + " fireBullet", "wait 0.3");
		Assert.False(GameObject.Find("Hen").GetComponent<Collider>().enabled);
		// The camera settles behind the player standing up again before the throw is aimed.
		Do("release fireButton", "wait 1");
		Do("aim TowerPart0");
		Do("click grenadeBtn", "event " + P + " ActivateGrenadeViaAnimation", "event " + P + " ThrowGrenadeViaAnimation", "wait 2.5");
		Assert.False(GameObject.Find("TowerPart0").GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void AHeadShotIsCountedOnceNotForABulletReachingTheDeadAndNotAgainInTheNextMission() {
		Started(0);
		int headShots = Board().HeadShots;
		Do("press fireButton", "wait 0.5");
		Do("aim Enemy_1_1(Clone)/Head");
		// Two shots in flight: the first kills (100 on type 1), the second reaches the dead.
		Do("event " + P + " fireBullet", "event " + P + " fireBullet", "wait 0.5");
		Assert.Equal(1, Data().HeadShot);
		Assert.Equal(headShots + 1, Board().HeadShots);

		LevelJsonParsor.getInstance().SelectLevel(0, 1);
		LoadingScript.sceenName = "TownMap";
		Application.LoadLevel("LoadingScene");
		Do("wait 4", "key Mouse0", "wait 4", "press fireButton", "wait 0.5");
		// A type 2 enemy takes 50 a head shot.
		Shoot("Enemy_2_3", true);
		Assert.Equal(50, Enemy("Enemy_2_3").enemyScript.int_Health);
		Assert.Equal(2, Data().HeadShot);
	}

	[Fact]
	public void TheCheckpointHoldsWhileAnEnemyLives() {
		Started(0);
		Do("press fireButton", "wait 0.5");
		Shoot("Enemy_1_1", true);
		Do("wait 2");
		Assert.False(Player().IsPlayerRunning());
		Shoot("Enemy_1_2", true);
		Do("wait 1.2");
		Assert.True(Player().IsPlayerRunning());
		Assert.NotNull(GameObject.Find("Enemy_2_1(Clone)"));
	}

	[Fact]
	public void TheBombGoingOffWhenTheTimeIsOverFailsTheMission() {
		Started(2);
		float frame = EngineHost.FrameTime;
		EngineHost.FrameTime = 0.1f;
		try {
			Do("wait 170");
			Assert.DoesNotContain("screen dieScreen", Do("show"));
			Do("wait 8");
		} finally {
			EngineHost.FrameTime = frame;
		}
		string shown = Do("show");
		Assert.Contains("label timer: 00 : 00 : 00", shown);
		Assert.Contains("screen dieScreen", shown);
		Assert.Equal(0f, Time.timeScale);
	}
}
