// Stand-in for the Unity engine's PlayerPrefs (not the real engine): string/int/float values by key, kept in the
// text file EngineHost.PlayerPrefsPath (one "type<TAB>key<TAB>value" line each), written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, object> values;
		static string loadedFrom;

		static Dictionary<string, object> Values {
			get {
				if (values == null || loadedFrom != EngineHost.PlayerPrefsPath)
					Load();
				return values;
			}
		}

		public static string GetString(string key, string defaultValue = "") {
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f) {
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetString(string key, string value) {
			Set(key, value ?? "");
		}

		public static void SetInt(string key, int value) {
			Set(key, value);
		}

		public static void SetFloat(string key, float value) {
			Set(key, value);
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key) {
			if (Values.Remove(key))
				Save();
		}

		public static void DeleteAll() {
			Values.Clear();
			Save();
		}

		public static void Save() {
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> p in Values) {
				string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
				string text = p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : p.Value.ToString();
				b.Append(type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(EngineHost.PlayerPrefsPath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(EngineHost.PlayerPrefsPath, b.ToString());
		}

		// Drops what is in memory; the file is read again on the next use.
		internal static void Forget() {
			values = null;
		}

		static void Set(string key, object value) {
			Values[key] = value;
			Save();
		}

		static void Load() {
			values = new Dictionary<string, object>();
			loadedFrom = EngineHost.PlayerPrefsPath;
			if (!File.Exists(loadedFrom))
				return;
			foreach (string line in File.ReadAllLines(loadedFrom)) {
				string[] f = line.Split('\t');
				if (f.Length != 3)
					continue;
				string key = Unescape(f[1]), text = Unescape(f[2]);
				if (f[0] == "i")
					values[key] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (f[0] == "f")
					values[key] = float.Parse(text, CultureInfo.InvariantCulture);
				else
					values[key] = text;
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
