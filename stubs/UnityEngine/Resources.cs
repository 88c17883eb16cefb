// Stand-in for the Unity engine's Resources and TextAsset (not the real engine): Load(path) gives a TextAsset for a
// data file under EngineHost.ResourcesRoot (any extension), else the prefab template the host builds for the path,
// else for a sound path a blank AudioClip standing for the missing sound; null when nothing stands for the path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class Resources {
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) {
			Object found;
			if (cache.TryGetValue(path, out found) && found)
				return found;
			found = LoadFile(path);
			if (found == null && EngineHost.PrefabBuilder != null) {
				EngineHost.assetMode++;
				try {
					found = EngineHost.PrefabBuilder(path);
				} finally {
					EngineHost.assetMode--;
				}
			}
			if (found == null && path.StartsWith("Sounds/"))
				found = new AudioClip { name = path.Substring(path.LastIndexOf('/') + 1) };
			if (found != null)
				cache[path] = found;
			return found;
		}

		// Path parts match case-insensitively, as on the devices the game was made for.
		static TextAsset LoadFile(string path) {
			string dir = EngineHost.ResourcesRoot;
			if (dir == null || !Directory.Exists(dir))
				return null;
			string[] parts = path.Split('/');
			for (int i = 0; i < parts.Length - 1; i++) {
				dir = Array.Find(Directory.GetDirectories(dir), d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase));
				if (dir == null)
					return null;
			}
			string last = parts[parts.Length - 1];
			foreach (string file in Directory.GetFiles(dir))
				if (string.Equals(Path.GetFileNameWithoutExtension(file), last, StringComparison.OrdinalIgnoreCase) && !file.EndsWith(".meta"))
					return new TextAsset(last, File.ReadAllBytes(file));
			return null;
		}
	}

	public class TextAsset : Object {
		readonly byte[] data;

		internal TextAsset(string name, byte[] data) {
			this.name = name;
			this.data = data;
		}

		public string text {
			get {
				int bom = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, bom, data.Length - bom);
			}
		}

		public byte[] bytes { get { return data; } }
	}
}
