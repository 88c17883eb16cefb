using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public class LanguageTests {
	// Switching the language relocalizes every active UILocalize label: Hindi through UILocalize's vowel-sign
	// reordering, Urdu through Fix3dTextCS.SetText (joined letter forms, right-to-left) when the label has one.
	[Fact]
	public void SwitchingLanguageShowsEachLabelsKeyInThatLanguage() {
		SaveTests.FreshSave();
		EngineHost.Reset();
		// Built outside the repository (--artifacts-path), the test finds no src/Resources above its folder.
		if (EngineHost.ResourcesRoot == null)
			EngineHost.ResourcesRoot = ResourcesBesideSource();
		Localization.language = "English";
		UILabel plain = null, shaped = null;
		EngineHost.SceneBuilders["LanguageTestScene"] = () => {
			plain = new GameObject("CoinsLabel").AddComponent<UILabel>();
			plain.gameObject.AddComponent<UILocalize>().key = "Coins";
			shaped = new GameObject("CoinsLabelUrdu").AddComponent<UILabel>();
			shaped.gameObject.AddComponent<UILocalize>().key = "Coins";
			shaped.gameObject.AddComponent<Fix3dTextCS>();
		};
		EngineHost.LoadScene("LanguageTestScene");
		EngineHost.Step();
		Assert.Equal("Coins", plain.text);

		Localization.language = "Hindi";
		// "सिक्के": the vowel sign ि is moved in front of the letter it follows.
		Assert.Equal("\u093F\u0938\u0915\u094D\u0915\u0947", plain.text);
		Assert.Equal(plain.text, shaped.text);

		Localization.language = "Urdu";
		Assert.Equal("\u0633\u06A9\u06D2", plain.text);
		// س ک ے joined (initial, medial, final) and put in right-to-left order.
		Assert.Equal("\uFBAF\uFB91\uFEB3", shaped.text);

		Localization.language = "Russian";
		Assert.Equal("Монеты", plain.text);
		Assert.Equal("Монеты", shaped.text);
		Assert.Equal("Russian", PlayerPrefs.GetString("Language"));
		Localization.language = "English";
		EngineHost.SceneBuilders.Remove("LanguageTestScene");
	}

	static string ResourcesBesideSource([CallerFilePath] string file = "") {
		return Path.Combine(Path.GetDirectoryName(file), "..", "src", "Resources");
	}
}
