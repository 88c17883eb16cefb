using System.Collections.Generic;
using UnityEngine;

// The map scenes of the missions on foot ("BridgeMap", "TownMap", "ForestMap", "BunkerMap", "VillageMap"; map types
// 1-5): they differ only by name and by the mission LevelJsonParsor chose, so one builder makes them all. ModelScript
// (on "ModelScript", with AssetBundleDataInitializer) runs the mission with LevelManager (tagged LevelManager) and
// TargetHandler; the main camera (PlayerCamera, tagged MainCamera) and a ground collider; the UI under "UI Root":
// the HUD (ModelScript.mainParent, its buttons and labels named after ModelScript's fields), the loading view, and the
// screens ModelScript opens, named after its fields (victoryScreen, dieScreen, pauseScreen, grenadeBuyScreen,
// bazookaBuyScreen, airStrikeBuyScreen, medicalBuyScreen) and the coin and dollar packs (InGameCoinInApp,
// InGameDollarInApp); a few world props that shots and blasts hit. The prefabs are in FootMap.Prefabs.cs, the
// soldiers' animator controller (and the clips' events the `event` command sends) in FootMap.Animator.cs.
// Commands: `key Mouse0` (a tap) leaves the loading view; `press fireButton` / `release fireButton` hold the trigger
// and `event Player_New(Clone) fireBullet` is one shot; click grenadeBtn, bazookaBtn (then fireButton fires it),
// airStrickBtn, medicineBtn, changeGunBtn (then GunPanel_gun1..5), takeShootBtn, zoomBtn, reloadBtn, moveLeftBtn,
// moveRightBtn, pauseBtn (Pause_continueBtn, Pause_menuBtn...); on a quick-buy screen GrenadeBuy_item1 (for dollars)
// or GrenadeBuy_item2 (for coins) then GrenadeBuy_buyBtn or GrenadeBuy_backBtn (BazookaBuy_, AirStrikeBuy_,
// MedicalBuy_ alike); on the packs CoinInApp_item1..3 / DollarInApp_item1..2 then _buyBtn or _backBtn. Aiming is a
// finger dragged on the screen (Input.AddTouch), which no typed command sends yet.
public static partial class FootMap {
	public static readonly string[] Names = { "BridgeMap", "TownMap", "ForestMap", "BunkerMap", "VillageMap" };
	const int UILayer = 5;

	static GameObject uiRoot;

