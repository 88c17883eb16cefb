using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

// The start command (the host) run as its own process in a folder of its own, typed commands on its input.
sealed class Session : IDisposable {
	public const string Device = "test-device";
	readonly Process process;

	public Session(string folder, string server) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet") {
			WorkingDirectory = folder,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
		};
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
		start.Environment.Remove("GAME_PREFS");
		start.Environment["GAME_DEVICE_ID"] = Device;
		if (server == null)
			start.Environment.Remove("GAME_SERVER");
		else
			start.Environment["GAME_SERVER"] = server;
		process = Process.Start(start);
		process.ErrorDataReceived += (s, e) => { };
		process.BeginErrorReadLine();
	}

	// Types the commands and returns what the host printed up to the last of them.
	public string Do(params string[] commands) {
		process.StandardInput.Write(string.Join("\n", commands) + "\nwait 0\n");
		process.StandardInput.Flush();
		StringBuilder output = new StringBuilder();
		string line;
		while ((line = process.StandardOutput.ReadLine()) != null && line != "> wait 0")
			output.AppendLine(line);
		return output.ToString();
	}

	public void Dispose() {
		process.StandardInput.Close();
		process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		process.Dispose();
	}

	public static string Run(string folder, string server, params string[] commands) {
		using (Session s = new Session(folder, server))
			return s.Do(commands);
	}

	public static string NewFolder() {
		string folder = Path.Combine(Path.GetTempPath(), "game-" + Path.GetRandomFileName());
		Directory.CreateDirectory(folder);
		return folder;
	}

	// The save the host left in its folder, read as a new process would.
	public static CurrentData Saved(string folder) {
		EngineHost.PlayerPrefsPath = "";
		PlayerPrefs.HasKey("");	// forgets what it read before
		EngineHost.PlayerPrefsPath = Path.Combine(folder, "PlayerPrefs.txt");
		return (CurrentData)PPSerialization.GetInstance().Load(CurrentData.TAG);
	}
}

// The server stand-in on a free loopback port, its records in a file of the test's folder.
sealed class Server : IDisposable {
	HttpListener listener;
	public readonly int Port;
	public readonly string Url, Records;

	public Server(string folder, bool start = true) {
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		Port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + Port;
		Records = Path.Combine(folder, "server-data.json");
		if (start)
			Start();
	}

	public void Start() {
		Environment.SetEnvironmentVariable("GAME_SERVER_DATA", Records);
		listener = GameServer.Start(Port);
		new Thread(() => GameServer.Serve(listener)) { IsBackground = true }.Start();
	}

	public string Post(string path, string form) {
		using (System.Net.Http.HttpClient http = new System.Net.Http.HttpClient())
			return http.PostAsync(Url + path, new System.Net.Http.StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result;
	}

	public string Get(string path) {
		using (System.Net.Http.HttpClient http = new System.Net.Http.HttpClient())
			return http.GetStringAsync(Url + path).Result;
	}

	public void Dispose() {
		if (listener != null)
			listener.Stop();
	}
}
