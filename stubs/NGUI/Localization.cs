// Stand-in for the NGUI UI kit's Localization (not the real kit): texts per language from the CSV text asset "Localization" in Resources (first line KEY,<languages>, then KEY,<texts>; quoted fields allowed).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization {
	static string[] mLanguages;
	static Dictionary<string, string[]> mTexts;
	static string mLanguage;
	static int mIndex = -1;

	/// <summary>The current language (saved in PlayerPrefs "Language"; first CSV language by default). Setting a new one relocalizes every active UILocalize.</summary>
	public static string language {
		get {
			if (mLanguage == null) {
				Load();
				string saved = PlayerPrefs.GetString("Language");
				Select(!string.IsNullOrEmpty(saved) ? saved : mLanguages.Length > 0 ? mLanguages[0] : "English");
			}
			return mLanguage;
		}
		set {
			if (value == language)
				return;
			Select(value);
			PlayerPrefs.SetString("Language", value);
			foreach (GameObject go in new List<GameObject>(EngineHost.SceneObjects))
				if (go != null && go.activeInHierarchy && go.GetComponent<UILocalize>() != null)
					go.SendMessage("OnLocalize");
		}
	}

	/// <summary>The key's text in the current language; the key itself when there is none.</summary>
	public static string Get(string key) {
		string[] row;
		if (key != null && language != null && mIndex >= 0 && mTexts.TryGetValue(key, out row) && mIndex < row.Length && row[mIndex] != "")
			return row[mIndex];
		return key;
	}

	static void Select(string lang) {
		mLanguage = lang;
		mIndex = Array.IndexOf(mLanguages, lang);
	}

	static void Load() {
		mLanguages = new string[0];
		mTexts = new Dictionary<string, string[]>();
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (asset == null)
			return;
		List<string[]> rows = ReadCsv(asset.text.TrimStart('\uFEFF'));
		for (int i = 0; i < rows.Count; i++) {
			string[] rest = new string[rows[i].Length - 1];
			Array.Copy(rows[i], 1, rest, 0, rest.Length);
			if (i == 0)
				mLanguages = rest;
			else
				mTexts[rows[i][0]] = rest;
		}
	}

	// Rows of fields; a quoted field may hold commas, line breaks and "" for a quote; \n in a field is a line break.
	static List<string[]> ReadCsv(string text) {
		List<string[]> rows = new List<string[]>();
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i <= text.Length; i++) {
			char c = i < text.Length ? text[i] : '\n';
			if (quoted && i < text.Length) {
				if (c != '"')
					field.Append(c);
				else if (i + 1 < text.Length && text[i + 1] == '"')
					field.Append(text[++i]);
				else
					quoted = false;
			} else if (c == '"')
				quoted = true;
			else if (c == ',' || c == '\n') {
				fields.Add(field.ToString().Replace("\\n", "\n"));
				field.Length = 0;
				if (c == '\n') {
					if (fields.Count > 1 || fields[0] != "")
						rows.Add(fields.ToArray());
					fields.Clear();
				}
			} else if (c != '\r')
				field.Append(c);
		}
		return rows;
	}
}
