using UnityEngine;

// The tank map scenes ("TankMap_1", "TankMap_2"; map types 6 and 7): TankManager with its HUD and screens,
// the gunner camera (TankCamera, tagged MainCamera), a ground, a checkpoint trigger on the way to each later
// checkpoint (placed from the chosen mission's data, as the map's own would be), a decor tank driving its
// waypoints (TankEnvironment), and the tank prefabs TankManager instantiates. Tanks face +z; their hull box sits
// above the ground (top at y -1) so shots aimed at a tank's pivot meet its hull. The player's tank is on layer 20,
// the layer PlayerTank's aim ray leaves out. Commands: `tap` starts the level; the HUD buttons are named after
// TankManager's fields (click fireButton, takePoseButton, shieldButton, airStrikeButton, medicalButton,
// pauseButton); screens: PauseScreen, LevelFailScreen, VictoryScreen, ShieldBuyScreen, AirStrikeBuyScreen,
// MedicalKitBuyScreen. The victory screen's steps wait for its elements' animations: `event VictoryScreen
// DelayAndActivate` stands for each animation's end.
public static class TankMap {
	const int PlayerTankLayer = 20;

	public static void Build() {
		new GameObject("Ground").AddComponent<BoxCollider>().size = new Vector3(600f, 1f, 600f);
		GameObject.Find("Ground").transform.position = new Vector3(0f, -1.5f, 0f);

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraShake>().enabled = false;
		TankCamera tankCamera = camera.AddComponent<TankCamera>();
		Obj("AimTarget", camera).transform.localPosition = new Vector3(0f, 0f, 50f);

		SettingsControl audio = Add<SettingsControl>(new GameObject("GameAudio"));
		audio.bgMusicAudioSource = tankCamera.bgMusicAudioSource = Add<AudioSource>(Obj("BgMusic", audio.gameObject));
		audio.bgShootingAudioSource = tankCamera.bgShootingSource = Add<AudioSource>(Obj("BgShooting", audio.gameObject));

		TankLevelScript level = TankLevelJsonParser.getInstance().getTankLevel();
		TankCheckPointScript[] cps = level != null ? level.getTankCheckPoints() : new TankCheckPointScript[0];
		for (int i = 1; i < cps.Length; i++) {
			GameObject trigger = new GameObject("CheckPointTrigger_" + i);
			trigger.transform.position = (cps[i - 1].getPlayer().getFinalPosition() + cps[i].getPlayer().getFinalPosition()) * 0.5f;
			BoxCollider box = Add<BoxCollider>(trigger);
			box.isTrigger = true;
			box.size = new Vector3(20f, 6f, 4f);
			Add<CheckPointTrigger>(trigger);
		}
		EnvironmentTank();

		GameObject root = new GameObject("UI Root");
		GameObject uiCamera = Obj("UICamera", root);
		Add<Camera>(uiCamera).orthographic = true;
		GameObject loading = Obj("LoadingScreen", root);
		Label("LoadingLabel", loading, "Tap to start");

		TankManager m = Add<TankManager>(new GameObject("TankManager"));
		m.mainCameraGameObj = camera;
		m.uiCameraGameObj = uiCamera;
		m.loadingGameObj = loading;
		m.cameraShake = camera.GetComponent<CameraShake>();
		Hud(m, root);
		Screens(m, root);
		m.playerTankPrefab = Prefab(PlayerTank);
		m.enemyTankPrefab = Prefab(EnemyTank);
		m.teamMateTankPrefab = Prefab(TeamMateTank);
		m.airPlanePrefab = Prefab(() => {
			GameObject plane = new GameObject("AirPlane");
			Add<AudioSource>(plane);
			return plane;
		}).transform;
		m.airStrikeGroundPrefab = Prefab(() => new GameObject("AirStrikeGroundEffect")).transform;
	}

