using System.Collections.Generic;
using UnityEngine;
using static SceneParts;

// The map scenes of the missions on foot ("BridgeMap", "TownMap", "ForestMap", "BunkerMap", "VillageMap"; map types
// 1-5): they differ only by name and by the mission LevelJsonParsor chose, so one builder makes them all. ModelScript
// (on "ModelScript", with AssetBundleDataInitializer) runs the mission with LevelManager (tagged LevelManager) and
// TargetHandler; the main camera (PlayerCamera, tagged MainCamera) and a ground collider; the UI under "UI Root":
// the HUD (ModelScript.mainParent, its buttons and labels named after ModelScript's fields), the loading view, and the
// screens ModelScript opens, named after its fields (victoryScreen, dieScreen, pauseScreen, grenadeBuyScreen,
// bazookaBuyScreen, airStrikeBuyScreen, medicalBuyScreen) and the coin and dollar packs (InGameCoinInApp,
// InGameDollarInApp); a few world props that shots and blasts hit, and the level pieces of the runs (Pieces). The
// prefabs are in FootMap.Prefabs.cs, the soldiers' animator controller (and the clips' events the `event` command sends)
// in FootMap.Animator.cs.
// Commands: `key Mouse0` (a tap) leaves the loading view; `press fireButton` / `release fireButton` hold the trigger
// and `event Player_New(Clone) fireBullet` is one shot; click grenadeBtn, bazookaBtn (then fireButton fires it),
// airStrickBtn, medicineBtn, changeGunBtn (then GunPanel_gun1..5), takeShootBtn, zoomBtn, reloadBtn, moveLeftBtn,
// moveRightBtn, pauseBtn (Pause_continueBtn, Pause_menuBtn...); on a quick-buy screen GrenadeBuy_item1 (for dollars)
// or GrenadeBuy_item2 (for coins) then GrenadeBuy_buyBtn or GrenadeBuy_backBtn (BazookaBuy_, AirStrikeBuy_,
// MedicalBuy_ alike); on the packs CoinInApp_item1..3 / DollarInApp_item1..2 then _buyBtn or _backBtn. Aiming is a
// finger dragged on the screen (Input.AddTouch), which `aim NAME` sends.
public static partial class FootMap {
	public static readonly string[] Names = { "BridgeMap", "TownMap", "ForestMap", "BunkerMap", "VillageMap" };
	static readonly string[] hudButtons = { "fireButton", "takeShootBtn", "reloadBtn", "bazookaBtn", "zoomBtn", "moveLeftBtn",
		"moveRightBtn", "swipeBtn", "grenadeBtn", "changeGunBtn", "airStrickBtn", "medicineBtn", "cornerBtn", "environmentWeaponBtn", "pauseBtn" };

	static GameObject uiRoot, camera, uiCamera;
	static SettingsControl audio;

	public static void Build(string name) {
		LevelManager levelManager = Setup(false);
		GameObject th = new GameObject("TargetHandler");
		TargetHandler target = th.AddComponent<TargetHandler>();
		ModelScript m = Manager<ModelScript>();
		Hud(m);
		Screens(m);

		// The target's parts: the bomb timer and the cannon alert show on the HUD.
		target.timerObj = Obj("BombTimer", m.mainParent.gameObject, false);
		target.timer = Label("timer", target.timerObj);
		target.tankAlertGameObj = Obj("tankAlertGameObj", m.mainParent.gameObject, false);
		target.enemyTankShootingPlayerPrefab = Prefabs.Load(CannonPath).GetComponent<EnemyTankShootingPlayer>();
		target.hostagePrefabList = new GameObject[] { Prefabs.Load(HostagePath + "1"), Prefabs.Load(HostagePath + "2") };
		target.bombPrefab = Prefabs.Load(EffectPath + "BombBlast");
		m.targetHandler = target;
		th.SetActive(false);

		levelManager.playerTeamMatePrefab = Prefabs.Load(TeamMatePath).transform;
		Arm(levelManager, m.mainParent, m.grenadeAlertGameObj);
	}

