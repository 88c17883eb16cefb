using UnityEngine;

// The tank map scenes ("TankMap_1", "TankMap_2"; map types 6 and 7): TankManager with its HUD and screens, the
// gunner camera (TankCamera, tagged MainCamera), a ground, a checkpoint trigger halfway to each later checkpoint
// (placed from the chosen mission's data, as the map's own would be), a decor tank driving its waypoints
// (TankEnvironment), and the tank prefabs TankManager instantiates. Tanks face +z; their hull box sits above the
// ground (top at y -1) so shots aimed at a tank's pivot meet its hull. The player's tank and the triggers are on
// layer 20, the layer PlayerTank's aim ray leaves out.
// Commands: `key Mouse0` (a tap) starts the level; a finger dragged on the screen (a Moved touch, Input.AddTouch)
// turns the camera and so the turret; the HUD buttons are named after TankManager's fields (click fireButton,
// takePoseButton, shieldButton, airStrikeButton, medicalButton, pauseButton, topRightCornerButton); the screens
// are PauseScreen (with SettingScreen), LevelFailScreen, VictoryScreen, ShieldBuyScreen, AirStrikeBuyScreen,
// MedicalKitBuyScreen, InGameCoinInApp and InGameDollarInApp, their buttons prefixed by the screen's name. The
// victory screen shows its parts one by one as each part's animation ends, which nothing here plays:
// `event VictoryScreen DelayAndActivate` stands for each end (up to seven, by the medals won, bring continue).
public static class TankMap {
	const int PlayerTankLayer = 20, UILayer = 5;
	static SettingsControl audio;

	public static void Build() {
		Box("Ground", null, new Vector3(0f, -1.5f, 0f), new Vector3(600f, 1f, 600f));

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraShake>().enabled = false;
		TankCamera tankCamera = camera.AddComponent<TankCamera>();
		Obj("AimTarget", camera).transform.localPosition = new Vector3(0f, 0f, 50f);

		audio = Add<SettingsControl>(new GameObject("GameAudio"));
		audio.bgMusicAudioSource = tankCamera.bgMusicAudioSource = Add<AudioSource>(Obj("BgMusic", audio.gameObject));
		audio.bgShootingAudioSource = tankCamera.bgShootingSource = Add<AudioSource>(Obj("BgShooting", audio.gameObject));

		TankLevelScript level = TankLevelJsonParser.getInstance().getTankLevel();
		TankCheckPointScript[] cps = level != null ? level.getTankCheckPoints() : new TankCheckPointScript[0];
		for (int i = 1; i < cps.Length; i++) {
			GameObject trigger = new GameObject("CheckPointTrigger_" + i);
			trigger.layer = PlayerTankLayer;
			Vector3 from = cps[i - 1].getPlayer().getFinalPosition(), to = cps[i].getPlayer().getFinalPosition();
			trigger.transform.position = (from + to) * 0.5f;
			BoxCollider box = Add<BoxCollider>(trigger);
			box.isTrigger = true;
			box.size = new Vector3(20f, 6f, 4f);
			Add<CheckPointTrigger>(trigger);
		}
		EnvironmentTank();

		// Two UI roots as two cameras draw them, on the UI layer far below the ground (their buttons' colliders out
		// of the battle's way): the loading view, and the game's UI, whose camera TankManager switches off while
		// loading (here the root carries the camera, so switching it off hides the game's UI).
		GameObject loading = Obj("LoadingScreen", UIRoot());
		Label("LoadingLabel", loading, "Tap to start");
		GameObject root = UIRoot();
		GameObject uiCamera = root;
		Camera ui = Add<Camera>(uiCamera);
		ui.orthographic = true;
		ui.cullingMask = 1 << UILayer;
		camera.GetComponent<Camera>().cullingMask = ~(1 << UILayer);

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
		InGameInApp coins = Packs("InGameCoinInApp", root, new[] { "coin_1", "coin_2", "coin_3" }, new[] { 10, 30, 80 }, true);
		InGameInApp dollars = Packs("InGameDollarInApp", root, new[] { "coin_8", "coin_65" }, new[] { 5000, 50000 }, false);
		m.shieldScreenGameObj = QuickBuy<InGameShieldBuy>("ShieldBuyScreen", root, 1, 300, 3, 2, coins, dollars);
		m.airStrikeScreenGameObj = QuickBuy<InGameAirStrikeBuy>("AirStrikeBuyScreen", root, 1, 500, 2, 2, coins, dollars);
		m.medicalScreenGameObj = QuickBuy<InGameMedicalKitBuy>("MedicalKitBuyScreen", root, 1, 100, 5, 2, coins, dollars);

		GameObject pause = Obj("PauseScreen", root, false);
		PauseScreen p = Screen<PauseScreen>(pause);
		m.pauseScreenGameObj = p.pauseScreen = pause;
		m.pauseScreenScript = p;
		p.targetLable = Label("Pause_targetLable", pause, "");
		p.targetLocalization = Add<UILocalize>(p.targetLable.gameObject);
		Add<Fix3dTextCS>(p.targetLable.gameObject);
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
		f.inGameCoin = coins.gameObject;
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
			Add<Fix3dTextCS>(v.objectivesList[i].gameObject);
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
		s.musicSlider = Slider("Settings_musicSlider", go, 1);
		s.soundSlider = Slider("Settings_soundSlider", go, 2);
		s.cameraSlider = Slider("Settings_cameraSlider", go, 3);
		return go;
	}

