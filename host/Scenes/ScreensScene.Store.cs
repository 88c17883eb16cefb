using UnityEngine;
using static SceneParts;

// ScreensScene, the store: StoreManager with its category buttons, the seven scroll views and their grids,
// the pack detail view, the popups it opens (not enough money, replace a gun, purchase done), the billing
// listener, and the store item templates (Prefabs/NewStoreItems/*) that the grids and PackItemInfo add.
public static partial class ScreensScene {
	const string ItemPath = "Prefabs/NewStoreItems/";
	static bool prefabsRegistered;

	static void BuildStore() {
		RegisterPrefabs();
		// StoreManager runs while the store is hidden (it fills the grids when the side is chosen or changed, reads
		// storeScreen.activeInHierarchy, follows the bank buttons and rewards of other screens): on the always-active
		// root; the store's BackPressCheck sends it the back key.
		StoreManager m = Add<StoreManager>(root);
		Add<BackPressCheck>(store).screen = m;
		m.googleAnalytics = ga;
		m.riflePrefab = Prefabs.Load(ItemPath + "RifelItemNew"); m.armourPrefab = Prefabs.Load(ItemPath + "ArmorItemNew");
		m.uniformPrefab = Prefabs.Load(ItemPath + "UniformItemNew"); m.medicalPrefab = Prefabs.Load(ItemPath + "MedicalKitItemNew");
		m.antiTankPrefab = Prefabs.Load(ItemPath + "AntiTankItemNew"); m.bankPrefab = Prefabs.Load(ItemPath + "BankItemNew");
		m.packPrefab = Prefabs.Load(ItemPath + "PackItemNew");
		m.coin = Label("Store_coin", store); m.dollar = Label("Store_dollar", store);
		m.armourBtn = Button("Store_armourBtn", store); m.medicalBtn = Button("Store_medicalBtn", store);
		m.rifelBtn = Button("Store_rifelBtn", store); m.machineGunBtn = Button("Store_machineGunBtn", store);
		m.packBtn = Button("Store_packBtn", store); m.antiTankBtn = Button("Store_antiTankBtn", store);
		m.bankBtn = Button("Store_bankBtn", store); m.backBtn = Button("Store_backBtn", store);
		// A category button shows the buy button again, which selecting an item in use hides.
		foreach (UIButton b in new[] { m.armourBtn, m.medicalBtn, m.rifelBtn, m.machineGunBtn, m.packBtn, m.antiTankBtn, m.bankBtn })
			EventDelegate.Add(b.onClick, m.EableBuyBtn);
		m.buyBtn = Button("Store_buyBtn", store); m.menuBtn = Button("Store_menuBtn", store);
		m.buyBtnLable = Label("Store_buyBtnLable", m.buyBtn.gameObject);
		m.moveScrollViewRight = Btn("Store_moveScrollViewRight", store); m.moveScrollViewLeft = Btn("Store_moveScrollViewLeft", store);
		m.scrollsParent = Obj("ScrollsParent", store);
		m.rifleGrid = Grid("Rifle", m.scrollsParent, out m.rifleScrollView);
		m.machineGunGrid = Grid("MachineGun", m.scrollsParent, out m.machineGunScrollView);
		m.armourGrid = Grid("Armour", m.scrollsParent, out m.armourScrollView);
		m.medicalKitGrid = Grid("MedicalKit", m.scrollsParent, out m.medicalKitScrollView);
		m.antiTankGrid = Grid("AntiTank", m.scrollsParent, out m.antiTankScrollView);
		m.bankGrid = Grid("Bank", m.scrollsParent, out m.bankScrollView);
		m.packGrid = Grid("Pack", m.scrollsParent, out m.packScrollView);

		m.packInfoGameObj = Obj("PackInfo", store, false);
		PackItemInfo info = m.info = m.packInfoScript = Add<PackItemInfo>(m.packInfoGameObj);
		GameObject infoScroll;
		info.grid = m.infoGrid = Grid("PackInfo", m.packInfoGameObj, out infoScroll);
		infoScroll.SetActive(true);
		info.itemParent = info.grid.gameObject; info.scrollView = infoScroll; info.panel = infoScroll.GetComponent<UIPanel>();
		info.storeManager = m;

		m.indiaMenuScreen = indMenu; m.pakistanMenuScreen = pakMenu; m.indiaLevelScreen = level; m.storeScreen = store;
		m.subLevel1Screen = subLevels[0]; m.subLevel2Screen = subLevels[1]; m.subLevel3Screen = subLevels[2];
		m.subLevel4Screen = subLevels[3]; m.subLevel5Screen = subLevels[4];
		m.challengeLevelScreen = chLevel; m.challengeSubLevel1Screen = chSubLevels[0]; m.challengeSubLevel2Screen = chSubLevels[1];
		m.challengeSubLevel3Screen = chSubLevels[2]; m.challengeSubLevel4Screen = chSubLevels[3]; m.challengeSubLevel5Screen = chSubLevels[4];
		m.creditScreen = bankCredit; m.replaceGunScreen = replaceGun; m.purchaseSuccessFulScreen = purchaseOk;
		m.purchaseOkBtn = Button("Purchase_purchaseOkBtn", purchaseOk);

		BankCreditScreen bc = Screen<BankCreditScreen>(bankCredit);
		bc.creditScreen = bankCredit; bc.bankBtn = Btn("BankCredit_bankBtn", bankCredit);

		ReplaceGunScreenScript r = m.replaceGunObj = Add<ReplaceGunScreenScript>(replaceGun);
		r.backBtn = Button("ReplaceGun_backBtn", replaceGun); r.replaceBtn = Button("ReplaceGun_replaceBtn", replaceGun);
		r.gunPanelBtn = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			GameObject gun = r.gunPanelBtn[i] = Btn("ReplaceGun_gun" + (i + 1), replaceGun);
			Add<Gun>(gun);
			Add<UISprite>(Obj("Sprite", gun));
			Label("Name", gun);
			Obj("Highlight", gun, false);
		}
		r.storeManager = m; r.replaceGunScreen = replaceGun; r.storeScreen = store;

