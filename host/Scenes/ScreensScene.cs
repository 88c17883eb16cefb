/*
 * Builds the menu scene's UI as one object tree under "UI Root" and links the screens to one
 * another. Build first creates every screen object and stores it in the shared static fields, then
 * adds the analytics and server objects, and only then runs the four Build steps. Each step fills
 * a screen's script fields with the objects and buttons it looks up, so the fields must all be set
 * before any step runs. BuildMenus covers the title, country, story, menu, settings, credit, exit,
 * rate-us, daily reward, no-internet and toast parts.
 */
using UnityEngine;
using static SceneParts;

// "ScreensScene": every menu screen is a direct child of "UI Root", named as the code's fields name it and
// linked to the others through the public fields its script follows. Buttons are named SCREEN_FIELD
// (e.g. IndMenu_campaignButton) so `click NAME` finds one. Levels, store and challenge screens: the other parts.
public static partial class ScreensScene {
	/// <summary>
	/// Shared by every part of this partial class: each is set once in Build and read by the Build
	/// steps, and each stays null until Build runs.
	/// </summary>
	static GameObject root, title, country, story, userName, indMenu, pakMenu, exit, rateUs, daily, settings, credit,
		noInternet, share, finalStory, level, pakLevel, objective, store, bankCredit, replaceGun, purchaseOk, chLevel;
	/// <summary>
	/// Indexed by main level from 0 to 4, so "SubLevel1" sits at index 0.
	/// </summary>
	static GameObject[] subLevels = new GameObject[5], chSubLevels = new GameObject[5];
	static GoogleAnalyticsV3 ga;

	public static void Build() {
		root = new GameObject("UI Root");
		// The title is made with Obj directly, not Screen, so it does not get the false flag that
		// Screen passes.
		title = Obj("TitleScreen", root);
		country = Screen("CountrySelectionScreen"); story = Screen("StoryScreen"); userName = Screen("UserNameScreen");
		indMenu = Screen("IndianMenuScreen"); pakMenu = Screen("PakistanMenuScreen"); exit = Screen("ExitScreen");
		rateUs = Screen("RateUsScreen"); daily = Screen("DailyRewardScreen"); settings = Screen("SettingScreen");
		credit = Screen("CreditScreen"); noInternet = Screen("NoInternetScreen"); share = Screen("ShareScreen");
		finalStory = Screen("FinalStoryScreen"); level = Screen("IndiaLevelScreen"); pakLevel = Screen("PakistanLevelScreen");
		// For i = 0 this gives "SubLevel1"; BuildLevels prefixes that screen's parts with its name
		// plus "_", as in "SubLevel1_backBtn".
		for (int i = 0; i < 5; i++) subLevels[i] = Screen("SubLevel" + (i + 1));
		objective = Screen("ObjectiveScreen"); store = Screen("StoreScreen"); bankCredit = Screen("BankCreditScreen");
		replaceGun = Screen("ReplaceGunScreen"); purchaseOk = Screen("PurchaseSuccessFulScreen");
		chLevel = Screen("ChallengeLevelScreen");
		for (int i = 0; i < 5; i++) chSubLevels[i] = Screen("ChallengeSubLevel" + (i + 1));
		// Created before the Build steps because Menu and the level, store and challenge steps
		// copy ga into their googleAnalytics fields.
		ga = Add<GoogleAnalyticsV3>(new GameObject("GoogleAnalytics"));
		// Uploads the player's data when the game is paused.
		Add<ServerDataManager>(new GameObject("ServerDataManager"));
		// Every screen object already exists at this point, which the steps need because each one
		// links to screens that the others fill.
		BuildMenus();
		BuildLevels();
		BuildStore();
		BuildChallenge();
	}

