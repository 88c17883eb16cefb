using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests {
	// A new PlayerPrefs file and no CurrentData in memory, as when the game starts for the first time.
	internal static void FreshSave() {
		EngineHost.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
		typeof(CurrentData).GetField("obj", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	[Fact]
	public void TheSaveIsReloadedWithEachSideApart() {
		FreshSave();
		CurrentData current = CurrentData.GetInstance();
		current.CurrentDataObj.Coins = 40;
		current.CurrentDataObj = current.PakDataObj;
		current.CurrentDataObj.Coins = 7;
		PPSerialization.GetInstance().Save(CurrentData.TAG, current);

		// A new process reads the PlayerPrefs file again.
		string path = EngineHost.PlayerPrefsPath;
		EngineHost.PlayerPrefsPath = path + ".other";
		EngineHost.PlayerPrefsPath = path;
		CurrentData reloaded = (CurrentData)PPSerialization.GetInstance().Load(CurrentData.TAG);
		Assert.Equal(40, reloaded.IndiaDataObj.Coins);
		Assert.Equal(7, reloaded.PakDataObj.Coins);
		Assert.Equal("pak_lieutenant", reloaded.CurrentDataObj.PlayerCurrentUnifotm.GetItemKey());
	}
}