	public static void Build(string name) {
		RegisterPrefabs();
		UnsetTargets();
		GameObject ground = Box("Ground", null, new Vector3(0f, -0.5f, 0f), new Vector3(400f, 1f, 400f));
		ground.tag = "Ground";
		ground.AddComponent<BulletHitEffect>();
		Props();

		// The main camera: PlayerCamera follows the player; the pointer ahead of it is where shots go when the
		// camera's ray meets nothing.
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().cullingMask = ~(1 << UILayer);
		camera.AddComponent<CameraShake>().enabled = false;
		PlayerCamera playerCamera = camera.AddComponent<PlayerCamera>();
		Transform pointer = Obj("Pointer", camera).transform;
		pointer.localPosition = new Vector3(0f, 0f, 30f);

		SettingsControl audio = new GameObject("GameAudio").AddComponent<SettingsControl>();
		audio.bgMusicAudioSource = playerCamera.bgMusicAudioSource = Obj("BgMusic", audio.gameObject).AddComponent<AudioSource>();
		audio.bgShootingAudioSource = playerCamera.bgShootingSource = Obj("BgShooting", audio.gameObject).AddComponent<AudioSource>();

		// Far below the world, so the buttons' colliders are out of the way of shots and blasts.
		uiRoot = new GameObject("UI Root");
		uiRoot.layer = UILayer;
		uiRoot.transform.position = new Vector3(0f, -1000f, 0f);
		GameObject uiCamera = Obj("UICamera", uiRoot);
		Camera ui = uiCamera.AddComponent<Camera>();
		ui.orthographic = true;
		ui.cullingMask = 1 << UILayer;
		uiCamera.AddComponent<UICamera>();

		// Made before ModelScript, so its Awake and OnEnable (the target lists' events) come first.
		GameObject lm = new GameObject("LevelManager");
		lm.tag = "LevelManager";
		LevelManager levelManager = lm.AddComponent<LevelManager>();

		GameObject th = new GameObject("TargetHandler");
		TargetHandler target = th.AddComponent<TargetHandler>();

		GameObject ms = new GameObject("ModelScript");
		ModelScript m = ms.AddComponent<ModelScript>();
		AssetBundleDataInitializer bundle = m.bundelDataInitilizer = ms.AddComponent<AssetBundleDataInitializer>();
		m.mainCameraGameObj = camera;
		m.uiCameraGameObj = uiCamera;
		m.pointer = bundle.pointer = pointer;
		m.loadingGameObj = Screen("LoadingScreen", true);
		Label("LoadingLabel", m.loadingGameObj, "Tap to start");
		Hud(m);
		Screens(m);

		// The target's parts: the bomb timer and the cannon alert show on the HUD.
		target.timerObj = Obj("BombTimer", m.mainParent.gameObject, false);
		target.timer = Label("timer", target.timerObj, "");
		target.tankAlertGameObj = Obj("tankAlertGameObj", m.mainParent.gameObject, false);
		target.enemyTankShootingPlayerPrefab = Prefabs.Load(CannonPath).GetComponent<EnemyTankShootingPlayer>();
		target.hostagePrefabList = new GameObject[] { Prefabs.Load(HostagePath + "1"), Prefabs.Load(HostagePath + "2") };
		target.bombPrefab = Prefabs.Load(EffectPath + "BombBlast");
		m.targetHandler = target;
		th.SetActive(false);

		levelManager.enemyTexture = new Texture[] { new Texture { name = "PakistanArmy" }, new Texture { name = "IndiaArmy" } };
		levelManager.playerTeamMatePrefab = Prefabs.Load(TeamMatePath).transform;
		levelManager.grenadeAlertGameObj = m.grenadeAlertGameObj;
		levelManager.enemyUI = new EnemyUI {
			uiCamera = ui, uiParent = m.mainParent,
			headShotLabel = Prefabs.Load(HeadShotLabelPath).GetComponent<UILabel>(),
			healthBarGameObjPrefab = Prefabs.Load(HealthBarPath)
		};
		levelManager.airStrikeGroundPrefab = Prefabs.Load(EffectPath + "AirStrikeGround").transform;
		levelManager.airStrikeWaterPrefab = Prefabs.Load(EffectPath + "AirStrikeWater").transform;

		// A gun per store gun, in the order AssetBundleDataInitializer pairs them with the asset bundle's gun prefabs.
		List<string> keys = new List<string>(StoreJsonParsor.GetInstance().GetListOfGuns().Keys);
		bundle.gunsPrefab = keys.ConvertAll(GunPrefab).ToArray();
		bundle.playerBulletPrefab = Prefabs.Load(PlayerBulletPath).GetComponent<PlayerBullet>();
		m.bazookaPrefab = Prefabs.Load(BazookaPath).GetComponent<BazookaManager>();
		m.grenadePrefab = Prefabs.Load(GrenadePath).GetComponent<Grenade>();
		m.stonePrefab = Prefabs.Load(StonePath).GetComponent<Stone>();
		m.airPlanePrefab = Prefabs.Load(AirPlanePath).transform;

		GameObject inApp = new GameObject("InApp");
		inApp.AddComponent<InAppListener>().isIngame = true;
	}