	// A settings slider: SliderHandler follows the slider's onChange list, as the scene wires it.
	static SliderHandler Slider(string name, GameObject parent, int type) {
		GameObject go = Obj(name, parent);
		SliderHandler h = Add<SliderHandler>(go);
		h.slider = Add<UISlider>(go);
		h.typeOfSlider = type;
		h.settingsControl = audio;
		EventDelegate.Add(h.slider.onChange, h.OnValueChange);
		return h;
	}

	// A quick-buy screen with two rows (NAME_item1 for dollars, NAME_item2 for coins); buttons NAME_buyBtn, NAME_backBtn.
	static GameObject QuickBuy<T>(string name, GameObject root, int dollarQuantity, int dollarCost, int coinQuantity, int coinCost,
		InGameInApp coins, InGameInApp dollars) where T : InGameStoreScreen {
		GameObject go = Obj(name, root, false);
		T s = Screen<T>(go);
		s.screen = go;
		s.buyBtn = Button(name + "_buyBtn", go).gameObject;
		s.backBtn = Button(name + "_backBtn", go).gameObject;
		s.inGameCoinInappScreen = coins.gameObject;
		s.inGameDollorInappScreen = dollars.gameObject;
		s.inGameCoinInappScript = coins;
		s.inGameDollorInappScript = dollars;
		Row(s, name + "_item1", dollarQuantity, dollarCost, false);
		Row(s, name + "_item2", coinQuantity, coinCost, true);
		return go;
	}

	static void Row(InGameStoreScreen store, string name, int quantity, int cost, bool inCoins) {
		GameObject row = Button(name, store.gameObject).gameObject;
		InGameItems item = Add<InGameItems>(row);
		item.store = store;
		item.btn = row;
		item.quantity = quantity;
		item.cost = cost;
		item.isCostInCoins = inCoins;
		item.coin = Obj("coin", row);
		item.dollar = Obj("dollar", row);
		item.highlite = Obj("highlite", row, false);
		Label("cost", row, cost + "");
	}

	// The coin or dollar packs bought for real money (through the billing stand-in); buttons NAME_buyBtn,
	// NAME_backBtn, NAME_item1...
	static InGameInApp Packs(string name, GameObject root, string[] skus, int[] quantities, bool isCoin) {
		GameObject go = Obj(name, root, false);
		InGameInApp s = Screen<InGameInApp>(go);
		s.inAppScreen = go;
		s.buyBtn = Button(name + "_buyBtn", go).gameObject;
		s.backBtn = Button(name + "_backBtn", go).gameObject;
		for (int i = 0; i < skus.Length; i++) {
			GameObject row = Button(name + "_item" + (i + 1), go).gameObject;
			InGameMoneyItem item = Add<InGameMoneyItem>(row);
			item.sku = skus[i];
			item.isCoin = isCoin;
			item.quantity = quantities[i];
			item.btn = row;
			item.highlite = Obj("highlite", row, false);
			item.inappScreenScript = s;
		}
		return s;
	}

	// ---- Prefabs (assets: not in the scene until TankManager instantiates them) ----

	static T Prefab<T>(System.Func<T> make) where T : Component {
		return Prefab(() => make().gameObject).GetComponent<T>();
	}

	static GameObject Prefab(System.Func<GameObject> make) {
		return EngineHost.BuildPrefab(() => {
			GameObject go = make();
			Placeholders.Fill(go);
			return go;
		});
	}

