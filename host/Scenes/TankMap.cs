using UnityEngine;
using static SceneParts;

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
	const int PlayerTankLayer = 20;

	public static void Build() {
		Box("Ground", null, new Vector3(0f, -1.5f, 0f), new Vector3(600f, 1f, 600f));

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
		Screens(m, root, audio);
		m.playerTankPrefab = Prefab(PlayerTank);
		m.enemyTankPrefab = Prefab(EnemyTank);
		m.teamMateTankPrefab = Prefab(TeamMateTank);
		m.airPlanePrefab = Prefabs.Build(() => {
			GameObject plane = new GameObject("AirPlane");
			Add<AudioSource>(plane);
			return plane;
		}).transform;
		m.airStrikeGroundPrefab = Prefabs.Build(() => new GameObject("AirStrikeGroundEffect")).transform;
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

	static void Screens(TankManager m, GameObject root, SettingsControl audio) {
		InGameInApp coins = Packs(Screen<InGameInApp>("InGameCoinInApp", root), "InGameCoinInApp_", true);
		InGameInApp dollars = Packs(Screen<InGameInApp>("InGameDollarInApp", root), "InGameDollarInApp_", false);
		m.shieldScreenGameObj = QuickBuy(Screen<InGameShieldBuy>("ShieldBuyScreen", root), "ShieldBuyScreen_", 1, 300, 3, 2, coins, dollars);
		m.airStrikeScreenGameObj = QuickBuy(Screen<InGameAirStrikeBuy>("AirStrikeBuyScreen", root), "AirStrikeBuyScreen_", 1, 500, 2, 2,
			coins, dollars);
		m.medicalScreenGameObj = QuickBuy(Screen<InGameMedicalKitBuy>("MedicalKitBuyScreen", root), "MedicalKitBuyScreen_", 1, 100, 5, 2,
			coins, dollars);

		PauseScreen p = m.pauseScreenScript = Screen<PauseScreen>("PauseScreen", root);
		Pause(p);
		m.pauseScreenGameObj = p.pauseScreen;
		p.targetLable = Label("Pause_targetLable", p.pauseScreen);
		p.targetLocalization = Localized(p.targetLable, "", -11);
		p.settingScreen = Settings(Obj("SettingScreen", root, false), p.pauseScreen, audio);

		LevelFailScreen f = Screen<LevelFailScreen>("LevelFailScreen", root);
		Fail(f, coins);
		m.levelfailScreenGameObj = f.screen;

		VictoryScreen v = m.victoryScreenScript = Screen<VictoryScreen>("VictoryScreen", root);
		m.victoryScreenGameObj = Victory(v, v.gameObject).gameObject;
	}

	// ---- Prefabs (assets: not in the scene until TankManager instantiates them) ----

	static T Prefab<T>(System.Func<T> make) where T : Component {
		return Prefabs.Build(() => make().gameObject).GetComponent<T>();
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

	// A hidden screen of the game's UI, its ScreenScript with the BackPressCheck that sends it the back key.
	static T Screen<T>(string name, GameObject root) where T : ScreenScript {
		return SceneParts.Screen<T>(Obj(name, root, false));
	}
}
