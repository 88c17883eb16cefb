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
	public void DefaultsAreSavedAndReloadedWithEachSideApart() {
		FreshSave();
		CurrentData current = CurrentData.GetInstance();
		Data india = current.CurrentDataObj;
		Assert.Equal(3, india.Coins);
		Assert.Equal(500, india.Dollar);
		Assert.Equal(2, india.Grenades);
		Assert.Equal(2, india.MedicalKit);
		Assert.Equal("Ishapore 2A1", india.PlayerCurrentGun.GetItemName());
		Assert.Equal("HelmetA", india.PlayerCurrentHelmet.GetItemKey());
		Assert.Equal("india_lieutenant", india.PlayerCurrentUnifotm.GetItemKey());
		Assert.True(PlayerPrefs.HasKey(CurrentData.TAG));

		india.Coins = 40;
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