	// A tank: body (Rigidbody, Tank, the script), four wheel colliders and their meshes, the chain, turret, head and
	// the missile spawn point in front of the hull.
	static T Tank<T>(string name, string tag, bool health = true) where T : TankBase {
		GameObject go = new GameObject(name);
		go.tag = tag;
		Add<Rigidbody>(go).mass = 5f;
		T t = Add<T>(go);
		if (health) t.tank = Add<Tank>(go);
		t.maxTorque = 50f;
		t.tankMaxSpeed = 30f;
		t.tankMaxReverseSpeed = 10f;
		WheelCollider[] wheels = new WheelCollider[4];
		t.wheelTrans = new Transform[4];
		for (int i = 0; i < 4; i++) {
			Vector3 at = new Vector3(i % 2 == 0 ? -1.5f : 1.5f, -0.5f, i < 2 ? 2f : -2f);
			wheels[i] = Add<WheelCollider>(Obj("Wheel" + i, go, true, at));
			t.wheelTrans[i] = Obj("WheelMesh" + i, go, true, at).transform;
		}
		t.wheelFL = wheels[0];
		t.wheelFR = wheels[1];
		t.wheelRL = wheels[2];
		t.wheelRR = wheels[3];
		GameObject chain = Obj("Chain", go);
		Add<MeshRenderer>(chain);
		t.tankChain = Add<TextureOffset>(chain);
		t.wheelDustEffectGameObj = Obj("WheelDust", go, false);
		t.tankTurret = Obj("Turret", go, true, new Vector3(0f, 1f, 0f)).transform;
		t.tankHead = Obj("Head", t.tankTurret.gameObject).transform;
		t.missileSpawnPoint = Obj("MissileSpawnPoint", t.tankHead.gameObject, true, new Vector3(0f, 0f, 6.5f)).transform;
		t.muzzleFlash = Obj("MuzzleFlash", t.missileSpawnPoint.gameObject, false);
		return t;
	}

	// The hull's hit box (and, for enemies, the turret's and the one EnemyTank turns on when it stops).
	static BoxCollider Box(string name, GameObject parent, Vector3 at, Vector3 size) {
		BoxCollider box = Add<BoxCollider>(Obj(name, parent, true, at));
		box.size = size;
		return box;
	}

	static PlayerTank PlayerTank() {
		PlayerTank t = Tank<PlayerTank>("PlayerTank", "PlayerTank");
		// The hull's box, on the tank itself, stays on while the tank drives (CheckPointTrigger asks for a collider
		// tagged PlayerTank); the turret's box is the body collider TankBase switches off while moving.
		BoxCollider hull = Add<BoxCollider>(t.gameObject);
		hull.center = new Vector3(0f, 0.5f, 0f);
		hull.size = new Vector3(3f, 2f, 6f);
		t.bodyCollider = new[] { Box("TurretBox", t.tankTurret.gameObject, new Vector3(0f, 0.6f, 0f), new Vector3(2f, 1.2f, 2.5f)) };
		foreach (Transform part in t.GetComponentsInChildren<Transform>(true))
			part.gameObject.layer = PlayerTankLayer;
		// Missile finds the player by the tag "Player" (for the camera shake of near hits).
		Obj("Player", t.gameObject).tag = "Player";
		t.missilePrefab = Missile("PlayerMissile", "PlayerBullet", true);
		// The shield has a body of its own, so a missile meeting it hits the shield, not the tank; it is wide
		// enough that a missile reaches it a step (1.8 units) before the hull, and ends before the spawn point.
		t.shieldGameObj = Obj("Shield", t.gameObject, false, new Vector3(0f, 0.5f, 0f));
		t.shieldGameObj.tag = "Shield";
		t.shieldGameObj.layer = PlayerTankLayer;
		Add<Rigidbody>(t.shieldGameObj).isKinematic = true;
		Add<BoxCollider>(t.shieldGameObj).size = new Vector3(6f, 3f, 11f);
		t.airStrikeEffect = Obj("AirStrikeEffect", t.gameObject, false);
		return t;
	}