		// Store data from the server, asked for when the store first opens.
		LoadStoreAssetFromServer load = Add<LoadStoreAssetFromServer>(store);
		load.noInternetConnection = Screen("StoreNoInternetScreen");
		load.retryBtn = Btn("StoreNoInternet_retryBtn", load.noInternetConnection);
		NoInternetConnection n = Add<NoInternetConnection>(load.noInternetConnection);
		n.okBtn = Btn("StoreNoInternet_okBtn", load.noInternetConnection); n.noInternetScreen = load.noInternetConnection;

		InAppTest test = Add<InAppTest>(Obj("InAppTest", store));
		test.btn1 = Btn("InAppTest_btn1", test.gameObject); test.consumeBtn = Btn("InAppTest_consumeBtn", test.gameObject);

		// The billing listener credits a paid pack through PurchaseMoney: both always on, outside the UI.
		GameObject inApp = new GameObject("InApp");
		PurchaseMoney money = m.purchaseMoney = Add<PurchaseMoney>(inApp);
		money.bankGrid = m.bankGrid; money.skuText = Label("InApp_skuText", store); money.dataText = Label("InApp_dataText", store);
		Add<InAppListener>(inApp).purchaseMoney = money;
	}

	// A scroll view (UIScrollView, UIPanel; hidden until its category is chosen) holding a grid.
	static UIGrid Grid(string name, GameObject parent, out GameObject scrollView) {
		scrollView = Obj(name + "ScrollView", parent, false);
		Add<UIScrollView>(scrollView);
		Add<UIPanel>(scrollView);
		return Add<UIGrid>(Obj(name + "Grid", scrollView));
	}

	static void RegisterPrefabs() {
		if (prefabsRegistered) return;
		prefabsRegistered = true;
		Prefabs.Register(ItemPath + "RifelItemNew", () => {
			GameObject go = Item<GunItemManager>("RifelItemNew");
			GunItemManager g = go.GetComponent<GunItemManager>();
			g.powerValueLable = Label("powerValueLable", go); g.powerbarFrontSprite = Add<UISprite>(Obj("powerbarFrontSprite", go));
			g.accuracyValueLable = Label("accuracyValueLable", go); g.accuracyFrontSprite = Add<UISprite>(Obj("accuracyFrontSprite", go));
			g.rateOfFireValueLable = Label("rateOfFireValueLable", go); g.rateOfFireFrontSprite = Add<UISprite>(Obj("rateOfFireFrontSprite", go));
			g.maxAmmoValueLable = Label("maxAmmoValueLable", go); g.maxAmmoFrontSprite = Add<UISprite>(Obj("maxAmmoFrontSprite", go));
			g.damageValueLable = Label("damageValueLable", go); g.damageFrontSprite = Add<UISprite>(Obj("damageFrontSprite", go));
			return go;
		});
		Prefabs.Register(ItemPath + "ArmorItemNew", () => Item<ArmourItemManager>("ArmorItemNew"));
		Prefabs.Register(ItemPath + "UniformItemNew", () => Item<UniformItemManager>("UniformItemNew"));
		Prefabs.Register(ItemPath + "MedicalKitItemNew", () => Item<MedicalItemManager>("MedicalKitItemNew"));
		Prefabs.Register(ItemPath + "AntiTankItemNew", () => Item<AntiTankItemManager>("AntiTankItemNew"));
		Prefabs.Register(ItemPath + "BankItemNew", () => {
			GameObject go = Item<BankItemManager>("BankItemNew");
			go.GetComponent<BankItemManager>().currencyLable = Label("currencyLable", go);
			return go;
		});
		Prefabs.Register(ItemPath + "PackItemNew", () => {
			GameObject go = Item<PackItemManager>("PackItemNew");
			go.GetComponent<PackItemManager>().infoBtn = Button("infoBtn", go);
			return go;
		});
	}

	// A store item: the button that selects it, its name (localised by the item's key), picture, price
	// (coins or dollars), the glow ItemManager finds by name, and the equipped/in-use label.
	static GameObject Item<T>(string name) where T : ItemManager {
		GameObject go = new GameObject(name);
		T m = Add<T>(go);
		m.btn = Add<UIButton>(go);
		Localized(m.nameLable = Label("nameLable", go));
		m.sprite = Add<UISprite>(Obj("sprite", go));
		m.selectionGlowSprite = Obj("SelectionGlowSprite", go, false);
		m.lowerBottomAnchor = Obj("lowerBottomAnchor", go);
		m.cost = Obj("cost", m.lowerBottomAnchor);
		m.costInCoin = Obj("costInCoin", m.cost);
		m.costInDollar = Obj("costInDollar", m.cost);
		m.costLable = Label("costLable", m.cost);
		Localized(m.equiped = Label("equiped", go));
		m.equiped.gameObject.SetActive(false);
		return go;
	}
}
