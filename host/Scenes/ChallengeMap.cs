using System;
using System.Collections.Generic;
using UnityEngine;

// The challenge map ("ChallengeMap", map type 8): the wave level that ChallengeLevelJsonParsor chose, run by
// ChallengeModeManager (on "ChallengeModeManager", the name PlayerCamera finds it by, with AssetBundleDataInitializer)
// with LevelManager (tagged LevelManager) and TargetHandler. A part of FootMap: the same prefabs, ground, camera and
// UI helpers as the maps on foot. Under "UI Root": the loading view, the HUD (ChallengeModeManager.mainParentTrans,
// its buttons and labels named after the manager's fields, the score in scoreLabel) and the screens named after its
// fields: victoryScreen (ChallengeVictoryScreen, ChVictory_ labels; its ChallengeVictoryAnimation on
// "ChallengeVictoryAnimation" shows one part more at each `event ChallengeVictoryAnimation DelayAndActivate`, the
// clips' event, the 14th part being ChVictory_continueBtn), dieScreen (Fail_), pauseScreen (Pause_), the quick-buy
// screens and the coin and dollar packs, as on the other maps. Commands as there; after the last wave's last kill,
// `event Player_New(Clone) OnVictoryAnimationCompleted` (the victory clip's end) ends the level.
public static partial class FootMap {
	static readonly string[] challengeButtons = { "fireButton", "takeShootBtn", "reloadBtn", "bazookaBtn", "zoomBtn", "moveLeftBtn",
		"moveRightBtn", "swipeBtn", "grenadeBtn", "changeGunBtn", "airStrickBtn", "medicineBtn", "cornerBtn", "environmentWeaponBtn", "pauseBtn" };

	public static void BuildChallenge() {
		RegisterPrefabs();
		UnsetTargets();
		GameObject ground = Box("Ground", null, new Vector3(0f, -0.5f, 0f), new Vector3(400f, 1f, 400f));
		ground.tag = "Ground";
		ground.AddComponent<BulletHitEffect>();

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().cullingMask = ~(1 << UILayer);
		camera.AddComponent<CameraShake>().enabled = false;
		PlayerCamera playerCamera = camera.AddComponent<PlayerCamera>();
		playerCamera.isChallengeMode = true;
		Transform pointer = Obj("Pointer", camera).transform;
		pointer.localPosition = new Vector3(0f, 0f, 30f);

		SettingsControl audio = new GameObject("GameAudio").AddComponent<SettingsControl>();
		audio.bgMusicAudioSource = playerCamera.bgMusicAudioSource = Obj("BgMusic", audio.gameObject).AddComponent<AudioSource>();
		audio.bgShootingAudioSource = playerCamera.bgShootingSource = Obj("BgShooting", audio.gameObject).AddComponent<AudioSource>();

		uiRoot = new GameObject("UI Root");
		uiRoot.layer = UILayer;
		uiRoot.transform.position = new Vector3(0f, -1000f, 0f);
		GameObject uiCamera = Obj("UICamera", uiRoot);
		Camera ui = uiCamera.AddComponent<Camera>();
		ui.orthographic = true;
		ui.cullingMask = 1 << UILayer;
		uiCamera.AddComponent<UICamera>();

		GameObject lm = new GameObject("LevelManager");
		lm.tag = "LevelManager";
		LevelManager levelManager = lm.AddComponent<LevelManager>();
		// The last kill's victory clip completes the target through it (PlayerControlerScript.OnTargetCompleted).
		new GameObject("TargetHandler").AddComponent<TargetHandler>();

		GameObject cm = new GameObject("ChallengeModeManager");
		ChallengeModeManager c = cm.AddComponent<ChallengeModeManager>();
		AssetBundleDataInitializer bundle = c.bundelDataInitilizer = cm.AddComponent<AssetBundleDataInitializer>();
		c.levelManager = levelManager;
		c.mainCameraGameObj = camera;
		c.uiCameraGameObj = uiCamera;
		c.pointer = bundle.pointer = pointer;
		c.loadingGameObj = Screen("LoadingScreen", true);
		Label("LoadingLabel", c.loadingGameObj, "Tap to start");
		ChallengeHud(c);
		ChallengeScreens(c);

		levelManager.enemyTexture = new Texture[] { new Texture { name = "PakistanArmy" }, new Texture { name = "IndiaArmy" } };
		levelManager.grenadeAlertGameObj = c.grenadeAlertGameObj;
		levelManager.enemyUI = new EnemyUI {
			uiCamera = ui, uiParent = c.mainParentTrans,
			headShotLabel = Prefabs.Load(HeadShotLabelPath).GetComponent<UILabel>(),
			healthBarGameObjPrefab = Prefabs.Load(HealthBarPath)
		};
		levelManager.airStrikeGroundPrefab = Prefabs.Load(EffectPath + "AirStrikeGround").transform;
		levelManager.airStrikeWaterPrefab = Prefabs.Load(EffectPath + "AirStrikeWater").transform;

		bundle.gunsPrefab = new List<string>(StoreJsonParsor.GetInstance().GetListOfGuns().Keys).ConvertAll(GunPrefab).ToArray();
		bundle.playerBulletPrefab = Prefabs.Load(PlayerBulletPath).GetComponent<PlayerBullet>();
		c.bazookaPrefab = Prefabs.Load(BazookaPath).GetComponent<BazookaManager>();
		c.grenadePrefab = Prefabs.Load(GrenadePath).GetComponent<Grenade>();
		c.stonePrefab = Prefabs.Load(StonePath).GetComponent<Stone>();
		c.airPlanePrefab = Prefabs.Load(AirPlanePath).transform;

		new GameObject("InApp").AddComponent<InAppListener>().isIngame = true;
	}

