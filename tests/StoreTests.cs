using System;
using System.Linq;
using System.Text.RegularExpressions;
using SimpleJSON;
using UnityEngine;
using Xunit;

// The store and bank screens, walked with the host's commands. A grid shows one item a page and the buy
// button buys the item of the page shown, so an item is chosen with the paging arrows ("right"/"left").
public class StoreTests {
	// From the start to the store, through the side choice and the story (a returning player skips the choice).
	static readonly string[] ToStore = { "wait 7", "click Country_indiaBtn", "key Mouse0", "click IndMenu_storeBtn", "wait 1" };

	// Commands split at ';'; "right"/"left" turns a page (the arrows come back after 1.4 s).
	static string[] Cmds(string commands) {
		return commands.Split(';').Select(c => c.Trim()).SelectMany(c => c == "right" || c == "left"
			? new[] { "click Store_moveScrollView" + (c == "right" ? "Right" : "Left"), "wait 1.5" } : new[] { c }).ToArray();
	}

	static string InStore(string folder, string url, string commands) {
		return Session.Run(folder, url, ToStore.Concat(Cmds(commands)).ToArray());
	}

	// The player's record on the server, and its India store part.
	static JSONNode Record(Server server, out JSONNode store) {
		JSONNode record = JSON.Parse(server.Get("/getdata.php?v=1.0&type=did&value=" + Session.Device));
		store = record["json_data"]["india_json_data"]["store"];
		return record;
	}

	// A player the server gives money and panel guns: registered by a first run, then its record changed.
	static void Rich(string folder, Server server, int dollars, params string[] guns) {
		Session.Run(folder, server.Url, "wait 1");
		JSONNode store, record = Record(server, out store);
		store["other"]["dollars"].AsInt = dollars;
		for (int i = 0; i < guns.Length; i++) {
			store["weapon"]["guns"][i]["key"] = guns[i];
			store["weapon"]["guns"][i]["active"].AsBool = true;
		}
		server.Post("/setdata.php", "data=" + Uri.EscapeDataString(record.ToString()));
	}

