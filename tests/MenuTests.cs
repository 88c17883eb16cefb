/*
 * Drives the game's menus in two ways: as a separate run (Session) on a save folder, online
 * through the Server or offline with a null address, checked through its "show" text and through
 * Session.Saved; or in this process through Open, which resets the engine host, starts GameHost on
 * a fresh save and loads ScreensScene, after which the save is read through PPSerialization. Tests
 * that set Game's static fields put SCREEN_TO_CHANGE and COUNT back to 0 in a finally block,
 * because later tests in this process read the same values.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public class MenuTests {
	// On the India menu of a run in that folder: a first run chooses India, a later one taps past the story.
	static Session AtMenu(string folder, string server) {
		// Eight seconds takes the title past its fade, since the first-run test sees side choice
		// by then. The India click chooses the side on a first run, and the Mouse0 key taps past
		// the story.
		Session game = new Session(folder, server);
		game.Do("wait 8", "click Country_indiaBtn", "key Mouse0");
		return game;
	}

	// A folder whose first run (with the server stand-in) got the player's data.
	static string Returning() {
		string folder = Session.NewFolder();
		// The server lives only for this one-second run, so later sessions on the folder can go
		// offline or start a server of their own.
		using (Server server = new Server(folder))
			Session.Run(folder, server.Url, "wait 1");
		return folder;
	}

	[Fact]
	public void FirstRunFadesTheTitleIntoSideChoiceWhoseStoryTapOpensThatSidesMenu() {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder))
		using (Session game = new Session(folder, server.Url)) {
			Assert.Contains("screen TitleScreen", game.Do("wait 1", "show"));
			// Side choice is checked at eight seconds in all, one more second than the title's
			// fade takes.
			Assert.Contains("screen CountrySelectionScreen", game.Do("wait 7", "show"));
			string shown = game.Do("click Country_pakistanBtn", "show");
			Assert.Contains("screen StoryScreen", shown);
			Assert.Contains("label Story_pakLable", shown);
			Assert.Contains("screen PakistanMenuScreen", game.Do("key Mouse0", "show"));
		}
		// The save is read only after the session ends.
		CurrentData saved = Session.Saved(folder);
		Assert.True(saved.CountrySelectionStatus);
		Assert.False(saved.SelectedCountryIndia);
		// The choice is kept twice: in the current data and in the leaderboard data.
		Assert.False(saved.GetCurrentLeaderboardData().SelectCountryIndia);
		// With the side chosen, a later run's title leads to the story.
		using (Session game = new Session(folder, null))
			Assert.Contains("screen StoryScreen", game.Do("wait 8", "show"));
	}

	[Fact]
	public void MainMenuOpensEachScreenAndBackAsksBeforeQuitting() {
		string folder = Returning();
		// The day's reward already given: campaign opens the level screen.
		using (Server server = new Server(folder))
		using (Session game = AtMenu(folder, server.Url)) {
			string shown = game.Do("click IndMenu_campaignButton", "show");
			Assert.Contains("screen IndiaLevelScreen", shown);
			Assert.Contains("GA event Game Mode  Campaing Mode", shown);
			// Escape backs out of each screen to the menu before the next button is clicked.
			shown = game.Do("key Escape", "click IndMenu_challangeBtn", "show");
			Assert.Contains("screen ChallengeLevelScreen", shown);
			Assert.Contains("GA event Game Mode  Challange Mode", shown);
			Assert.Contains("screen StoreScreen", game.Do("key Escape", "click IndMenu_storeBtn", "show"));
			Assert.Contains("screen SettingScreen", game.Do("key Escape", "click IndMenu_settingBtn", "show"));
			Assert.Contains("screen ShareScreen", game.Do("key Escape", "click IndMenu_shareBtn", "show"));
			shown = game.Do("key Escape", "show");
			Assert.Contains("screen ExitScreen", shown);
			// The exit prompt replaces the menu rather than showing over it.
			Assert.DoesNotContain("screen IndianMenuScreen", shown);
			Assert.Contains("screen IndianMenuScreen", game.Do("click Exit_noBtn", "show"));
			// Only a second Escape followed by yes quits, and the quit shows in the command's own
			// output.
			Assert.Contains("game quit", game.Do("key Escape", "click Exit_yesBtn"));
		}
	}

	[Fact]
	public void SignInFromTheLeaderboardButtonSavesThePlayerAndOfflineShowsNoInternet() {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder))
		using (Session game = AtMenu(folder, server.Url)) {
			// The one-second wait lets sign-in finish before the leaderboard shows.
			string shown = game.Do("click IndMenu_leaderboardBtn", "wait 1", "show");
			Assert.Contains("GPGS showLeaderboards", shown);
			Assert.Contains("label IndMenu_gPlusLabel: Sign out", shown);
			Assert.Contains("GPGS showAchievements", game.Do("click IndMenu_achivementsBtn"));
			CurrentData saved = Session.Saved(folder);
			Assert.True(saved.GPlusStatus);
			// The saved ID is the one that PlayGameServices reports for the local player.
			Assert.Equal(PlayGameServices.LocalPlayerId, saved.GPlusID);
		}
		// Offline, the sign-in button opens the no-internet screen.
		using (Session game = AtMenu(folder, null))
			Assert.Contains("screen NoInternetScreen", game.Do("click IndMenu_gPlusBtn", "wait 1", "show"));
	}

	[Fact]
	public void PauseAndQuitSaveWhatIsOnlyInMemory() {
		string folder = Returning();
		using (Session game = AtMenu(folder, null)) {
			// The toggle turns notifications off only in memory, so a save that reads false shows
			// that the pause command wrote it.
			game.Do("click IndMenu_settingBtn", "click Settings_notificationBtn", "pause");
			Assert.False(Session.Saved(folder).PushNotification);
			game.Do("resume", "click Settings_notificationBtn", "quit");
		}
		// The value toggled back after resume reaches the save only through quit.
		Assert.True(Session.Saved(folder).PushNotification);
	}

	// The rating prompt of a third game back on the level screen: later only hides it, never is saved.
	[Fact]
	public void RateUsLaterOnlyHidesItAndNeverIsSaved() {
		// Value 1 sends ScreensScene to the level screen, and COUNT 3 makes this a third game, so
		// the prompt shows.
		Game.SCREEN_TO_CHANGE = 1;
		Game.VIDEO_AD_COUNT = 0;
		try {
			Game.COUNT = 3;
			Open();
			Assert.DoesNotContain("screen RateUsScreen", GameHost.Do("click RateUs_laterBtn") + GameHost.Do("show"));
			// Choosing later leaves RateUs false in the save.
			Assert.False(((CurrentData)PPSerialization.GetInstance().Load(CurrentData.TAG)).RateUs);
			// COUNT is set to 3 again before the second Open, so that arrival is also a third
			// game.
			Game.COUNT = 3;
			Open();
			GameHost.Do("click RateUs_neverBtn");
			Assert.True(((CurrentData)PPSerialization.GetInstance().Load(CurrentData.TAG)).RateUs);
		} finally {
			Game.SCREEN_TO_CHANGE = 0;
			Game.COUNT = 0;
		}
	}

	[Fact]
	public void DailyRewardShowsOnceOnCampaignAndIsSavedAndAFreeVideoOnTheLevelOrSubLevelScreenGivesACoin() {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder))
		using (Session game = AtMenu(folder, server.Url)) {
			// The server stand-in's reward of the day: 2 coins (type 5).
			string shown = game.Do("click IndMenu_campaignButton", "show");
			Assert.Contains("screen DailyRewardScreen", shown);
			// The server's reward adds 2 coins, and the label then reads 5, so a new player starts
			// with 3.
			Assert.Contains("label Daily_lable: Coins 2\n", shown);
			Assert.Contains("label Level_coinLable: 5\n", game.Do("click Daily_getBtn", "show"));
			Assert.Equal(5, Session.Saved(folder).IndiaDataObj.Coins);
			shown = game.Do("click Level_getFreeBtn", "wait 1", "show");
			Assert.Contains("GA event Get Free", shown);
			// Each free video adds one coin: 5 becomes 6 here and 7 on the sub-level screen.
			Assert.Contains("label Level_coinLable: 6\n", shown);
			game.Do("click Level_levelOneButton", "click SubLevel1_getFreeBtn");
			Assert.Equal(7, Session.Saved(folder).IndiaDataObj.Coins);
			game.Do("click SubLevel1_backBtn");
			// A second campaign click goes straight to the level screen, so the reward shows only
			// once.
			Assert.Contains("screen IndiaLevelScreen", game.Do("key Escape", "click IndMenu_campaignButton", "show"));
		}
	}

	[Fact]
	public void LanguageArrowsRelocaliseTheLabelsAndTheSliderShowsTheLanguageInUse() {
		using (Session game = AtMenu(Returning(), null)) {
			// From English, the right arrow moves to Urdu.
			string shown = game.Do("click IndMenu_settingBtn", "click Settings_rightArrow", "show");
			Assert.Contains("label Language_Urdu: Urdu", shown);
			// "آن" shaped: the final noon, then the isolated alef with madda (right to left).
			Assert.Contains("label Settings_notificationLable: \uFEE5\uFE81", shown);
			// Two left arrows go from Urdu past English to Hindi, and the cross relabels the menu
			// in Hindi.
			shown = game.Do("click Settings_leftArrow", "click Settings_leftArrow", "click Settings_crossBtn", "show");
			Assert.Contains("label IndMenu_gPlusLabel: साइन इन", shown);
			Assert.Contains("label Language_Hindi: Hindi", game.Do("click IndMenu_settingBtn", "show"));
		}
	}

	// The host in this process on ScreensScene, a fresh save with India chosen, in English; that screen shown.
	static void Open(string screen = null, [CallerFilePath] string file = "") {
		SaveTests.FreshSave();
		EngineHost.Reset();
		// The resources come from EngineHost.ResourcesRoot when it is set, otherwise from the
		// folder next to this source file.
		GameHost.Start(EngineHost.ResourcesRoot ?? Path.Combine(Path.GetDirectoryName(file), "..", "src", "Resources"), EngineHost.PlayerPrefsPath);
		Localization.language = "English";
		// The side is marked as chosen, so ScreensScene does not open on the title.
		CurrentData.GetInstance().CountrySelectionStatus = true;
		EngineHost.LoadScene("ScreensScene");
		// Screens start hidden, so the one named is made active by hand, and the short wait lets
		// its scripts run.
		if (screen != null) Find(screen).SetActive(true);
		GameHost.Do("wait 0.1");
	}

	static GameObject Find(string name) {
		// Skips destroyed entries and returns the first object with that name.
		return EngineHost.SceneObjects.First(o => o != null && o.name == name);
	}

	[Fact]
	public void FinalStoryBackReturnsToTheLevelScreenThroughTheLoadingScene() {
		Open("FinalStoryScreen");
		try {
			string shown = GameHost.Do("key Escape") + GameHost.Do("wait 4") + GameHost.Do("show");
			Assert.Contains("scene LoadingScene", shown);
			// Only the text after the last ScreensScene load is searched, so the level screen must
			// show in the reloaded scene.
			Assert.Contains("screen IndiaLevelScreen", shown.Substring(shown.LastIndexOf("scene ScreensScene")));
		} finally {
			// Reset here, since the router reads this value each time ScreensScene loads.
			Game.SCREEN_TO_CHANGE = 0;
		}
	}

	[Fact]
	public void SettingsSlidersSetDataAndVolumesThePopupSwitchesSideAndBackSaves() {
		Open("IndianMenuScreen");
		try {
			GameHost.Do("click IndMenu_settingBtn");
			GameHost.Do("set Settings_musicSlider 0.3");
			GameHost.Do("set Settings_soundSlider 0.4");
			GameHost.Do("set Settings_cameraSlider 0.7");
			Assert.Contains("audio volume: 0.3", GameHost.Do("show BgMusic"));
			Assert.Contains("audio volume: 0.4", GameHost.Do("show BgShooting"));
			// The sound slider sets both the BgShooting source and the general sound volume.
			Assert.Contains("sound volume: 0.4", GameHost.Do("show"));
			GameHost.Do("set Settings_countryPopList Pakistan");
			GameHost.Do("click Settings_notificationBtn");
			Assert.Contains("screen CreditScreen", GameHost.Do("click Settings_creditBtn") + GameHost.Do("show"));
			GameHost.Do("click Credit_backBtn");
			Assert.Contains("screen PakistanMenuScreen", GameHost.Do("click Settings_crossBtn") + GameHost.Do("show"));
			CurrentData saved = (CurrentData)PPSerialization.GetInstance().Load(CurrentData.TAG);
			// The sliders were moved before the side changed, so their values are saved in India's
			// data.
			Assert.Equal(new[] { 0.3f, 0.4f, 0.7f }, new[] { saved.IndiaDataObj.Music, saved.IndiaDataObj.Sound, saved.IndiaDataObj.Sensitivity });
			Assert.False(saved.SelectedCountryIndia);
			// After the popup's switch, the current data is Pakistan's own object.
			Assert.Same(saved.PakDataObj, saved.CurrentDataObj);
			Assert.False(saved.PushNotification);
		} finally {
			// AudioListener.volume is shared by the whole process, so it is put back to 1 for
			// later tests.
			AudioListener.volume = 1f;
		}
	}

	// Coming back from a level (1 level, 2 settings, 3 challenge); every third game the rating prompt comes
	// first (not over settings), and rating returns to the screen that value names.
	[Theory]
	[InlineData(1, "IndiaLevelScreen", true)]
	[InlineData(2, "SettingScreen", false)]
	[InlineData(3, "ChallengeLevelScreen", true)]
	public void RouterOpensTheScreenItsValueNamesAndEveryThirdGameAsksForARating(int value, string screen, bool rate) {
		Game.SCREEN_TO_CHANGE = value;
		Game.COUNT = 3;
		Game.VIDEO_AD_COUNT = 0;
		try {
			Open();
			string shown = GameHost.Do("show");
			Assert.Contains("screen " + screen, shown);
			Assert.DoesNotContain("screen TitleScreen", shown);
			Assert.Equal(rate, shown.Contains("screen RateUsScreen"));
			// The settings case ends here, because no prompt shows over settings.
			if (!rate) return;
			shown = GameHost.Do("click RateUs_rateUsBtn") + GameHost.Do("show");
			Assert.Contains("screen " + screen, shown);
			Assert.DoesNotContain("screen RateUsScreen", shown);
			// Rating opens a Play Store address, and RateUs is then saved as true.
			Assert.Contains(EngineHost.OpenedURLs, u => u.Contains("play.google.com"));
			Assert.True(((CurrentData)PPSerialization.GetInstance().Load(CurrentData.TAG)).RateUs);
		} finally {
			Game.SCREEN_TO_CHANGE = 0;
			Game.COUNT = 0;
		}
	}

	// Each reward type code the server sends gives its own stock the quantity, shown with its key's text.
	[Fact]
	public void EachDailyRewardTypeAddsItsQuantityToItsOwnStock() {
		string[] texts = { "Grenades", "Bazookas", "Air strikes", "Shields", "Medical kits", "Coins" };
		Func<Data, int>[] stocks = { d => d.Grenades, d => d.Bazookas, d => d.AirStricks, d => d.Shields, d => d.MedicalKit, d => d.Coins };
		// Each type code is an index into both texts and stocks, so the two arrays must stay in
		// the same order.
		for (int type = 0; type < texts.Length; type++) {
			Open("IndianMenuScreen");
			// The server's answer is written straight into the data and parsed, so no server is
			// needed.
			CurrentData.GetInstance().PlayerDataJSONFile = "{\"daily_reward\": {\"status\": true, \"type\": " + type + ", \"quantity\": 4}}";
			ServerDataParser.getInstance().LoadPlayerServerData();
			int[] before = stocks.Select(s => s(CurrentData.GetInstance().CurrentDataObj)).ToArray();
			// A newline is appended so that the check still passes when the label is the last line
			// of output.
			Assert.Contains("label Daily_lable: " + texts[type] + " 4\n", GameHost.Do("click IndMenu_campaignButton") + GameHost.Do("show") + "\n");
			GameHost.Do("click Daily_getBtn");
			Data saved = ((CurrentData)PPSerialization.GetInstance().Load(CurrentData.TAG)).IndiaDataObj;
			for (int i = 0; i < stocks.Length; i++)
				Assert.Equal(before[i] + (i == type ? 4 : 0), stocks[i](saved));
		}
	}
}
