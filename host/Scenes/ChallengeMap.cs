using System;
using UnityEngine;
using static SceneParts;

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
	public static void BuildChallenge() {
		LevelManager levelManager = Setup(true);
		// The last kill's victory clip completes the target through it (PlayerControlerScript.OnTargetCompleted).
		new GameObject("TargetHandler").AddComponent<TargetHandler>();
		ChallengeModeManager c = Manager<ChallengeModeManager>();
		c.levelManager = levelManager;
		ChallengeHud(c);
		ChallengeScreens(c);
		Arm(levelManager, c.mainParentTrans, c.grenadeAlertGameObj);
	}

	// The HUD, as on the other maps, with the score.
	static void ChallengeHud(ChallengeModeManager c) {
		GameObject hud = Hud((object)c);
		c.mainParentTrans = hud.transform;
		c.scoreGameObj = Obj("scoreGameObj", hud);
		c.scoreLabel = Label("scoreLabel", c.scoreGameObj, "0");
		c.lifeRemainingBGSprite = Obj("lifeRemainingBGSprite", c.healthGameObj).AddComponent<UISprite>();
		c.lifeRemainigSprite = Obj("lifeRemainigSprite", c.healthGameObj).AddComponent<UISprite>();
	}

	// The screens the manager opens, each a hidden direct child of the UI root named after its field.
	static void ChallengeScreens(ChallengeModeManager c) {
		InGameInApp coins = QuickBuys(c);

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
		Fail(c.dieScreen.AddComponent<LevelFailScreen>(), coins);

		c.pauseScreen = Screen("pauseScreen", false);
		Pause(c.pauseScreenScript = c.pauseScreen.AddComponent<PauseScreen>());
		c.pauseScreenScript.settingScreen = Settings(Screen("settingScreen", false), c.pauseScreen, audio);
	}
}
