using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

// Does Unity's part: registers the scenes and prefabs, loads the boot scene, and runs the typed commands
// that stand for the player's touches, keys and screen. Program reads them from standard input; tests call Do.
public static class GameHost {
	public const float Settle = 0.1f;   // frames run after each command so its effects appear
	public static bool Quitted { get; private set; }
	static StringBuilder output = new StringBuilder();

	// resourcesRoot null: the engine's default, src/Resources found upward from the working folder or the program's folder;
	// prefsPath null: env var GAME_PREFS, else ./PlayerPrefs.txt. Returns what it printed.
	public static string Start(string resourcesRoot, string prefsPath) {
		if (resourcesRoot != null) EngineHost.ResourcesRoot = resourcesRoot;
		EngineHost.PlayerPrefsPath = prefsPath ?? Environment.GetEnvironmentVariable("GAME_PREFS") ?? Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt");
		EngineHost.SceneBuilders["BootScene"] = BootScene.Build;
		EngineHost.SceneBuilders["ScreensScene"] = ScreensScene.Build;
		EngineHost.SceneBuilders["LoadingScene"] = LoadingScene.Build;
		foreach (string map in MapScenes.Names) {
			string name = map;
			EngineHost.SceneBuilders[name] = () => MapScenes.Build(name);
		}
		EngineHost.SceneOrder.Clear();
		EngineHost.SceneOrder.AddRange(new[] { "BootScene", "ScreensScene", "LoadingScene" }.Concat(MapScenes.Names));
		EngineHost.PrefabBuilder = Prefabs.Load;
		EngineHost.SceneBuilt -= OnSceneBuilt;
		EngineHost.SceneBuilt += OnSceneBuilt;
		Quitted = false;
		output.Clear();
		return Capture(() => {
			EngineHost.LoadScene(EngineHost.SceneOrder[0]);
			EngineHost.Run(Settle);
		});
	}

	static void OnSceneBuilt(string name) {
		Placeholders.FillScene();
		Print("scene " + name);
	}

	static void Print(string line) {
		output.AppendLine(line);
	}

	// Runs one typed command (then a few frames) and returns what it printed, lines joined by '\n'.
	public static string Do(string command) {
		return Capture(() => Run(command.Trim()));
	}

	static string Capture(Action act) {
		try {
			act();
		} catch (Exception e) {
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Print("error: " + e.GetType().Name + ": " + e.Message);
		}
		if (EngineHost.QuitRequested && !Quitted) {   // the game called Application.Quit
			EngineHost.ApplicationQuit();
			Quitted = true;
			Print("game quit");
		}
		string text = output.ToString().Replace("\r", "").TrimEnd('\n');
		output.Clear();
		return text;
	}

	static void Run(string line) {
		if (line.Length == 0 || line.StartsWith("#")) return;
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
		GameObject go;
		switch (verb) {
		case "click":
			if ((go = Find(arg, true)) != null) NGUIHost.Click(go);
			break;
		case "press":
		case "release":
			if ((go = Find(arg, true)) != null) NGUIHost.Press(go, verb == "press");
			break;
		case "key":
			KeyCode key;
			if (!Enum.TryParse(arg, true, out key)) { Print("unknown key: " + arg); return; }
			Input.SetKeyDown(key);
			break;
		case "wait":
			float seconds;
			if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { Print("not a number: " + arg); return; }
			EngineHost.Run(seconds);
			return;
		case "event":
			int cut = arg.LastIndexOf(' ');
			if (cut < 0) { Print("usage: event NAME METHOD"); return; }
			string method = arg.Substring(cut + 1);
			if ((go = Find(arg.Substring(0, cut).Trim(), false)) == null) return;
			if (!HasMethod(go, method)) { Print("no method " + method + " on " + go.name); return; }
			go.transform.SendMessage(method);
			break;
		case "pause":
		case "resume":
			EngineHost.ApplicationPause(verb == "pause");
			break;
		case "show":
			Show();
			return;
		case "quit":
			EngineHost.ApplicationQuit();
			Quitted = true;
			return;
		default:
			Print("unknown command: " + verb);
			return;
		}
		EngineHost.Run(Settle);
	}

	// The object with that name (or path Parent/Child), the first active one if several; clicks need an active one.
	static GameObject Find(string name, bool activeOnly) {
		string[] path = name.Split('/');
		List<GameObject> all = EngineHost.SceneObjects.Where(o => o != null && Matches(o.transform, path)).ToList();
		GameObject go = all.FirstOrDefault(o => o.activeInHierarchy) ?? (activeOnly ? null : all.FirstOrDefault());
		if (go == null) Print(all.Count > 0 ? "no active object named " + name : "no object named " + name);
		return go;
	}

	static bool Matches(Transform t, string[] path) {
		for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
			if (t == null || t.name != path[i]) return false;
		return true;
	}

	static bool HasMethod(GameObject go, string method) {
		foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
			for (Type t = c.GetType(); t != null; t = t.BaseType)
				if (t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) != null) return true;
		return false;
	}

	// "scene NAME", then "screen NAME" for each active direct child of a root object named "UI Root"
	// (NGUI's scene layout; cameras skipped), then "label NAME: TEXT" for each active label with text, in creation order.
	static void Show() {
		List<GameObject> all = EngineHost.SceneObjects.Where(o => o != null && o.activeInHierarchy).ToList();
		Print("scene " + Application.loadedLevelName);
		foreach (GameObject go in all) {
			Transform parent = go.transform.parent;
			if (parent != null && parent.parent == null && parent.name == "UI Root" && go.GetComponent<Camera>() == null)
				Print("screen " + go.name);
		}
		foreach (GameObject go in all) {
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) Print("label " + go.name + ": " + (label.text ?? "").Replace("\r", "").Replace("\n", "\\n"));
		}
	}
}
