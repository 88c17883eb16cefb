// Stand-in for the Unity engine's PlayerPrefs (not the real engine): string values by key, kept in the
// text file EngineHost.PlayerPrefsPath (one "s<TAB>key<TAB>value" line each), written on every change.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values {
			get {
				// The file is read again whenever EngineHost.PlayerPrefsPath changes, so one
				// process can switch between save files.
				if (values == null || loadedFrom != EngineHost.PlayerPrefsPath)
					Load();
				return values;
			}
		}

		public static string GetString(string key, string defaultValue = "") {
			string v;
			return Values.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetString(string key, string value) {
			Set(key, value ?? "");
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static void Save() {
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, string> p in Values)
				b.Append("s\t").Append(Escape(p.Key)).Append('\t').Append(Escape(p.Value)).Append('\n');
			string dir = Path.GetDirectoryName(Path.GetFullPath(EngineHost.PlayerPrefsPath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(EngineHost.PlayerPrefsPath, b.ToString());
		}

		// Drops what is in memory; the file is read again on the next use.
		internal static void Forget() {
			values = null;
		}

		static void Set(string key, string value) {
			Values[key] = value;
			// Every change rewrites the whole file at once, unlike Unity, which keeps changes in
			// memory until Save is called or the application quits.
			Save();
		}

		static void Load() {
			values = new Dictionary<string, string>();
			loadedFrom = EngineHost.PlayerPrefsPath;
			if (!File.Exists(loadedFrom))
				return;
			foreach (string line in File.ReadAllLines(loadedFrom)) {
				string[] f = line.Split('\t');
				if (f.Length != 3)
					continue;
				values[Unescape(f[1])] = Unescape(f[2]);
			}
		}

		static string Escape(string s) {
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s) {
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] != '\\' || i + 1 == s.Length) {
					b.Append(s[i]);
					continue;
				}
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
	}
}