	// What every map on foot has: the ground (and the props, but on the challenge map), the main camera (PlayerCamera
	// follows the player; the pointer ahead of it is where shots go when the camera's ray meets nothing), the audio,
	// the UI root with its camera, and LevelManager, made before the manager so that its Awake and OnEnable (the
	// target lists' events) come first.
	static LevelManager Setup(bool challenge) {
		RegisterPrefabs();
		UnsetTargets();
		GameObject ground = Box("Ground", null, new Vector3(0f, -0.5f, 0f), new Vector3(400f, 1f, 400f)).gameObject;
		ground.tag = "Ground";
		ground.AddComponent<BulletHitEffect>();
		if (!challenge) Props();

		camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().cullingMask = ~(1 << UILayer);
		camera.AddComponent<CameraShake>().enabled = false;
		PlayerCamera playerCamera = camera.AddComponent<PlayerCamera>();
		playerCamera.isChallengeMode = challenge;
		Obj("Pointer", camera, true, new Vector3(0f, 0f, 30f));

		audio = new GameObject("GameAudio").AddComponent<SettingsControl>();
		audio.bgMusicAudioSource = playerCamera.bgMusicAudioSource = Obj("BgMusic", audio.gameObject).AddComponent<AudioSource>();
		audio.bgShootingAudioSource = playerCamera.bgShootingSource = Obj("BgShooting", audio.gameObject).AddComponent<AudioSource>();

		uiRoot = UIRoot();
		uiCamera = Obj("UICamera", uiRoot);
		Camera ui = uiCamera.AddComponent<Camera>();
		ui.orthographic = true;
		ui.cullingMask = 1 << UILayer;
		uiCamera.AddComponent<UICamera>();

		GameObject lm = new GameObject("LevelManager");
		lm.tag = "LevelManager";
		return lm.AddComponent<LevelManager>();
	}

	// The scene's manager, ModelScript or ChallengeModeManager (whose fields have the same names), on an object of its
	// name with AssetBundleDataInitializer: the cameras, the pointer, the loading view, the guns (one per store gun,
	// in the order AssetBundleDataInitializer pairs them with the asset bundle's gun prefabs) and the weapons.
	static T Manager<T>() where T : MonoBehaviour {
		GameObject go = new GameObject(typeof(T).Name);
		T script = go.AddComponent<T>();
		dynamic m = script;
		AssetBundleDataInitializer bundle = m.bundelDataInitilizer = go.AddComponent<AssetBundleDataInitializer>();
		m.mainCameraGameObj = camera;
		m.uiCameraGameObj = uiCamera;
		m.pointer = bundle.pointer = camera.transform.Find("Pointer");
		GameObject loading = Screen("LoadingScreen", true);
		m.loadingGameObj = loading;
		Label("LoadingLabel", loading, "Tap to start");
		bundle.gunsPrefab = new List<string>(StoreJsonParsor.GetInstance().GetListOfGuns().Keys).ConvertAll(GunPrefab).ToArray();
		bundle.playerBulletPrefab = Prefabs.Load(PlayerBulletPath).GetComponent<PlayerBullet>();
		m.bazookaPrefab = Prefabs.Load(BazookaPath).GetComponent<BazookaManager>();
		m.grenadePrefab = Prefabs.Load(GrenadePath).GetComponent<Grenade>();
		m.stonePrefab = Prefabs.Load(StonePath).GetComponent<Stone>();
		m.airPlanePrefab = Prefabs.Load(AirPlanePath).transform;
		return script;
	}

	// LevelManager's enemy textures, the enemies' health bars and head-shot labels on the HUD, the grenade alert and
	// the air strike's effects; then the billing listener.
	static void Arm(LevelManager levelManager, Transform hud, GameObject grenadeAlert) {
		levelManager.enemyTexture = new Texture[] { new Texture { name = "PakistanArmy" }, new Texture { name = "IndiaArmy" } };
		levelManager.grenadeAlertGameObj = grenadeAlert;
		levelManager.enemyUI = new EnemyUI {
			uiCamera = uiCamera.GetComponent<Camera>(), uiParent = hud,
			headShotLabel = Prefabs.Load(HeadShotLabelPath).GetComponent<UILabel>(),
			healthBarGameObjPrefab = Prefabs.Load(HealthBarPath)
		};
		levelManager.airStrikeGroundPrefab = Prefabs.Load(EffectPath + "AirStrikeGround").transform;
		levelManager.airStrikeWaterPrefab = Prefabs.Load(EffectPath + "AirStrikeWater").transform;
		new GameObject("InApp").AddComponent<InAppListener>().isIngame = true;
	}