	// The HUD (ModelScript.mainParent): hidden while the loading view shows.
	static void Hud(ModelScript m) {
		GameObject hud = Screen("HUD", true);
		m.mainParent = hud.transform;
		m.fireButton = Button("fireButton", hud);
		m.takeShootBtn = Button("takeShootBtn", hud);
		Obj("Sprite", m.takeShootBtn.gameObject).AddComponent<UISprite>();
		m.reloadBtn = Button("reloadBtn", hud);
		m.bazookaBtn = Button("bazookaBtn", hud);
		m.zoomBtn = Button("zoomBtn", hud);
		m.moveLeftBtn = Button("moveLeftBtn", hud);
		m.moveRightBtn = Button("moveRightBtn", hud);
		m.swipeBtn = Button("swipeBtn", hud);
		m.grenadeBtn = Button("grenadeBtn", hud);
		m.changeGunBtn = Button("changeGunBtn", hud);
		m.airStrickBtn = Button("airStrickBtn", hud);
		m.medicineBtn = Button("medicineBtn", hud);
		m.cornerBtn = Button("cornerBtn", hud);
		m.environmentWeaponBtn = Button("environmentWeaponBtn", hud);
		m.environmentWeaponBtn.gameObject.SetActive(false);
		m.environmentWeaponBtnBackGround = Obj("environmentWeaponBtnBackGround", m.environmentWeaponBtn.gameObject);
		m.environmentWeaponBtnBackGround.AddComponent<UISprite>();
		m.pauseBtn = Button("pauseBtn", hud);
		m.grenadeLable = Label("grenadeLable", m.grenadeBtn.gameObject, "");
		m.bazookaLable = Label("bazookaLable", m.bazookaBtn.gameObject, "");
		m.airStrikeLable = Label("airStrikeLable", m.airStrickBtn.gameObject, "");
		m.medicalLable = Label("medicalLable", m.medicineBtn.gameObject, "");
		m.noOfBulletsLable = Label("noOfBulletsLable", hud, "");

		m.healthGameObj = Obj("healthGameObj", hud);
		m.lifeReaminingBGSprite = Obj("lifeReaminingBGSprite", m.healthGameObj).AddComponent<UISprite>();
		m.lifeReaminingBGSprite.width = 200;
		m.lifeReaminingSprite = Obj("lifeReaminingSprite", m.healthGameObj).AddComponent<UISprite>();
		m.lifeReaminingSprite.width = 200;
		m.pointerSprite = Obj("pointerSprite", hud).AddComponent<UISprite>();
		m.pointerAnimator = m.pointerSprite.gameObject.AddComponent<Animator>();
		m.bloodSpot = Obj("bloodSpot", hud, false).AddComponent<UITexture>();
		m.grenadeAlertGameObj = Obj("grenadeAlertGameObj", hud, false);
		m.sniperZoomGameObj = Obj("sniperZoomGameObj", hud, false);
		m.outArrow = Obj("outArrow", m.cornerBtn.gameObject);
		m.inArrow = Obj("inArrow", m.cornerBtn.gameObject, false);
		m.cornerInsideBnt = Obj("cornerInsideBnt", hud, false);
		m.tween = m.cornerInsideBnt.AddComponent<TweenPosition>();
		m.tween.enabled = false;

		// The gun panel: one button per owned gun, each with its Sprite and Name and the Gun it stands for.
		m.gunPanel = Obj("GunPanel", hud);
		m.gunPanelBtn = new GameObject[5];
		for (int i = 0; i < m.gunPanelBtn.Length; i++) {
			GameObject b = m.gunPanelBtn[i] = Button("GunPanel_gun" + (i + 1), m.gunPanel).gameObject;
			b.AddComponent<Gun>();
			Obj("Sprite", b).AddComponent<UISprite>();
			Localized(Label("Name", b, ""));
		}
	}

