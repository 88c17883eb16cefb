// Stand-in only, not part of the real engine: the part of Unity's player that the host program and the tests drive —
// the scene list, scene loading, the frame loop and the engine's messages by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class EngineHost {
		public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
		public static readonly List<string> SceneOrder = new List<string>();
		public static Func<string, GameObject> PrefabBuilder;
		public static event Action<string> SceneBuilt;
		public static string ResourcesRoot = FindResourcesRoot();
		public static string PlayerPrefsPath = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt");
		/// <summary>
		/// Each Step moves time on by this one fixed amount, so frames here are evenly spaced,
		/// unlike a Unity player, whose frame time follows real rendering time.
		/// </summary>
		public static float FrameTime = 0.02f;

		// Added for the host: what Application.Quit and Application.OpenURL recorded.
		public static bool QuitRequested { get; internal set; }
		public static readonly List<string> OpenedURLs = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<Object> dying = new List<Object>();
		static readonly List<KeyValuePair<Object, double>> timedDeaths = new List<KeyValuePair<Object, double>>();
		static string pendingLevel;
		static AsyncOperation activating;
		static double fixedTime;
		internal static int building, assetMode, hold;

		// While a scene or a clone is being made, Awake/OnEnable wait.
		internal static bool Holding { get { return building > 0 || hold > 0; } }

		public static IEnumerable<GameObject> SceneObjects {
			get { return objects.FindAll(g => !g.destroyed); }
		}

		/// <summary>
		/// Scenes come from the builder registered under the name, not from scene files; an unknown
		/// name only logs the build-settings error.
		/// </summary>
		public static void LoadScene(string name) {
			Action build;
			if (name == null || !SceneBuilders.TryGetValue(name, out build)) {
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.keep)
					DestroyNow(g);
			Purge();
			Application.loadedLevelName = name;
			Time.levelStart = Time.now;
			building++;
			try {
				build();
				if (SceneBuilt != null)
					SceneBuilt(name);
			} finally {
				building--;
			}
			if (!Holding)
				foreach (GameObject g in objects.ToArray())
					g.RefreshOwn();
		}

		public static void Step() {
			WWW.WaitPending();
			Input.BeginFrame();
			Time.BeginFrame(FrameTime);
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started && b.live) {
					b.started = true;
					Messages.Call(b, "Start");
				}
			fixedTime += Time.deltaTime;
			// Fixed steps catch up with frame time, but at most ten of them per frame, and any
			// backlog still left after the tenth is then dropped; Unity bounds catch-up through
			// Time.maximumDeltaTime instead.
			for (int n = 0; fixedTime + 1e-6 >= Time.fixedDeltaTime && n < 10; n++) {
				fixedTime -= Time.fixedDeltaTime;
				Time.inFixed = true;
				Broadcast("FixedUpdate");
				try {
					Physics.Simulate(Time.deltaTime);
				} catch (Exception e) {
					Debug.LogException(e);
				}
				Time.inFixed = false;
			}
			if (fixedTime >= Time.fixedDeltaTime)
				fixedTime = 0;
			Broadcast("Update");
			RunInvokes();
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && c.Ready())
					c.Advance();
			routines.RemoveAll(c => c.done);
			Broadcast("LateUpdate");
			foreach (AsyncOperation op in loads.ToArray()) {
				// Progress here counts frames rather than following real loading as in Unity: it
				// climbs 0.3 a frame to 0.9, so an async load activates at the end of its third
				// Step at the earliest (0.3, 0.6, 0.9), and later if another level is already
				// pending.
				op.progress = Math.Min(0.9f, op.progress + 0.3f);
				if (op.progress >= 0.9f && op.allowSceneActivation && pendingLevel == null) {
					pendingLevel = op.scene;
					loads.Remove(op);
					activating = op;
				}
			}
			foreach (KeyValuePair<Object, double> d in timedDeaths.ToArray())
				if (Time.now + 1e-5 >= d.Value) {
					timedDeaths.Remove(d);
					dying.Add(d.Key);
				}
			while (dying.Count > 0) {
				Object[] list = dying.ToArray();
				dying.Clear();
				foreach (Object o in list)
					DestroyNow(o);
			}
			Purge();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				AsyncOperation op = activating;
				activating = null;
				LoadScene(level);
				if (op != null) {
					op.progress = 1f;
					op.isDone = true;
				}
			}
		}

		public static void Run(float seconds) {
			int n = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
			for (int i = 0; i < n && !QuitRequested; i++)
				Step();
		}

		public static GameObject BuildPrefab(Func<GameObject> make) {
			assetMode++;
			try {
				return make();
			} finally {
				assetMode--;
			}
		}

		public static void ApplicationPause(bool paused) {
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
					Messages.Call(b, "OnApplicationPause", paused);
		}

		public static void ApplicationQuit() {
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
					Messages.Call(b, "OnApplicationQuit");
		}

		public static void Reset() {
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parent == null)
					DestroyTree(g);	// as a scene unload does: OnDisable and OnDestroy
			foreach (GameObject g in objects)
				g.destroyed = true;
			foreach (MonoBehaviour b in behaviours)
				b.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			invokes.Clear();
			loads.Clear();
			dying.Clear();
			timedDeaths.Clear();
			pendingLevel = null;
			activating = null;
			fixedTime = 0;
			building = assetMode = hold = 0;
			QuitRequested = false;
			OpenedURLs.Clear();
			Application.loadedLevelName = "";
			Time.Reset();
			Input.Reset();
			Resources.cache.Clear();
			PlayerPrefs.Forget();
		}

		internal static void RequestLoad(string name) {
			pendingLevel = name;
			activating = null;
		}

		internal static void DestroyLater(Object o, float t) {
			if (t > 0f)
				timedDeaths.Add(new KeyValuePair<Object, double>(o, Time.now + t));
			else if (!dying.Contains(o))
				dying.Add(o);
		}

		internal static void DestroyNow(Object o) {
			if (o == null)
				return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null) {
				if (g.transform.parent != null)
					g.transform.parent.children.Remove(g.transform);
				DestroyTree(g);
			} else if (c is Transform) {
				Debug.LogError("Destroying the transform component is not allowed.");
			} else if (c != null) {
				c.gameObject.components.Remove(c);
				Kill(c);
			} else {
				o.destroyed = true;
			}
		}

		static void DestroyTree(GameObject g) {
			foreach (Transform t in g.transform.children.ToArray())
				DestroyTree(t.gameObject);
			foreach (Component c in g.components.ToArray())
				Kill(c);
			g.destroyed = true;
		}

		static void Kill(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !b.destroyed) {
				if (b.live) {
					b.live = false;
					Messages.Call(b, "OnDisable");
				}
				if (b.awoken)
					Messages.Call(b, "OnDestroy");
			}
			c.destroyed = true;
		}

		static void Purge() {
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		// A behaviour switched on during the pass gets the message from the next frame on.
		static void Broadcast(string message) {
			foreach (MonoBehaviour b in behaviours.FindAll(b => b.live))
				if (b.started && b.live && !b.destroyed && Messages.Has(b.GetType(), message))
					Messages.Call(b, message);
		}

		static void RunInvokes() {
			foreach (Invocation i in invokes.ToArray()) {
				if (i.owner.destroyed || !invokes.Contains(i) || Time.now + 1e-5 < i.at)
					continue;
				if (i.repeat)
					i.at = Math.Max(i.at + i.rate, Time.now + 1e-6);
				else
					invokes.Remove(i);
				if (!Messages.Has(i.owner.GetType(), i.method, 0))
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else
					Messages.Call(i.owner, i.method);
			}
		}

		static string FindResourcesRoot() {
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent) {
					string p = Path.Combine(d.FullName, "src", "Resources");
					if (Directory.Exists(p))
						return p;
				}
			return null;
		}
	}

	// A pending Invoke/InvokeRepeating, in scaled time.
	internal class Invocation {
		internal MonoBehaviour owner;
		internal string method;
		internal double at;
		internal float rate;
		internal bool repeat;
	}

	// The engine's calls of script methods by name: found on the runtime type, public or not, inherited too;
	// one-argument messages also reach parameterless receivers.
	internal static class Messages {
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Find(Type type, string name) {
			(Type, string) key = (type, name);
			MethodInfo[] found;
			if (cache.TryGetValue(key, out found))
				return found;
			found = new MethodInfo[2];
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(Flags)) {
					int n = m.GetParameters().Length;
					if (m.Name == name && n < 2 && !m.IsGenericMethodDefinition && found[n] == null)
						found[n] = m;
				}
			cache[key] = found;
			return found;
		}

		internal static bool Has(Type type, string name) {
			MethodInfo[] f = Find(type, name);
			return f[0] != null || f[1] != null;
		}

		internal static bool Has(Type type, string name, int parameters) {
			return Find(type, name)[parameters] != null;
		}

		internal static bool Call(MonoBehaviour target, string name) {
			return Call(target, name, null);
		}

		// A null argument counts as none, as in Unity.
		internal static bool Call(MonoBehaviour target, string name, object arg) {
			MethodInfo[] f = Find(target.GetType(), name);
			if (arg != null && f[1] != null && f[1].GetParameters()[0].ParameterType.IsInstanceOfType(arg))
				return Invoke(f[1], target, new[] { arg });
			if (f[0] != null)
				return Invoke(f[0], target, null);
			if (f[1] != null)
				Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name + (arg == null
					? ". Calling function " + name + " with no parameters but the function requires 1."
					: ": it does not take a " + arg.GetType().Name + "."));
			return f[1] != null;
		}

		static bool Invoke(MethodInfo m, object target, object[] args) {
			try {
				m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException ?? e);
			}
			return true;
		}
	}
}