	// The HUD (ModelScript.mainParent): hidden while the loading view shows; the life bar 200 wide for 200 health.
	static void Hud(ModelScript m) {
		m.mainParent = Hud((object)m).transform;
		m.environmentWeaponBtnBackGround = Obj("environmentWeaponBtnBackGround", m.environmentWeaponBtn.gameObject);
		m.environmentWeaponBtnBackGround.AddComponent<UISprite>();
		m.lifeReaminingBGSprite = Obj("lifeReaminingBGSprite", m.healthGameObj).AddComponent<UISprite>();
		m.lifeReaminingBGSprite.width = 200;
		m.lifeReaminingSprite = Obj("lifeReaminingSprite", m.healthGameObj).AddComponent<UISprite>();
		m.lifeReaminingSprite.width = 200;
	}

	// The HUD that ModelScript and ChallengeModeManager have alike, its parts named after their fields (the same in
	// both): the buttons, the stock and bullet labels, the life bar's holder, the pointer, the blood spot, the alerts,
	// the corner menu and the gun panel (one button per owned gun, each with its Sprite, Name and the Gun it stands for).
	static GameObject Hud(dynamic m) {
		GameObject hud = Screen("HUD", true);
		object manager = m;
		Dictionary<string, GameObject> b = new Dictionary<string, GameObject>();
		foreach (string field in hudButtons) {
			UIButton button = Button(field, hud);
			manager.GetType().GetField(field).SetValue(manager, button);
			b[field] = button.gameObject;
		}
		Obj("Sprite", b["takeShootBtn"]).AddComponent<UISprite>();
		b["environmentWeaponBtn"].SetActive(false);
		m.grenadeLable = Label("grenadeLable", b["grenadeBtn"]);
		m.bazookaLable = Label("bazookaLable", b["bazookaBtn"]);
		m.airStrikeLable = Label("airStrikeLable", b["airStrickBtn"]);
		m.medicalLable = Label("medicalLable", b["medicineBtn"]);
		m.noOfBulletsLable = Label("noOfBulletsLable", hud);

		m.healthGameObj = Obj("healthGameObj", hud);
		GameObject pointer = Obj("pointerSprite", hud);
		m.pointerSprite = pointer.AddComponent<UISprite>();
		m.pointerAnimator = pointer.AddComponent<Animator>();
		m.bloodSpot = Obj("bloodSpot", hud, false).AddComponent<UITexture>();
		m.grenadeAlertGameObj = Obj("grenadeAlertGameObj", hud, false);
		m.sniperZoomGameObj = Obj("sniperZoomGameObj", hud, false);
		m.outArrow = Obj("outArrow", b["cornerBtn"]);
		m.inArrow = Obj("inArrow", b["cornerBtn"], false);
		GameObject corner = Obj("cornerInsideBnt", hud, false);
		m.cornerInsideBnt = corner;
		TweenPosition tween = corner.AddComponent<TweenPosition>();
		tween.enabled = false;
		m.tween = tween;

		GameObject panel = Obj("GunPanel", hud);
		GameObject[] guns = new GameObject[5];
		for (int i = 0; i < guns.Length; i++) {
			guns[i] = Btn("GunPanel_gun" + (i + 1), panel);
			guns[i].AddComponent<Gun>();
			Obj("Sprite", guns[i]).AddComponent<UISprite>();
			Localized(Label("Name", guns[i]));
		}
		m.gunPanel = panel;
		m.gunPanelBtn = guns;
		return hud;
	}