	// The screens ModelScript opens, each a hidden direct child of the UI root named after its field.
	static void Screens(ModelScript m) {
		m.screens = Screen("Screens", false);
		GameObject coinPacks = Screen("InGameCoinInApp", false), dollarPacks = Screen("InGameDollarInApp", false);
		InGameInApp coins = Packs(coinPacks, "CoinInApp_", new[] { "coin_1", "coin_2", "coin_3" }, new[] { 10, 30, 80 }, true);
		InGameInApp dollars = Packs(dollarPacks, "DollarInApp_", new[] { "coin_8", "coin_65" }, new[] { 5000, 50000 }, false);

		m.grenadeBuyScreen = QuickBuy<InGameGrenadeBuy>("grenadeBuyScreen", "GrenadeBuy_", 5, 150, 10, 2, coinPacks, coins, dollarPacks, dollars);
		m.bazookaBuyScreen = QuickBuy<InGameBazookaBuy>("bazookaBuyScreen", "BazookaBuy_", 1, 400, 3, 1, coinPacks, coins, dollarPacks, dollars);
		m.airStrikeBuyScreen = QuickBuy<InGameAirStrikeBuy>("airStrikeBuyScreen", "AirStrikeBuy_", 1, 500, 2, 2, coinPacks, coins, dollarPacks, dollars);
		m.medicalBuyScreen = QuickBuy<InGameMedicalKitBuy>("medicalBuyScreen", "MedicalBuy_", 1, 100, 5, 2, coinPacks, coins, dollarPacks, dollars);

		m.victoryScreen = Screen("victoryScreen", false);
		VictoryScreen v = m.victoryScreenScript = m.victoryScreen.AddComponent<VictoryScreen>();
		v.continueBtn = Button("Victory_continueBtn", m.victoryScreen).gameObject;
		v.continueBtn.SetActive(false);
		VictoryScreenAnimation a = v.vitoryScreenAnimation = Obj("VictoryAnimation", m.victoryScreen).AddComponent<VictoryScreenAnimation>();
		v.objectivesList = Labels("Victory_objective", m.victoryScreen);
		v.leftLables = Labels("Victory_left", m.victoryScreen);
		// The animation shows, one by one (`event VictoryAnimation DelayAndActivate` for each part's end), the medals
		// won and the panel of the totals VictoryScreen filled (one a RewardState), then continue.
		a.continueButton = v.continueBtn;
		a.victoryStar = (v.victoryStar = Obj("victoryStar", m.victoryScreen, false).AddComponent<UISprite>()).gameObject;
		a.objective1Star = (v.objective1Star = Obj("objective1Star", m.victoryScreen, false).AddComponent<UISprite>()).gameObject;
		a.objective2Star = (v.objective2Star = Obj("objective2Star", m.victoryScreen, false).AddComponent<UISprite>()).gameObject;
		a.gcdReward = v.GCD = Obj("GCD", m.victoryScreen, false);
		v.GCDGrenadeLable = Label("GCDGrenadeLable", v.GCD, "");
		v.GCDCoinLable = Label("GCDCoinLable", v.GCD, "");
		v.GCDDollarLable = Label("GCDDollarLable", v.GCD, "");
		a.gcReward = v.GC = Obj("GC", m.victoryScreen, false);
		v.GCGrenadeLable = Label("GCGrenadeLable", v.GC, "");
		v.GCCoinLable = Label("GCCoinLable", v.GC, "");
		a.gdReward = v.GD = Obj("GD", m.victoryScreen, false);
		v.GDGrenadeLable = Label("GDGrenadeLable", v.GD, "");
		v.GDDollarLable = Label("GDDollarLable", v.GD, "");
		a.cdReward = v.CD = Obj("CD", m.victoryScreen, false);
		v.CDCoinLable = Label("CDCoinLable", v.CD, "");
		v.CDDollarLable = Label("CDDollarLable", v.CD, "");
		a.cReward = v.C = Obj("C", m.victoryScreen, false);
		v.CCoinLable = Label("CCoinLable", v.C, "");
		a.dReward = v.D = Obj("D", m.victoryScreen, false);
		v.DDollarLable = Label("DDollarLable", v.D, "");

		m.dieScreen = Screen("dieScreen", false);
		LevelFailScreen f = m.dieScreen.AddComponent<LevelFailScreen>();
		f.screen = m.dieScreen;
		f.dieBtn = Button("Fail_dieBtn", m.dieScreen);
		f.doctorBtn = Button("Fail_doctorBtn", m.dieScreen);
		f.watchVideoBtn = Button("Fail_watchVideoBtn", m.dieScreen);
		f.watchVideoLable = Label("Fail_watchVideoLable", f.watchVideoBtn.gameObject, "Watch video");
		f.inGameCoin = coinPacks;
		f.inGameCoinInappScript = coins;

		m.pauseScreen = Screen("pauseScreen", false);
		PauseScreen p = m.pauseScreenScript = m.pauseScreen.AddComponent<PauseScreen>();
		p.pauseScreen = m.pauseScreen;
		p.continueBtn = Button("Pause_continueBtn", m.pauseScreen);
		p.settingBtn = Button("Pause_settingBtn", m.pauseScreen);
		p.menuBtn = Button("Pause_menuBtn", m.pauseScreen);
		p.targetLable = Label("Pause_targetLable", m.pauseScreen, "");
		p.targetLocalization = Localized(p.targetLable);
		// The in-game settings: its cross returns to the pause screen.
		p.settingScreen = Screen("settingScreen", false);
		SettingScreenScript settings = p.settingScreen.AddComponent<SettingScreenScript>();
		settings.screen = SettingScreenScript.IN_GAME_SCREEN;
		settings.settingScreen = p.settingScreen;
		settings.screenToGoBack = m.pauseScreen;
		settings.crossBtn = Button("Settings_crossBtn", p.settingScreen);
	}

	// A quick-buy screen with two rows: a pack for dollars and a pack for coins.
	static GameObject QuickBuy<T>(string name, string prefix, int dollarQuantity, int dollarCost, int coinQuantity, int coinCost,
		GameObject coinPacks, InGameInApp coins, GameObject dollarPacks, InGameInApp dollars) where T : InGameStoreScreen {
		GameObject screen = Screen(name, false);
		T s = screen.AddComponent<T>();
		s.screen = screen;
		s.buyBtn = Button(prefix + "buyBtn", screen).gameObject;
		s.backBtn = Button(prefix + "backBtn", screen).gameObject;
		s.inGameCoinInappScreen = coinPacks;
		s.inGameCoinInappScript = coins;
		s.inGameDollorInappScreen = dollarPacks;
		s.inGameDollorInappScript = dollars;
		Row(s, prefix + "item1", dollarQuantity, dollarCost, false);
		Row(s, prefix + "item2", coinQuantity, coinCost, true);
		return screen;
	}