	// A new player has 3 coins and 500 dollars: the starter pack costs 3 coins, a first-aid kit 100 dollars.
	[Fact]
	public void BuyingTakesThePriceInItsCurrencyAddsTheItemSavesUploadsAndShowsThePopup() {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder))
		using (Session game = new Session(folder, server.Url)) {
			game.Do(ToStore);
			string pack = game.Do(Cmds("click Store_packBtn; click Store_buyBtn; show"));
			Assert.Contains("screen PurchaseSuccessFulScreen", pack);
			Assert.Contains("label Store_coin: 0", pack);
			Assert.Contains("label Store_dollar: 500", pack);
			string kit = game.Do(Cmds("click Purchase_purchaseOkBtn; click Store_medicalBtn; click Store_buyBtn; show"));
			Assert.Contains("label Store_coin: 0", kit);
			Assert.Contains("label Store_dollar: 400", kit);
			JSONNode uploaded;
			Record(server, out uploaded);
			Assert.Equal(5, uploaded["other"]["medical"].AsInt);
			Assert.Equal(400, uploaded["other"]["dollars"].AsInt);
		}
		Data india = Session.Saved(folder).IndiaDataObj;
		Assert.Equal(5, india.MedicalKit);   // 2, the pack's 2, the kit's 1
		Assert.Equal(7, india.Grenades);
		Assert.Equal(4, india.Bazookas);
		Assert.Equal(0, india.Coins);
		Assert.Equal(400, india.Dollar);
	}

	// The sixth gun opens the replace screen and costs nothing until a panel gun is chosen.
	[Fact]
	public void SixthGunAsksWhichPanelGunToReplaceAndTheChoiceReplacesItAndSaves() {
		string folder = Session.NewFolder();
		string replaced;
		using (Server server = new Server(folder)) {
			Rich(folder, server, 5000, "Ishapore 2A1", "Lee Enfield", "M1 Garand", "Sten Mk2", "Bren LMG");
			using (Session game = new Session(folder, server.Url)) {
				string shown = game.Do(ToStore.Concat(Cmds("click Store_machineGunBtn; right; right; click Store_buyBtn; show")).ToArray());
				Assert.Contains("screen ReplaceGunScreen", shown);
				Assert.Contains("label Store_dollar: 5000", shown);
				replaced = Regex.Matches(shown, "label Name: (.*)")[1].Groups[1].Value;
				game.Do("click ReplaceGun_gun2", "click ReplaceGun_replaceBtn");
			}
		}
		Data india = Session.Saved(folder).IndiaDataObj;
		Assert.Equal(2500, india.Dollar);
		Assert.Equal(5, india.PlayerPanelsGuns.Count);
		Assert.True(india.PlayerPanelsGuns.ContainsKey("Vickers MMG"));
		Assert.False(india.PlayerPanelsGuns.ContainsKey(replaced));
		Assert.True(india.PlayerEquipedGuns.ContainsKey(replaced));
	}

	// The scene unloaded as a scene load unloads it: its screens and billing listeners drop their static event handlers.
	static void Unload() {
		foreach (GameObject go in EngineHost.SceneObjects.ToList())
			UnityEngine.Object.Destroy(go);
		EngineHost.Step();
	}

	// The store built in this process (after an earlier test's scene is unloaded), so that the test itself may make
	// billing pay; unloaded after.
	static void InProcessStore(string commands, Action<Data> test) {
		Unload();
		Game.SCREEN_TO_CHANGE = 0;   // a level left by an earlier test would route the title elsewhere
		SaveTests.FreshSave();
		EngineHost.Reset();
		GameHost.Start(null, EngineHost.PlayerPrefsPath);
		EngineHost.LoadScene("ScreensScene");
		try {
			foreach (string command in ToStore.Concat(Cmds(commands)))
				GameHost.Do(command);
			test(CurrentData.GetInstance().CurrentDataObj);
		} finally {
			Unload();
		}
	}

	// Billing answers unpaid: no coins. Only the test's own call makes it pay: the 10-coin pack is credited and shown.
	[Fact]
	public void CoinPackAddsCoinsOnlyWhenBillingPaysAndTheLabelsShowThem() {
		InProcessStore("click Store_bankBtn; click Store_buyBtn", india => {
			Assert.Equal(3, india.Coins);
			Assert.DoesNotContain("InApp_skuText", GameHost.Do("show"));
			Prime31.GoogleIAB.testPurchasePaid = true;
			GameHost.Do("click Store_buyBtn");
			string shown = GameHost.Do("show");
			Assert.Contains("label Store_coin: 13", shown);
			Assert.Contains("label InApp_skuText: 13 coins", shown);
			Assert.Equal(13, india.Coins);
		});
	}

	// From the level screen: back returns there, and its bank button opens the bank tab, whose menu button
	// leads to the player's own side's menu.
	[Fact]
	public void BackAndMenuReturnToTheScreenTheStoreWasOpenedFrom() {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder))
		using (Session game = new Session(folder, server.Url)) {
			game.Do("wait 7", "click Country_indiaBtn", "key Mouse0", "click IndMenu_campaignButton", "wait 1", "click Daily_getBtn", "wait 1");
			string back = game.Do("click Level_storeBtn", "click Store_backBtn", "show");
			Assert.Contains("screen IndiaLevelScreen", back);
			Assert.DoesNotContain("screen StoreScreen", back);
			Assert.Contains("label nameLable: 10 Coins", game.Do("click Level_bankBtn", "show"));
			string menu = game.Do("click Store_menuBtn", "show");
			Assert.Contains("screen IndianMenuScreen", menu);
			Assert.DoesNotContain("screen StoreScreen", menu);
			// The back key that closes the store is not taken again by the screen it opens.
			Assert.Contains("screen ChallengeLevelScreen", game.Do("click IndMenu_challangeBtn", "click ChLevel_storeBtn", "key Escape", "show"));
		}
	}

	// The main file and the bank URL come from the server; the store keeps its bundled catalogue.
	[Fact]
	public void StoreDataComesFromTheServerAndTheCatalogueStays() {
		string folder = Session.NewFolder();
		string mainFile, shown;
		using (Server server = new Server(folder)) {
			mainFile = server.Get("/assets/JsonFiles/MainFile/asset_bundel_main_file.txt");
			shown = InStore(folder, server.Url, "show; click Store_menuBtn");
		}
		Assert.Contains("label nameLable: Ishapore 2A1", shown);
		CurrentData saved = Session.Saved(folder);
		Assert.Equal(mainFile, saved.MainJSONFile);
		Assert.Equal((string)JSON.Parse(mainFile)["store_json"]["bank"]["url"], saved.BankURL);
	}

	// Short of coins (a gun) or dollars (a uniform): the not-enough-money screen, whose button opens the bank.
	[Fact]
	public void NotEnoughMoneyOpensTheCreditScreenWhoseButtonOpensTheBankTab() {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder))
		using (Session game = new Session(folder, server.Url)) {
			game.Do(ToStore);
			Assert.Contains("screen BankCreditScreen", game.Do(Cmds("right; right; click Store_buyBtn; show")));
			string bank = game.Do("click BankCredit_bankBtn", "show");
			Assert.DoesNotContain("screen BankCreditScreen", bank);
			Assert.Contains("label nameLable: 10 Coins", bank);
			Assert.Contains("screen BankCreditScreen", game.Do(Cmds("click Store_armourBtn; right; right; right; right; right; click Store_buyBtn; show")));
		}
		Data india = Session.Saved(folder).IndiaDataObj;
		Assert.Equal(3, india.Coins);
		Assert.Equal(500, india.Dollar);
		Assert.Equal("india_lieutenant", india.PlayerCurrentUnifotm.GetItemKey());
		Assert.Single(india.PlayerPanelsGuns);
	}

	// The gun, helmet and uniform in use say so; a helmet or gun in use is refused; an owned helmet is put on again for nothing.
	[Fact]
	public void ItemsInUseAreRefusedAndOwnedItemsCostNothing() {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder))
		using (Session game = new Session(folder, server.Url)) {
			Assert.Contains("label equiped: In use", game.Do(ToStore.Append("show").ToArray()));
			string inUse = game.Do("click Store_buyBtn", "click Store_armourBtn", "click Store_buyBtn", "show");
			Assert.Contains("label equiped: In use", inUse);
			Assert.Contains("label equiped: In use", game.Do("click Store_uniformBtn", "show", "click Store_armourBtn"));
			Assert.DoesNotContain("screen PurchaseSuccessFulScreen", inUse);
			Assert.Contains("label Store_dollar: 500", inUse);
			Assert.Contains("label Store_dollar: 200", game.Do(Cmds("right; right; right; click Store_buyBtn; click Purchase_purchaseOkBtn; show")));
			string again = game.Do(Cmds("left; left; left; click Store_buyBtn; show"));
			Assert.DoesNotContain("screen PurchaseSuccessFulScreen", again);
			Assert.Contains("label Store_dollar: 200", again);
		}
		Data india = Session.Saved(folder).IndiaDataObj;
		Assert.Equal("HelmetA", india.PlayerCurrentHelmet.GetItemKey());
		Assert.True(india.PlayerEquipedHelmets.ContainsKey("GreenHat"));
		Assert.Single(india.PlayerPanelsGuns);
		Assert.Equal(3, india.Coins);
	}
}