	// The HUD: the buttons named after their fields, the stock, bullet and score labels, the life bar, the pointer,
	// the corner menu and the gun panel (one button per owned gun, each with its Sprite, Name and Gun).
	static void ChallengeHud(ChallengeModeManager c) {
		GameObject hud = Screen("HUD", true);
		c.mainParentTrans = hud.transform;
		foreach (string field in challengeButtons)
			typeof(ChallengeModeManager).GetField(field).SetValue(c, Button(field, hud));
		Obj("Sprite", c.takeShootBtn.gameObject).AddComponent<UISprite>();
		c.environmentWeaponBtn.gameObject.SetActive(false);
		c.grenadeLable = Label("grenadeLable", c.grenadeBtn.gameObject, "");
		c.bazookaLable = Label("bazookaLable", c.bazookaBtn.gameObject, "");
		c.airStrikeLable = Label("airStrikeLable", c.airStrickBtn.gameObject, "");
		c.medicalLable = Label("medicalLable", c.medicineBtn.gameObject, "");
		c.noOfBulletsLable = Label("noOfBulletsLable", hud, "");
		c.scoreGameObj = Obj("scoreGameObj", hud);
		c.scoreLabel = Label("scoreLabel", c.scoreGameObj, "0");

		c.healthGameObj = Obj("healthGameObj", hud);
		c.lifeRemainingBGSprite = Obj("lifeRemainingBGSprite", c.healthGameObj).AddComponent<UISprite>();
		c.lifeRemainigSprite = Obj("lifeRemainigSprite", c.healthGameObj).AddComponent<UISprite>();
		c.pointerSprite = Obj("pointerSprite", hud).AddComponent<UISprite>();
		c.pointerAnimator = c.pointerSprite.gameObject.AddComponent<Animator>();
		c.bloodSpot = Obj("bloodSpot", hud, false).AddComponent<UITexture>();
		c.grenadeAlertGameObj = Obj("grenadeAlertGameObj", hud, false);
		c.sniperZoomGameObj = Obj("sniperZoomGameObj", hud, false);
		c.outArrow = Obj("outArrow", c.cornerBtn.gameObject);
		c.inArrow = Obj("inArrow", c.cornerBtn.gameObject, false);
		c.cornerInsideBnt = Obj("cornerInsideBnt", hud, false);
		c.tween = c.cornerInsideBnt.AddComponent<TweenPosition>();
		c.tween.enabled = false;

		c.gunPanel = Obj("GunPanel", hud);
		c.gunPanelBtn = new GameObject[5];
		for (int i = 0; i < c.gunPanelBtn.Length; i++) {
			GameObject b = c.gunPanelBtn[i] = Button("GunPanel_gun" + (i + 1), c.gunPanel).gameObject;
			b.AddComponent<Gun>();
			Obj("Sprite", b).AddComponent<UISprite>();
			Localized(Label("Name", b, ""));
		}
	}