	static void BuildMenus() {
		TitleScreenScript t = Add<TitleScreenScript>(title);
		t.titleScreen = title; t.indialMenuScreen = indMenu; t.pakMenuScreen = pakMenu; t.settingScreen = settings;
		t.indiaLevelScreen = level; t.challengeLevelScreen = chLevel; t.countrySelectionScreen = country;
		t.storyScreen = story; t.rateUsScreen = rateUs;
		t.titleUITexture = Add<UITexture>(Obj("TitleTexture", title));

		CountrySellectionScreen c = Add<CountrySellectionScreen>(country);
		c.countrySellectionScreen = country; c.indiaMenuScreen = indMenu; c.pakistanMenuScreen = pakMenu; c.storyScreen = story;
		c.indiaBtn = Button("Country_indiaBtn", country); c.pakistanBtn = Button("Country_pakistanBtn", country);
		c.lable = Label("Country_lable", country);

		StatringStory s = Add<StatringStory>(story);
		s.indialMenuScreen = indMenu; s.pakMenuScreen = pakMenu; s.storyScreen = story; s.userNameScreen = userName;
		s.indiaLable = Label("Story_indiaLable", story, "India story", false).gameObject;
		s.pakLable = Label("Story_pakLable", story, "Pakistan story", false).gameObject;
		Screen<FinalStory>(finalStory);
		// The menus before the settings: a back key that reopens a menu is not handled by it again in the same frame.
		MainMenuScript[] menus = { Menu<IndianMenuScreen>(indMenu, "IndMenu_"), Menu<PakistanMenuScreen>(pakMenu, "PakMenu_") };

		// The menu audio (music and shooting sources) that the settings sliders drive.
		GameObject audio = new GameObject("MenuAudio");
		SettingsControl sc = Add<SettingsControl>(audio);
		sc.isMenuScene = true;
		sc.bgMusicAudioSource = Add<AudioSource>(Obj("BgMusic", audio));
		sc.bgShootingAudioSource = Add<AudioSource>(Obj("BgShooting", audio));

		SettingScreenScript st = Screen<SettingScreenScript>(settings);
		// In the menu mode, the settings screen starts with the Indian menu as the screen it goes
		// back to.
		st.screen = SettingScreenScript.MENU_SCREEN;
		st.settingScreen = settings; st.screenToGoBack = indMenu; st.creditScreen = credit; st.indiaScreen = indMenu; st.pakScreen = pakMenu;
		st.crossBtn = Button("Settings_crossBtn", settings);
		// Both menus share this one settings script, so they have to exist before this line; they
		// are built above the settings for that reason.
		foreach (MainMenuScript m in menus) m.settingScript = st;
		st.musicSlider = Slider("Settings_musicSlider", settings, 1, sc);
		st.soundSlider = Slider("Settings_soundSlider", settings, 2, sc);
		st.cameraSlider = Slider("Settings_cameraSlider", settings, 3, sc);
		st.creditBtn = Btn("Settings_creditBtn", settings);
		st.policyBtn = Btn("Settings_policyBtn", settings);
		st.notificationBtn = Btn("Settings_notificationBtn", settings);
		// The key is read from PushNotification once, at build time: "On" when it is true, "Off"
		// otherwise.
		st.notificationLocalize = Localized(st.notificationLable = Label("Settings_notificationLable", st.notificationBtn),
			CurrentData.GetInstance().PushNotification ? "On" : "Off");
		GameObject pop = Obj("Settings_countryPopList", settings);
		Add<PopListCountrySellection>(pop).mList = Add<UIPopupList>(pop);
		LanguageSlider ls = Add<LanguageSlider>(Obj("LanguageSlider", settings));
		ls.leftArrow = Btn("Settings_leftArrow", ls.gameObject);
		ls.rightArrow = Btn("Settings_rightArrow", ls.gameObject);
		// One label per entry, named "Language_" plus the entry and showing the entry's text; the
		// label array takes its length from this list.
		string[] languages = { "English", "Urdu", "Russian", "Hindi" };
		ls.languageLable = new GameObject[languages.Length];
		for (int i = 0; i < languages.Length; i++)
			ls.languageLable[i] = Label("Language_" + languages[i], ls.gameObject, languages[i], false).gameObject;

		CreditScreen cr = Screen<CreditScreen>(credit);
		cr.creditScreen = credit; cr.settingScreen = settings; cr.backBtn = Btn("Credit_backBtn", credit);

		ExitScreen e = Add<ExitScreen>(exit);
		e.yesBtn = Btn("Exit_yesBtn", exit); e.noBtn = Btn("Exit_noBtn", exit);
		e.indiaMenuScreen = indMenu; e.pakMenuScreen = pakMenu; e.exitScreenScreen = exit;

		// On the root: its Update (debug key Z opens the prompt) runs while the prompt is hidden.
		RateUsScreen r = Add<RateUsScreen>(root);
		r.rateUsBtn = Btn("RateUs_rateUsBtn", rateUs); r.laterBtn = Btn("RateUs_laterBtn", rateUs); r.neverBtn = Btn("RateUs_neverBtn", rateUs);
		r.screen = rateUs; r.indiaLevelScreen = level; r.challengeLevelScreen = chLevel;

		// DailyReaward sets the label's key in Start, before the label's own UILocalize starts (t 22 then
		// appends the quantity).
		DailyReaward d = Add<DailyReaward>(daily);
		d.getBtn = Btn("Daily_getBtn", daily);
		d.sprite = Add<UISprite>(Obj("Daily_sprite", daily));
		// An empty key with t 22, set later by DailyReaward, as the comment above explains.
		d.localization = Localized(d.lable = Label("Daily_lable", daily), "", 22);
		d.arabicSupport = d.lable.GetComponent<Fix3dTextCS>();
		d.levelScreen = level; d.dailyRewardScreen = daily;

		NoInternetConnection n = Add<NoInternetConnection>(noInternet);
		n.okBtn = Btn("NoInternet_okBtn", noInternet); n.noInternetScreen = noInternet;

		Toast toast = Add<Toast>(new GameObject("Toast"));
		toast.bg = Add<UISprite>(Obj("Toast_bg", toast.gameObject, false));
		toast.lable = Label("Toast_lable", toast.gameObject, "", false);
		Add<InternetConnection>(root);
	}