	// The screens ModelScript opens, each a hidden direct child of the UI root named after its field.
	static void Screens(ModelScript m) {
		InGameInApp coins = QuickBuys(m);

		m.victoryScreen = Screen("victoryScreen", false);
		m.victoryScreenScript = Victory(m.victoryScreen.AddComponent<VictoryScreen>(), Obj("VictoryAnimation", m.victoryScreen));

		m.dieScreen = Screen("dieScreen", false);
		Fail(m.dieScreen.AddComponent<LevelFailScreen>(), coins);

		m.pauseScreen = Screen("pauseScreen", false);
		PauseScreen p = m.pauseScreenScript = m.pauseScreen.AddComponent<PauseScreen>();
		Pause(p);
		p.targetLable = Label("Pause_targetLable", m.pauseScreen, "");
		p.targetLocalization = Localized(p.targetLable);
		p.settingScreen = Settings(Screen("settingScreen", false), m.pauseScreen, audio);
	}

	// The manager's Screens, the coin and dollar packs (InGameCoinInApp, InGameDollarInApp, the coin packs returned) and the
	// quick-buy screens of the grenade, bazooka, air strike and medical kit.
	static InGameInApp QuickBuys(dynamic m) {
		m.screens = Screen("Screens", false);
		InGameInApp coins = Packs(Screen("InGameCoinInApp", false).AddComponent<InGameInApp>(), "CoinInApp_", true);
		InGameInApp dollars = Packs(Screen("InGameDollarInApp", false).AddComponent<InGameInApp>(), "DollarInApp_", false);
		m.grenadeBuyScreen = QuickBuy(Screen("grenadeBuyScreen", false).AddComponent<InGameGrenadeBuy>(), "GrenadeBuy_", 5, 150, 10, 2,
			coins, dollars);
		m.bazookaBuyScreen = QuickBuy(Screen("bazookaBuyScreen", false).AddComponent<InGameBazookaBuy>(), "BazookaBuy_", 1, 400, 3, 1,
			coins, dollars);
		m.airStrikeBuyScreen = QuickBuy(Screen("airStrikeBuyScreen", false).AddComponent<InGameAirStrikeBuy>(), "AirStrikeBuy_", 1, 500,
			2, 2, coins, dollars);
		m.medicalBuyScreen = QuickBuy(Screen("medicalBuyScreen", false).AddComponent<InGameMedicalKitBuy>(), "MedicalBuy_", 1, 100, 5, 2,
			coins, dollars);
		return coins;
	}

	// World props: a cement wall and a wooden crate (Cement), a rock (StoneEffect), a watch tower that shatters
	// (Shatter), a hen and a goat (Animal).
	static void Props() {
		GameObject wall = Box("CementWall", null, new Vector3(-8f, 1f, 12f), new Vector3(3f, 2f, 0.5f)).gameObject;
		wall.tag = "Cement";
		wall.AddComponent<Cement>();
		GameObject crate = Box("WoodCrate", null, new Vector3(8f, 0.5f, 12f), new Vector3(1f, 1f, 1f)).gameObject;
		crate.tag = "Wood";
		crate.AddComponent<Cement>();
		GameObject rock = Box("Rock", null, new Vector3(-10f, 0.5f, 20f), new Vector3(1f, 1f, 1f)).gameObject;
		rock.tag = "Metal";
		rock.AddComponent<StoneEffect>();

		GameObject tower = new GameObject("WatchTower");
		tower.transform.position = new Vector3(12f, 0f, 24f);
		Shatter shatter = tower.AddComponent<Shatter>();
		shatter.explosionForce = 20f;
		shatter.destroyTime = 3f;
		for (int i = 0; i < 3; i++) {
			GameObject part = Box("TowerPart" + i, tower, new Vector3(0f, 1f + 2f * i, 0f), new Vector3(2f, 2f, 2f)).gameObject;
			part.tag = "WatchTower";
			Rigidbody rb = part.AddComponent<Rigidbody>();
			rb.isKinematic = true;
			rb.useGravity = false;
		}
		tower.tag = "WatchTower";

		AddAnimal("Hen", Animal.AnimalType.Hen, new Vector3(-6f, 0f, 8f));
		AddAnimal("Goat", Animal.AnimalType.Goat, new Vector3(6f, 0f, 8f));
		Pieces();
	}