	static void Row(InGameStoreScreen store, string name, int quantity, int cost, bool inCoins) {
		GameObject row = Button(name, store.gameObject).gameObject;
		InGameItems item = row.AddComponent<InGameItems>();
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

	// The packs bought for real money (through the billing stand-in).
	static InGameInApp Packs(GameObject screen, string prefix, string[] skus, int[] quantities, bool isCoin) {
		InGameInApp s = screen.AddComponent<InGameInApp>();
		s.inAppScreen = screen;
		s.buyBtn = Button(prefix + "buyBtn", screen).gameObject;
		s.backBtn = Button(prefix + "backBtn", screen).gameObject;
		for (int i = 0; i < skus.Length; i++) {
			GameObject row = Button(prefix + "item" + (i + 1), screen).gameObject;
			InGameMoneyItem item = row.AddComponent<InGameMoneyItem>();
			item.sku = skus[i];
			item.isCoin = isCoin;
			item.quantity = quantities[i];
			item.btn = row;
			item.highlite = Obj("highlite", row, false);
			item.inappScreenScript = s;
		}
		return s;
	}

	// World props: a cement wall and a wooden crate (Cement), a rock (StoneEffect), a watch tower that shatters
	// (Shatter), a hen and a goat (Animal).
	static void Props() {
		GameObject wall = Box("CementWall", null, new Vector3(-8f, 1f, 12f), new Vector3(3f, 2f, 0.5f));
		wall.tag = "Cement";
		wall.AddComponent<Cement>();
		GameObject crate = Box("WoodCrate", null, new Vector3(8f, 0.5f, 12f), new Vector3(1f, 1f, 1f));
		crate.tag = "Wood";
		crate.AddComponent<Cement>();
		GameObject rock = Box("Rock", null, new Vector3(-10f, 0.5f, 20f), new Vector3(1f, 1f, 1f));
		rock.tag = "Metal";
		rock.AddComponent<StoneEffect>();

		GameObject tower = new GameObject("WatchTower");
		tower.transform.position = new Vector3(12f, 0f, 24f);
		Shatter shatter = tower.AddComponent<Shatter>();
		shatter.explosionForce = 20f;
		shatter.destroyTime = 3f;
		for (int i = 0; i < 3; i++) {
			GameObject part = Box("TowerPart" + i, tower, new Vector3(12f, 1f + 2f * i, 24f), new Vector3(2f, 2f, 2f));
			part.tag = "WatchTower";
			Rigidbody rb = part.AddComponent<Rigidbody>();
			rb.isKinematic = true;
			rb.useGravity = false;
		}
		tower.tag = "WatchTower";

		AddAnimal("Hen", Animal.AnimalType.Hen, new Vector3(-6f, 0f, 8f));
		AddAnimal("Goat", Animal.AnimalType.Goat, new Vector3(6f, 0f, 8f));
	}

	static void AddAnimal(string name, Animal.AnimalType type, Vector3 at) {
		GameObject go = Box(name, null, at + new Vector3(0f, 0.4f, 0f), new Vector3(0.6f, 0.8f, 0.6f));
		go.tag = "Animal";
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		Rigidbody rb = go.AddComponent<Rigidbody>();
		rb.useGravity = false;
		rb.isKinematic = true;
		go.AddComponent<Animal>().animalType = type;
	}

	static GameObject Box(string name, GameObject parent, Vector3 at, Vector3 size) {
		GameObject go = Obj(name, parent);
		go.transform.position = at;
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	static GameObject Obj(string name, GameObject parent, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		go.SetActive(active);
		return go;
	}

	static GameObject Screen(string name, bool active) {
		return Obj(name, uiRoot, active);
	}

	// A button: its collider lets Manager.SetButtonState turn clicks off and on.
	static UIButton Button(string name, GameObject parent) {
		GameObject go = Obj(name, parent);
		go.AddComponent<BoxCollider>();
		return go.AddComponent<UIButton>();
	}

	static UILabel Label(string name, GameObject parent, string text) {
		UILabel l = Obj(name, parent).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	// The label's UILocalize, with the Fix3dTextCS it shapes Urdu with.
	static UILocalize Localized(UILabel l) {
		l.gameObject.AddComponent<Fix3dTextCS>();
		return l.gameObject.AddComponent<UILocalize>();
	}

	static UILabel[] Labels(string name, GameObject parent) {
		List<UILabel> list = new List<UILabel>();
		for (int i = 0; i < 3; i++) {
			UILabel l = Label(name + (i + 1), parent, "");
			Localized(l);
			list.Add(l);
		}
		return list.ToArray();
	}
}