	static EnemyTank EnemyTank() {
		EnemyTank t = Tank<EnemyTank>("EnemyTank", "EnemyTank");
		t.bodyCollider = new[] {
			Box("Hull", t.gameObject, new Vector3(0f, 0.5f, 0f), new Vector3(3f, 2f, 6f)),
			Box("TurretBox", t.tankTurret.gameObject, new Vector3(0f, 0.6f, 0f), new Vector3(2f, 1.2f, 2.5f)),
			Box("Body", t.gameObject, new Vector3(0f, 0.5f, 0f), new Vector3(3.2f, 2.2f, 6.2f))
		};
		t.missilePrefab = Missile("EnemyMissile", "EnemyBullet", false);
		// The health bar over the tank: EnemyTank shrinks the bar and hides its holder when the tank dies.
		GameObject health = Obj("HealthBar", t.gameObject, true, new Vector3(0f, 3f, 0f));
		t.healthBar = Obj("Bar", health).transform;
		t.tankNameMesh = Add<TextMesh>(Obj("TankName", health));
		t.damageTankTrans = Obj("DamagedTank", t.gameObject, false).transform;
		return t;
	}

	// A team-mate's tank; its TankCube (with a body of its own, so missiles hit the cube) carries the health
	// the enemies shoot at, and stays in the scene as their target while the tank is hidden.
	static TeamMateTank TeamMateTank() {
		TeamMateTank t = Tank<TeamMateTank>("TeamMateTank", "Untagged", false);
		GameObject cube = Obj("TankCube", t.gameObject, true, Vector3.zero);
		cube.tag = "TankCube";
		Add<Rigidbody>(cube).isKinematic = true;
		Box("Hull", cube, new Vector3(0f, 0.5f, 0f), new Vector3(3f, 2f, 6f));
		t.tank = Add<Tank>(cube);
		t.tankCube = Add<TankCube>(cube);
		return t;
	}

	// A tank missile: flies where it faces (Missile sets its speed) and explodes on the first thing it meets.
	static GameObject Missile(string name, string layer, bool byPlayer) {
		GameObject go = new GameObject(name);
		go.layer = LayerMask.NameToLayer(layer);
		Rigidbody rb = Add<Rigidbody>(go);
		rb.useGravity = false;
		Add<BoxCollider>(go).size = new Vector3(0.3f, 0.3f, 0.3f);
		Missile m = Add<Missile>(go);
		m.missileTrans = go.transform;
		m.obj = go;
		m.missileRigidBody = rb;
		m.isThrownByPlayer = byPlayer;
		m.groundHitEffectPrefab = new GameObject("MissileGroundExplosion");
		m.waterHitEffectPrefab = new GameObject("MissileWaterExplosion");
		m.tankMissileHitEffectPrefab = new GameObject("TankHitExplosion");
		return go;
	}

	// A decor tank far off the battle, driving round its waypoints (TankEnvironment starts itself in Awake).
	static void EnvironmentTank() {
		TankEnvironment t = Tank<TankEnvironment>("EnvironmentTank", "Untagged");
		t.transform.position = new Vector3(-60f, 0f, 0f);
		GameObject route = new GameObject("EnvironmentTankRoute");
		Vector3[] points = { new Vector3(-60f, 0f, 0f), new Vector3(-60f, 0f, 80f), new Vector3(-90f, 0f, 80f),
			new Vector3(-90f, 0f, 0f) };
		t.wayPointTrans = new Transform[points.Length];
		for (int i = 0; i < points.Length; i++) {
			t.wayPointTrans[i] = Obj("WayPoint" + i, route).transform;
			t.wayPointTrans[i].position = points[i];
		}
	}

	// ---- Helpers ----

	static GameObject UIRoot() {
		GameObject root = new GameObject("UI Root");
		root.layer = UILayer;
		root.transform.position = new Vector3(0f, -1000f, 0f);
		return root;
	}

	static GameObject Obj(string name, GameObject parent, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.layer = parent.layer;
		}
		go.SetActive(active);
		return go;
	}

	static GameObject Obj(string name, GameObject parent, bool active, Vector3 localPosition) {
		GameObject go = Obj(name, parent, active);
		go.transform.localPosition = localPosition;
		return go;
	}

	static T Add<T>(GameObject go) where T : Component {
		return go.AddComponent<T>();
	}

	static T Screen<T>(GameObject go) where T : ScreenScript {
		T s = Add<T>(go);
		Add<BackPressCheck>(go).screen = s;
		return s;
	}

	// A button with the collider that Manager.SetButtonState switches.
	static UIButton Button(string name, GameObject parent) {
		GameObject go = Obj(name, parent);
		Add<BoxCollider>(go);
		return Add<UIButton>(go);
	}

	static UILabel Label(string name, GameObject parent, string text) {
		UILabel l = Add<UILabel>(Obj(name, parent));
		l.text = text;
		return l;
	}
}
