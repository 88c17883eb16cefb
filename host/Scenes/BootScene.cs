using UnityEngine;

// The boot scene (build index 0): the loading view with its progress bar and no-internet notice,
// the managers that read the save, download the player's data and start ads and push registration.
public static class BootScene {
	public static void Build() {
		GameObject uiRoot = new GameObject("UI Root");
		GameObject loading = Child(uiRoot, "LoadingScreen");
		Child(loading, "LoadingLabel").AddComponent<UILabel>().text = "Loading";
		UISlider progressBar = Child(loading, "ProgressBar").AddComponent<UISlider>();
		GameObject notice = Child(uiRoot, "NoInternetConnection");
		Child(notice, "NoInternetLabel").AddComponent<UILabel>().text = "No internet connection";
		GameObject retry = Child(notice, "RetryButton");
		retry.AddComponent<UIButton>();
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

	public static GameObject Child(GameObject parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
