using System;
using System.IO;
using UnityEngine;
using SimpleJSON;
using Xunit;

public class BootTests {
	[Fact]
	public void FirstRunShowsNoInternetThenRetryDownloadsAndOpensCountrySelection() {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder, false))
		using (Session game = new Session(folder, server.Url)) {
			Assert.Contains("screen NoInternetConnection", game.Do("show"));
			server.Start();
			string shown = game.Do("click RetryButton", "wait 7", "show");
			Assert.Contains("scene ScreensScene", shown);
			Assert.Contains("screen CountrySelectionScreen", shown);
			Assert.Contains(Session.Device, File.ReadAllText(server.Records));
		}
		Assert.NotNull(Session.Saved(folder));
	}

	[Fact]
	public void ReturningPlayerOfflineGoesStraightToTheScreens() {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder))
			Session.Run(folder, server.Url, "wait 1");
		string shown = Session.Run(folder, null, "show");
		Assert.Contains("scene ScreensScene", shown);
		Assert.DoesNotContain("NoInternetConnection", shown);
	}

	[Fact]
	public void DownloadMergesTheLargerCoinsAndBothGuns() {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder)) {
			Session.Run(folder, server.Url, "wait 1");
			JSONNode record = JSON.Parse(server.Get("/getdata.php?v=1.0&type=did&value=" + Session.Device));
			JSONNode store = record["json_data"]["india_json_data"]["store"];
			store["other"]["coins"].AsInt = 900;
			store["weapon"]["guns"][1]["key"] = "Lee Enfield";
			store["weapon"]["guns"][1]["active"].AsBool = false;
			server.Post("/setdata.php", "data=" + Uri.EscapeDataString(record.ToString()));
			Session.Run(folder, server.Url, "wait 1");
		}
		Data india = Session.Saved(folder).IndiaDataObj;
		Assert.Equal(900, india.Coins);
		Assert.True(india.PlayerEquipedGuns.ContainsKey("Ishapore 2A1"));
		Assert.True(india.PlayerEquipedGuns.ContainsKey("Lee Enfield"));
	}

	[Fact]
	public void ThePushRegistrationIdIsSaved() {
		string folder = Session.NewFolder();
		using (Server server = new Server(folder))
			Session.Run(folder, server.Url, "wait 1");
		Assert.StartsWith("gcm-", Session.Saved(folder).GCMID);
	}

	[Fact]
	public void AdHandlerIsMadeOnceAndKeptAcrossSceneLoads() {
		SaveTests.FreshSave();
		EngineHost.Reset();
		GameHost.Start(null, EngineHost.PlayerPrefsPath);
		EngineHost.LoadScene("ScreensScene");
		EngineHost.LoadScene("BootScene");
		EngineHost.Step();
		Assert.Single(EngineHost.SceneObjects, o => o != null && o.GetComponent<AddHandler>() != null);
	}
}
