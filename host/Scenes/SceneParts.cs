using UnityEngine;

// The parts every scene builder makes alike (`using static SceneParts`): objects, components, screens, buttons,
// labels, settings sliders, boxes, the UI root, and the in-game quick-buy screens and coin and dollar packs.
public static class SceneParts {
	public const int UILayer = 5;

	// An object under its parent, at the parent's place and on its layer.
	public static GameObject Obj(string name, GameObject parent, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.layer = parent.layer;
		}
		go.SetActive(active);
		return go;
	}

	public static GameObject Obj(string name, GameObject parent, bool active, Vector3 localPosition) {
		GameObject go = Obj(name, parent, active);
		go.transform.localPosition = localPosition;
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component {
		return go.AddComponent<T>();
	}

	// A screen's ScreenScript, with the BackPressCheck that sends it the back key.
	public static T Screen<T>(GameObject go) where T : ScreenScript {
		T s = Add<T>(go);
		Add<BackPressCheck>(go).screen = s;
		return s;
	}

	// A button: its collider lets Manager.SetButtonState turn clicks off and on.
	public static UIButton Button(string name, GameObject parent) {
		GameObject go = Obj(name, parent);
		Add<BoxCollider>(go);
		return Add<UIButton>(go);
	}

	public static GameObject Btn(string name, GameObject parent) {
		return Button(name, parent).gameObject;
	}

	public static UILabel Label(string name, GameObject parent, string text = "", bool active = true) {
		UILabel l = Add<UILabel>(Obj(name, parent, active));
		l.text = text;
		return l;
	}

	// The label's UILocalize of that key ("" = set by the code later), with the Fix3dTextCS it shapes Urdu with;
	// t picks the event it raises.
	public static UILocalize Localized(UILabel l, string key = "", int t = 0) {
		UILocalize loc = Add<UILocalize>(l.gameObject);
		loc.key = key;
		loc.t = t;
		Add<Fix3dTextCS>(l.gameObject);
		return loc;
	}

	// A settings slider: SliderHandler follows the slider's onChange list, as the scene wires it.
	public static SliderHandler Slider(string name, GameObject parent, int type, SettingsControl sc) {
		GameObject go = Obj(name, parent);
		SliderHandler h = Add<SliderHandler>(go);
		h.slider = Add<UISlider>(go);
		h.typeOfSlider = type;
		h.isMenuScene = sc.isMenuScene;
		h.settingsControl = sc;
		EventDelegate.Add(h.slider.onChange, h.OnValueChange);
		return h;
	}

	// The in-game settings on go (sliders for music, sound and camera sensitivity): its cross or the back key saves and
	// returns to the pause screen.
	public static GameObject Settings(GameObject go, GameObject pause, SettingsControl audio) {
		SettingScreenScript s = Screen<SettingScreenScript>(go);
		s.settingScreen = go;
		s.screen = SettingScreenScript.IN_GAME_SCREEN;
		s.screenToGoBack = pause;
		s.crossBtn = Button("Settings_crossBtn", go);
		s.musicSlider = Slider("Settings_musicSlider", go, 1, audio);
		s.soundSlider = Slider("Settings_soundSlider", go, 2, audio);
		s.cameraSlider = Slider("Settings_cameraSlider", go, 3, audio);
		return go;
	}

	// The victory screen's parts under its object: Victory_continueBtn, the objectives' and left labels, the medals and the
	// reward panels (GCD, GC, GD, CD, C, D with their labels), hidden until the VictoryScreenAnimation on anim shows them one
	// by one (`event ANIM DelayAndActivate` for each part's end): the medals won and the panel of the totals VictoryScreen
	// filled (one a RewardState), then continue.
	public static VictoryScreen Victory(VictoryScreen v, GameObject anim) {
		GameObject go = v.gameObject;
		v.continueBtn = Btn("Victory_continueBtn", go);
		v.continueBtn.SetActive(false);
		VictoryScreenAnimation a = v.vitoryScreenAnimation = Add<VictoryScreenAnimation>(anim);
		v.objectivesList = Labels("Victory_objective", go);
		v.leftLables = Labels("Victory_left", go);
		a.continueButton = v.continueBtn;
		a.victoryStar = (v.victoryStar = Add<UISprite>(Obj("victoryStar", go, false))).gameObject;
		a.objective1Star = (v.objective1Star = Add<UISprite>(Obj("objective1Star", go, false))).gameObject;
		a.objective2Star = (v.objective2Star = Add<UISprite>(Obj("objective2Star", go, false))).gameObject;
		a.gcdReward = v.GCD = Obj("GCD", go, false);
		v.GCDGrenadeLable = Label("GCDGrenadeLable", v.GCD);
		v.GCDCoinLable = Label("GCDCoinLable", v.GCD);
		v.GCDDollarLable = Label("GCDDollarLable", v.GCD);
		a.gcReward = v.GC = Obj("GC", go, false);
		v.GCGrenadeLable = Label("GCGrenadeLable", v.GC);
		v.GCCoinLable = Label("GCCoinLable", v.GC);
		a.gdReward = v.GD = Obj("GD", go, false);
		v.GDGrenadeLable = Label("GDGrenadeLable", v.GD);
		v.GDDollarLable = Label("GDDollarLable", v.GD);
		a.cdReward = v.CD = Obj("CD", go, false);
		v.CDCoinLable = Label("CDCoinLable", v.CD);
		v.CDDollarLable = Label("CDDollarLable", v.CD);
		a.cReward = v.C = Obj("C", go, false);
		v.CCoinLable = Label("CCoinLable", v.C);
		a.dReward = v.D = Obj("D", go, false);
		v.DDollarLable = Label("DDollarLable", v.D);
		return v;
	}

	static UILabel[] Labels(string name, GameObject parent) {
		UILabel[] labels = new UILabel[3];
		for (int i = 0; i < 3; i++)
			Localized(labels[i] = Label(name + (i + 1), parent));
		return labels;
	}

	public static BoxCollider Box(string name, GameObject parent, Vector3 at, Vector3 size) {
		BoxCollider box = Add<BoxCollider>(Obj(name, parent, true, at));
		box.size = size;
		return box;
	}

	// Far below the world, so the buttons' colliders are out of the way of shots and blasts.
	public static GameObject UIRoot() {
		GameObject root = new GameObject("UI Root");
		root.layer = UILayer;
		root.transform.position = new Vector3(0f, -1000f, 0f);
		return root;
	}

	// A quick-buy screen with two rows, PREFIXitem1 (a pack for dollars) and PREFIXitem2 (for coins); buttons
	// PREFIXbuyBtn, PREFIXbackBtn.
	public static GameObject QuickBuy(InGameStoreScreen s, string prefix, int dollarQuantity, int dollarCost, int coinQuantity,
		int coinCost, InGameInApp coins, InGameInApp dollars) {
		GameObject go = s.screen = s.gameObject;
		s.buyBtn = Btn(prefix + "buyBtn", go);
		s.backBtn = Btn(prefix + "backBtn", go);
		s.inGameCoinInappScreen = coins.gameObject;
		s.inGameCoinInappScript = coins;
		s.inGameDollorInappScreen = dollars.gameObject;
		s.inGameDollorInappScript = dollars;
		Row(s, prefix + "item1", dollarQuantity, dollarCost, false);
		Row(s, prefix + "item2", coinQuantity, coinCost, true);
		return go;
	}

	static void Row(InGameStoreScreen store, string name, int quantity, int cost, bool inCoins) {
		GameObject row = Btn(name, store.gameObject);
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

	// The coin (coin_1..3) or dollar (coin_8, coin_65) packs bought for real money (through the billing stand-in);
	// buttons PREFIXbuyBtn, PREFIXbackBtn, PREFIXitem1...
	public static InGameInApp Packs(InGameInApp s, string prefix, bool isCoin) {
		string[] skus = isCoin ? new[] { "coin_1", "coin_2", "coin_3" } : new[] { "coin_8", "coin_65" };
		int[] quantities = isCoin ? new[] { 10, 30, 80 } : new[] { 5000, 50000 };
		s.inAppScreen = s.gameObject;
		s.buyBtn = Btn(prefix + "buyBtn", s.gameObject);
		s.backBtn = Btn(prefix + "backBtn", s.gameObject);
		for (int i = 0; i < skus.Length; i++) {
			GameObject row = Btn(prefix + "item" + (i + 1), s.gameObject);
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

	// The fail screen's buttons (Fail_dieBtn, Fail_doctorBtn, Fail_watchVideoBtn) and the coin packs it opens.
	public static void Fail(LevelFailScreen f, InGameInApp coins) {
		GameObject go = f.screen = f.gameObject;
		f.dieBtn = Button("Fail_dieBtn", go);
		f.doctorBtn = Button("Fail_doctorBtn", go);
		f.watchVideoBtn = Button("Fail_watchVideoBtn", go);
		f.watchVideoLable = Label("Fail_watchVideoLable", f.watchVideoBtn.gameObject, "Watch video");
		f.inGameCoin = coins.gameObject;
		f.inGameCoinInappScript = coins;
	}

	// The pause screen's buttons: Pause_continueBtn, Pause_settingBtn, Pause_menuBtn.
	public static void Pause(PauseScreen p) {
		GameObject go = p.pauseScreen = p.gameObject;
		p.continueBtn = Button("Pause_continueBtn", go);
		p.settingBtn = Button("Pause_settingBtn", go);
		p.menuBtn = Button("Pause_menuBtn", go);
	}
}
