/*
 * Drives game boot runs and checks them through their text. Session plays a game on a save folder
 * against a server address and returns what its commands report. Server is a local HTTP server
 * whose records and answers the tests read and change. Each test builds a fresh folder, runs one
 * or more sessions, and asserts on scene and screen names in the output or on the data saved to
 * the folder. The last test skips both and steps the engine host directly.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using SimpleJSON;
using Xunit;

public class BootTests {
	[Fact]
	public void FirstRunShowsNoInternetThenRetryDownloadsAndOpensCountrySelection() {
		string folder = Session.NewFolder();
		// Built with false, the server does not answer until Start is called, so the first show
		// must land on the no-internet screen.
		using (Server server = new Server(folder, false))
		using (Session game = new Session(folder, server.Url)) {
			Assert.Contains("screen NoInternetConnection", game.Do("show"));
			server.Start();
			string shown = game.Do("click RetryButton", "wait 7", "show");
			Assert.Contains("scene ScreensScene", shown);
			Assert.Contains("screen CountrySelectionScreen", shown);
			// The records file holding the device id shows that the retry reached the server for
			// this device.
			Assert.Contains(Session.Device, File.ReadAllText(server.Records));
		}
		// Checked after the session is disposed, so the save must outlive the run.
		Assert.NotNull(Session.Saved(folder));
	}

	// A server that answers the connection check, but the player's data first empty, then with an error.
	[Fact]
	public void AnEmptyOrFailedPlayerDataAnswerStillOpensTheScreens() {
		string folder = Session.NewFolder();
		// The unstarted Server only supplies a free address; the test's own listener answers on it
		// instead.
		using (Server server = new Server(folder, false)) {
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(server.Url + "/");
			listener.Start();
			// Counts getdata requests: the first gets 200 with an empty body, every later one 500.
			int asked = 0;
			new Thread(() => {
				HttpListenerContext ctx;
				while (listener.IsListening) {
					// GetContext throws once the listener is stopped, which ends the thread.
					try { ctx = listener.GetContext(); } catch (Exception) { return; }
					(int status, string text) = (200, "ok");
					if (ctx.Request.Url.AbsolutePath == "/getdata.php")
						(status, text) = ++asked == 1 ? (200, "") : (500, "server error");
					byte[] body = Encoding.UTF8.GetBytes(text);
					ctx.Response.StatusCode = status;
					ctx.Response.OutputStream.Write(body, 0, body.Length);
					ctx.Response.Close();
				}
			}) { IsBackground = true }.Start();
			// The first run meets the empty answer and the second the 500, and both must still
			// reach the screens.
			Assert.Contains("screen CountrySelectionScreen", Session.Run(folder, server.Url, "wait 8", "show"));
			Assert.Contains("scene ScreensScene", Session.Run(folder, server.Url, "show"));
			listener.Stop();
		}
	}

	[Fact]
	public void ReturningPlayerOfflineGoesStraightToTheScreens() {
		string folder = Session.NewFolder();
		// One run against a started server makes this folder a returning player's; the next run
		// gets no server address at all.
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
			// Fetches the record by device id, raises its coins to 900, renames the second gun and
			// marks it inactive, then posts it back as a form field.
			JSONNode record = JSON.Parse(server.Get("/getdata.php?v=1.0&type=did&value=" + Session.Device));
			JSONNode store = record["json_data"]["india_json_data"]["store"];
			store["other"]["coins"].AsInt = 900;
			store["weapon"]["guns"][1]["key"] = "Lee Enfield";
			store["weapon"]["guns"][1]["active"].AsBool = false;
			server.Post("/setdata.php", "data=" + Uri.EscapeDataString(record.ToString()));
			Session.Run(folder, server.Url, "wait 1");
		}
		Data india = Session.Saved(folder).IndiaDataObj;
		// The second run's merge must keep 900 and both gun keys.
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
		// After going to ScreensScene and back to BootScene and stepping a frame, exactly one
		// scene object may carry AddHandler.
		Assert.Single(EngineHost.SceneObjects, o => o != null && o.GetComponent<AddHandler>() != null);
	}
}
