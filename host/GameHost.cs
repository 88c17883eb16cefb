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
		case "aim":
			if ((go = Find(arg, true, Solid)) != null) Aim(go);
			break;
		case "set":
			int gap = arg.LastIndexOf(' ');
			if (gap < 0) { Print("usage: set NAME VALUE"); return; }
			if ((go = Find(arg.Substring(0, gap).Trim(), true)) == null) return;
			Set(go, arg.Substring(gap + 1));
			break;
		case "pause":
		case "resume":
			EngineHost.ApplicationPause(verb == "pause");
			break;
		case "show":
			if (arg.Length == 0) Show();
			else if ((go = Find(arg, false)) != null) Show(go);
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

	// The object with that name (or path Parent/Child), the first active one if several (the first of those that are
	// better, if given); clicks need an active one.
	static GameObject Find(string name, bool activeOnly, Func<GameObject, bool> better = null) {
		string[] path = name.Split('/');
		List<GameObject> all = EngineHost.SceneObjects.Where(o => o != null && Matches(o.transform, path)).ToList();
		GameObject go = (better == null ? null : all.FirstOrDefault(o => o.activeInHierarchy && better(o)))
			?? all.FirstOrDefault(o => o.activeInHierarchy) ?? (activeOnly ? null : all.FirstOrDefault());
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

	// The finger (id 1, beside one on a button) drags over the screen a frame at a time until the main camera looks at the
	// object's middle (its collider's centre): the view turns by the sensitivity's degrees a pixel a frame, vertically
	// two thirds as far, as the game's cameras read the touches.
	static void Aim(GameObject go) {
		for (int frame = 0; frame < 25; frame++) {
			Transform cam = Camera.main.transform;
			Vector3 d = Middle(go) - cam.position;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			float right = Angle(yaw - cam.eulerAngles.y), up = Angle(cam.eulerAngles.x - pitch);
			if (Math.Abs(right) < 0.1f && Math.Abs(up) < 0.1f) return;
			float degreesPerPixel = CurrentData.GetInstance().CurrentDataObj.Sensitivity * 50f * Time.smoothDeltaTime;
			if (degreesPerPixel <= 0f) break;
			Input.AddTouch(new Touch { fingerId = 1, phase = TouchPhase.Moved, deltaPosition = new Vector2(right / degreesPerPixel, up * 1.5f / degreesPerPixel) });
			EngineHost.Step();
		}
		Print("the view doesn't turn to " + go.name);
	}

	// One whose collider is on: of several soldiers with one name, the living one.
	static bool Solid(GameObject go) {
		Collider c = go.GetComponent<Collider>();
		return c != null && c.enabled;
	}

	static Vector3 Middle(GameObject go) {
		Collider c = go.GetComponent<Collider>();
		Vector3 centre = c is BoxCollider ? ((BoxCollider)c).center : c is CapsuleCollider ? ((CapsuleCollider)c).center : Vector3.zero;
		return go.transform.TransformPoint(centre);
	}

	static float Angle(float a) {
		a %= 360f;
		return a > 180f ? a - 360f : a < -180f ? a + 360f : a;
	}

	// A slider moved to a value from 0 to 1, or an item picked in a popup list; their onChange lists run.
	static void Set(GameObject go, string value) {
		UIProgressBar slider = go.GetComponent<UIProgressBar>();
		UIPopupList popup = go.GetComponent<UIPopupList>();
		float number;
		if (slider != null && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) slider.value = number;
		else if (popup != null && popup.items.Contains(value)) popup.value = value;
		else Print("can't set " + go.name + " to " + value);
	}

	// What a player sees or hears of one object: whether it is active, its label's text, its sprite's width, its slider's or
	// popup list's value, its audio source's volume.
	static void Show(GameObject go) {
		Print(go.name + (go.activeInHierarchy ? ": active" : ": inactive"));
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) Print("label: " + (label.text ?? "").Replace("\r", "").Replace("\n", "\\n"));
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null) Print("sprite width: " + sprite.width);
		UIProgressBar slider = go.GetComponent<UIProgressBar>();
		if (slider != null) Print("slider: " + slider.value.ToString(CultureInfo.InvariantCulture));
		UIPopupList popup = go.GetComponent<UIPopupList>();
		if (popup != null) Print("popup: " + popup.value);
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null) Print("audio volume: " + audio.volume.ToString(CultureInfo.InvariantCulture));
	}

	// "scene NAME", then "screen NAME" for each active direct child of a root object named "UI Root"
	// (NGUI's scene layout; cameras skipped), then "label NAME: TEXT" for each active label with text, in creation order,
	// then the sound volume (AudioListener.volume).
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
		Print("sound volume: " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
	}
}