	/// <summary>
	/// Finds a menu's parts by the given prefix: with p "IndMenu_", the campaign button is
	/// "IndMenu_campaignButton". The sign-in label is a child of the gPlus button, localised with
	/// "Sign_in". The script is returned so that BuildMenus can set its settingScript once the
	/// settings screen exists.
	/// </summary>
	static T Menu<T>(GameObject go, string p) where T : MainMenuScript {
		T m = Screen<T>(go);
		m.googleAnalytics = ga;
		m.campaignButton = Button(p + "campaignButton", go); m.challangeBtn = Button(p + "challangeBtn", go);
		m.settingBtn = Button(p + "settingBtn", go); m.storeBtn = Button(p + "storeBtn", go);
		m.gPlusBtn = Button(p + "gPlusBtn", go); m.leaderboardBtn = Button(p + "leaderboardBtn", go);
		m.achivementsBtn = Button(p + "achivementsBtn", go); m.shareBtn = Btn(p + "shareBtn", go);
		m.signBtnLocalization = Localized(m.gPlusLabel = Label(p + "gPlusLabel", m.gPlusBtn.gameObject), "Sign_in");
		m.indiaLevelScreen = level; m.challengeLevelScreen = chLevel; m.settingScreen = settings; m.mainMenuScreen = go;
		m.storeScreen = store; m.daiyRewardScreen = daily;
		m.exitScreen = exit; m.noInternetScreen = noInternet; m.shareScreen = share;
		return m;
	}

	// A screen: a hidden direct child of the UI root.
	static GameObject Screen(string name) {
		// The false flag keeps the screen hidden until a script shows it.
		return Obj(name, root, false);
	}
}
