// Stand-in for the Unity engine's AssetBundle (not the real engine): a downloaded bundle. No bundle content exists
// here, so Load gives a blank asset of the asked type named as asked (GameObjects and components as prefab assets,
// not in the scene), and nothing after Unload.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AssetBundle : Object {
		List<Object> loaded = new List<Object>();
		bool unloaded;

		internal AssetBundle() {
		}

		public Object Load(string name, Type type) {
			if (unloaded)
				return null;
			Object asset = Blank(name, type);
			loaded.Add(asset);
			return asset;
		}

		static Object Blank(string name, Type type) {
			if (type == typeof(GameObject))
				return EngineHost.BuildPrefab(() => new GameObject(name));
			if (typeof(Component).IsAssignableFrom(type)) {
				Component c = null;
				GameObject go = EngineHost.BuildPrefab(() => {
					GameObject g = new GameObject(name);
					c = type == typeof(Transform) ? g.transform : g.AddComponent(type);
					return g;
				});
				return c;
			}
			Object asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}

		// Unload(true) also destroys what was loaded from it.
		public void Unload(bool unloadAllLoadedObjects) {
			unloaded = true;
			if (unloadAllLoadedObjects) {
				foreach (Object o in loaded)
					Destroy(o is Component ? ((Component)o).gameObject : o);
			}
			loaded.Clear();
		}
	}
}