	// The HUD: the controls shown while the tank stands at a checkpoint (nextCheckPointGameObjArray), inside the
	// panel hidden when the game ends and shown again on a revive (dieGameObjArray).
	static void Hud(TankManager m, GameObject root) {
		GameObject hud = Obj("GameHUD", root);
		GameObject controls = Obj("Controls", hud);
		m.dieGameObjArray = new[] { hud };
		m.nextCheckPointGameObjArray = new[] { controls };
		m.fireButton = Button("fireButton", controls);
		m.takePoseButton = Button("takePoseButton", controls);
		m.shieldButton = Button("shieldButton", controls);
		m.shieldLabel = Label("shieldLabel", m.shieldButton.gameObject, "");
		m.pointerTexture = Add<UITexture>(Obj("pointer", controls));
		m.pointerAnimator = Add<Animator>(m.pointerTexture.gameObject);
		m.pauseButton = Button("pauseButton", hud);
		m.topRightCornerButton = Button("topRightCornerButton", hud);
		m.topRightCornerSprite = Add<UISprite>(m.topRightCornerButton.gameObject);
		m.airStrikeButton = Button("airStrikeButton", hud);
		m.airStrikeLabel = Label("airStrikeLabel", m.airStrikeButton.gameObject, "");
		m.medicalButton = Button("medicalButton", hud);
		m.medicalLabel = Label("medicalLabel", m.medicalButton.gameObject, "");
		m.playerHealthSprite = Add<UISprite>(Obj("playerHealth", hud));
		m.playerHealthSprite.width = 200;
		m.timerGameObj = Obj("timer", hud, false);
		m.timerLabel = Label("timerLabel", m.timerGameObj, "");
		m.bloodEffect = Add<BloodEffect>(Obj("BloodEffect", hud));
		m.bloodEffect.bloodSpot = Add<UITexture>(Obj("bloodSpot", m.bloodEffect.gameObject));
	}

	static void Screens(TankManager m, GameObject root) {
		GameObject coinShop = Obj("InGameCoinScreen", root, false), dollarShop = Obj("InGameDollarScreen", root, false);
		InGameInApp coins = MoneyShop<InGameInApp>(coinShop, true), dollars = MoneyShop<InGameInApp>(dollarShop, false);

		m.shieldScreenGameObj = QuickBuy<InGameShieldBuy>("ShieldBuyScreen", root, coins, dollars);
		m.airStrikeScreenGameObj = QuickBuy<InGameAirStrikeBuy>("AirStrikeBuyScreen", root, coins, dollars);
		m.medicalScreenGameObj = QuickBuy<InGameMedicalKitBuy>("MedicalKitBuyScreen", root, coins, dollars);

		GameObject pause = Obj("PauseScreen", root, false);
		PauseScreen p = Screen<PauseScreen>(pause);
		m.pauseScreenGameObj = p.pauseScreen = pause;
		m.pauseScreenScript = p;
		p.targetLable = Label("Pause_targetLable", pause, "");
		p.targetLocalization = Add<UILocalize>(p.targetLable.gameObject);
		p.targetLocalization.t = -11;
		p.continueBtn = Button("Pause_continueBtn", pause);
		p.settingBtn = Button("Pause_settingBtn", pause);
		p.menuBtn = Button("Pause_menuBtn", pause);
		p.settingScreen = Settings(root, pause);

		GameObject fail = Obj("LevelFailScreen", root, false);
		LevelFailScreen f = Screen<LevelFailScreen>(fail);
		m.levelfailScreenGameObj = f.screen = fail;
		f.dieBtn = Button("Fail_dieBtn", fail);
		f.doctorBtn = Button("Fail_doctorBtn", fail);
		f.watchVideoBtn = Button("Fail_watchVideoBtn", fail);
		f.watchVideoLable = Label("Fail_watchVideoLable", f.watchVideoBtn.gameObject, "Watch video");
		f.inGameCoin = coinShop;
		f.inGameCoinInappScript = coins;

		GameObject victory = Obj("VictoryScreen", root, false);
		VictoryScreen v = Screen<VictoryScreen>(victory);
		m.victoryScreenGameObj = victory;
		m.victoryScreenScript = v;
		v.continueBtn = Button("Victory_continueBtn", victory).gameObject;
		v.continueBtn.SetActive(false);
		v.objectivesList = new UILabel[3];
		v.leftLables = new UILabel[3];
		for (int i = 0; i < 3; i++) {
			v.leftLables[i] = Label("Victory_leftLable" + (i + 1), victory, "");
			v.objectivesList[i] = Label("Victory_objective" + (i + 1), victory, "");
			Add<UILocalize>(v.objectivesList[i].gameObject);
		}
		VictoryScreenAnimation a = Add<VictoryScreenAnimation>(victory);
		v.vitoryScreenAnimation = a;
		a.continueButton = v.continueBtn;
	}

	// The in-game settings (sliders for music, sound and camera sensitivity), opened from the pause screen.
	static GameObject Settings(GameObject root, GameObject pause) {
		GameObject go = Obj("SettingScreen", root, false);
		SettingScreenScript s = Screen<SettingScreenScript>(go);
		s.screen = SettingScreenScript.IN_GAME_SCREEN;
		s.settingScreen = go;
		s.screenToGoBack = pause;
		s.crossBtn = Button("Settings_crossBtn", go);
		SettingsControl sc = Object.FindObjectOfTypeFirst();
		s.musicSlider = Slider("Settings_musicSlider", go, 1, sc);
		s.soundSlider = Slider("Settings_soundSlider", go, 2, sc);
		s.cameraSlider = Slider("Settings_cameraSlider", go, 3, sc);
		return go;
	}
}
