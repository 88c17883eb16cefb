using System;
using System.Collections.Generic;
using UnityEngine;

// The prefabs the code loads with Resources.Load: prefab path -> code that builds the template.
// Each template is built once, through EngineHost.BuildPrefab (a prefab asset, not in the scene), and its
// unset engine and UI-kit fields get placeholders; an unknown path gives null.
public static class Prefabs {
	static readonly Dictionary<string, Func<GameObject>> makers = new Dictionary<string, Func<GameObject>>();
	static readonly Dictionary<string, GameObject> built = new Dictionary<string, GameObject>();

	public static void Register(string path, Func<GameObject> make) {
		makers[path] = make;
		built.Remove(path);
	}

	public static GameObject Load(string path) {
		Func<GameObject> make;
		if (!makers.TryGetValue(path, out make)) return null;
		GameObject template;
		if (!built.TryGetValue(path, out template) || template == null)
			built[path] = template = Build(make);
		return template;
	}

	// A template built as a prefab asset (not in the scene), its unset fields given placeholders.
	public static GameObject Build(Func<GameObject> make) {
		return EngineHost.BuildPrefab(() => {
			GameObject root = make();
			Placeholders.Fill(root);
			return root;
		});
	}
}