	// The screens the manager opens, each a hidden direct child of the UI root named after its field.
	static void ChallengeScreens(ChallengeModeManager c) {
		c.screens = Screen("Screens", false);
		GameObject coinPacks = Screen("InGameCoinInApp", false), dollarPacks = Screen("InGameDollarInApp", false);
		InGameInApp coins = Packs(coinPacks, "CoinInApp_", new[] { "coin_1", "coin_2", "coin_3" }, new[] { 10, 30, 80 }, true);
		InGameInApp dollars = Packs(dollarPacks, "DollarInApp_", new[] { "coin_8", "coin_65" }, new[] { 5000, 50000 }, false);
		c.grenadeBuyScreen = QuickBuy<InGameGrenadeBuy>("grenadeBuyScreen", "GrenadeBuy_", 5, 150, 10, 2, coinPacks, coins, dollarPacks, dollars);
		c.bazookaBuyScreen = QuickBuy<InGameBazookaBuy>("bazookaBuyScreen", "BazookaBuy_", 1, 400, 3, 1, coinPacks, coins, dollarPacks, dollars);
		c.airStrikeBuyScreen = QuickBuy<InGameAirStrikeBuy>("airStrikeBuyScreen", "AirStrikeBuy_", 1, 500, 2, 2, coinPacks, coins, dollarPacks, dollars);
		c.medicalBuyScreen = QuickBuy<InGameMedicalKitBuy>("medicalBuyScreen", "MedicalBuy_", 1, 100, 5, 2, coinPacks, coins, dollarPacks, dollars);

		// The victory screen: its animation shows the title, then each caption and count, the score, the grenades and
		// dollars won, and last the continue button.
		GameObject victory = c.victoryScreen = Screen("victoryScreen", false);
		ChallengeVictoryScreen v = c.victoryScreenScript = victory.AddComponent<ChallengeVictoryScreen>();
		ChallengeVictoryAnimation a = Obj("ChallengeVictoryAnimation", victory).AddComponent<ChallengeVictoryAnimation>();
		Func<string, string, GameObject> part = (name, text) => {
			GameObject go = Label("ChVictory_" + name, victory, text).gameObject;
			go.SetActive(false);
			return go;
		};
		a.topAnchor = part("title", "WAVES CLEARED");
		a.headShotLabel = part("headShotCaption", "Head shots");
		v.noOfHeadShotsLabel = (a.noOfheadShotAchieved = part("noOfHeadShots", "")).GetComponent<UILabel>();
		a.enemy_1Label = part("enemy1Caption", "Soldiers");
		v.noOfEnemy_1_KilledLabel = (a.noOfenemy_1Achieved = part("noOfEnemy1", "")).GetComponent<UILabel>();
		a.enemy_2Label = part("enemy2Caption", "Naiks");
		v.noOfEnemy_2_KilledLabel = (a.noOfenemy_2Achieved = part("noOfEnemy2", "")).GetComponent<UILabel>();
		a.enemy_3Label = part("enemy3Caption", "Commandos");
		v.noOfEnemy_3_KilledLabel = (a.noOfenemy_3Achieved = part("noOfEnemy3", "")).GetComponent<UILabel>();
		a.totalRewardLabel = part("rewardCaption", "Score and reward");
		v.totalScoreLabel = (a.scoreAchieved = part("totalScore", "")).GetComponent<UILabel>();
		a.grenadeAchieved = part("grenades", "3");
		v.totalRewardLabel = (a.dollarAchieved = part("totalReward", "")).GetComponent<UILabel>();
		a.continueButton = Button("ChVictory_continueBtn", victory).gameObject;
		a.continueButton.SetActive(false);
		v.continueButton = a.continueButton.GetComponent<UIButton>();

		c.dieScreen = Screen("dieScreen", false);
		LevelFailScreen f = c.dieScreen.AddComponent<LevelFailScreen>();
		f.screen = c.dieScreen;
		f.dieBtn = Button("Fail_dieBtn", c.dieScreen);
		f.doctorBtn = Button("Fail_doctorBtn", c.dieScreen);
		f.watchVideoBtn = Button("Fail_watchVideoBtn", c.dieScreen);
		f.watchVideoLable = Label("Fail_watchVideoLable", f.watchVideoBtn.gameObject, "Watch video");
		f.inGameCoin = coinPacks;
		f.inGameCoinInappScript = coins;

		c.pauseScreen = Screen("pauseScreen", false);
		PauseScreen p = c.pauseScreenScript = c.pauseScreen.AddComponent<PauseScreen>();
		p.pauseScreen = c.pauseScreen;
		p.continueBtn = Button("Pause_continueBtn", c.pauseScreen);
		p.settingBtn = Button("Pause_settingBtn", c.pauseScreen);
		p.menuBtn = Button("Pause_menuBtn", c.pauseScreen);
		p.settingScreen = Screen("settingScreen", false);
	}
}