	// The level pieces the player reacts to by their tags (their triggers on the Ignore Raycast layer, out of the shots'
	// way), on the runs from the first checkpoint's side covers to the next (the run from the middle one stays clear).
	// From the left cover, twice: SmallJump (slow motion and swipeBtn), JumpTrigger (the jump a click on swipeBtn
	// readied) and the obstacle JumpCollider (5 health when not jumped). From the right one: FenceSwipeActivater (the
	// crawl), Fence, FenceCrossed; Obstacle and JumpWithHand before a low wall; Slide. The mounted gun stands at the left
	// cover; stones lie at each cover the mission's data gives stones.
	static void Pieces() {
		for (int i = 0; i < 2; i++) {
			Trigger("SmallJump", null, new Vector3(-3.3f + i, 1f, 7f + 10 * i), new Vector3(2f, 2f, 2f));
			Trigger("JumpTrigger", null, new Vector3(-3.15f + i, 1f, 8.45f + 10 * i), new Vector3(2f, 2f, 0.3f));
			Box("JumpCollider", null, new Vector3(-3.1f + i, 0.5f, 9.25f + 10 * i), new Vector3(2f, 1f, 0.5f));
		}
		Trigger("FenceSwipeActivater", null, new Vector3(3.35f, 1f, 6.5f), new Vector3(2f, 2f, 1f));
		Trigger("Fence", null, new Vector3(3.2f, 1f, 8.25f), new Vector3(2f, 2f, 0.5f));
		Trigger("FenceCrossed", null, new Vector3(3f, 1f, 10.25f), new Vector3(2f, 2f, 0.5f));
		Trigger("Obstacle", null, new Vector3(2.55f, 1f, 14.5f), new Vector3(2f, 2f, 1f));
		Trigger("JumpWithHand", null, new Vector3(2.35f, 1f, 16.5f), new Vector3(2f, 2f, 1f));
		Box("Wall", null, new Vector3(2.2f, 0.5f, 17.75f), new Vector3(2f, 1f, 0.5f));
		Trigger("Slide", null, new Vector3(1.5f, 1f, 25.5f), new Vector3(1.2f, 2f, 1f));

		// The gun: its trigger under the holder of its Animation and EnvironmentMachineGun, the gun (MachineGun) the camera
		// follows while it is mounted, and its bullets (the player's, power 10), fired at what the view looks at.
		GameObject mount = Obj("MountedGun", null, true, new Vector3(-4f, 0f, 0f));
		mount.AddComponent<Animation>();
		EnvironmentMachineGun gun = mount.AddComponent<EnvironmentMachineGun>();
		Trigger("EnvironmentGun", mount, new Vector3(0f, 1f, 0f), new Vector3(1.5f, 2f, 1.5f));
		GameObject barrel = Obj("MachineGun", mount, true, new Vector3(0f, 1.3f, 0.6f));
		barrel.tag = "MachineGun";
		gun.bulletSpawnPoint = At("BulletSpawnPoint", barrel, new Vector3(0f, 0f, 0.8f));
		gun.muzzelFlash = Flash(barrel);
		gun.bulletPrefab = Prefabs.Build(() => PlayerShot(10));

		foreach (CheckPointScript cp in LevelJsonParsor.getInstance().getLevel().getCheckPoints())
			foreach (SwitchPositionScript at in cp.GetSwitchPositions())
				if (at.NoOfStones > 0)
					Trigger("Stone", Obj("Stones", null, true, at.GetPosition()), new Vector3(0f, 1f, 0f), new Vector3(1f, 2f, 1f));
	}

	static void Trigger(string tag, GameObject parent, Vector3 at, Vector3 size) {
		BoxCollider box = Box(tag, parent, at, size);
		box.isTrigger = true;
		box.gameObject.tag = tag;
		box.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
	}

	static void AddAnimal(string name, Animal.AnimalType type, Vector3 at) {
		GameObject go = Box(name, null, at + new Vector3(0f, 0.4f, 0f), new Vector3(0.6f, 0.8f, 0.6f)).gameObject;
		go.tag = "Animal";
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		Rigidbody rb = go.AddComponent<Rigidbody>();
		rb.useGravity = false;
		rb.isKinematic = true;
		go.AddComponent<Animal>().animalType = type;
	}

	static GameObject Screen(string name, bool active) {
		return Obj(name, uiRoot, active);
	}
}
