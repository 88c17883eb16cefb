using UnityEngine;
using static SceneParts;

// The boot scene (build index 0): the loading view with its progress bar and no-internet notice,
// the managers that read the save, download the player's data and start ads and push registration.
public static class BootScene {
	public static void Build() {
		GameObject uiRoot = new GameObject("UI Root");
		GameObject loading = Obj("LoadingScreen", uiRoot);
		Label("LoadingLabel", loading, "Loading");
		UISlider progressBar = Obj("ProgressBar", loading).AddComponent<UISlider>();
		GameObject notice = Obj("NoInternetConnection", uiRoot);
		Label("NoInternetLabel", notice, "No internet connection");
		GameObject retry = Btn("RetryButton", notice);
		notice.SetActive(false);

		ServerDataManager serverManager = new GameObject("ServerDataManager").AddComponent<ServerDataManager>();
		LoadAssetBundle loader = new GameObject("LoadAssetBundle").AddComponent<LoadAssetBundle>();
		loader.noInternetConnection = notice;
		loader.retryBtn = retry;
		loader.progressBar = progressBar;
		loader.serverManager = serverManager;
		new GameObject("AddHandler").AddComponent<AddHandler>();
		new GameObject("DeviceMaterialHandler").AddComponent<DeviceMaterialHandler>();
		new GameObject("GoogleCloudMessagingUI").AddComponent<GoogleCloudMessagingUI>();
	}
}
