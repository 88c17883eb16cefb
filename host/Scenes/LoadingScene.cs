using UnityEngine;

// "LoadingScene": the loading view between menus and maps; LoadingScript loads LoadingScript.sceenName.
public static class LoadingScene {
	public static void Build() {
		GameObject uiRoot = new GameObject("UI Root");
		GameObject screen = BootScene.Child(uiRoot, "LoadingScreen");
		LoadingScript script = screen.AddComponent<LoadingScript>();
		script.storyLable = BootScene.Child(screen, "StoryLabel");
		GameObject label = BootScene.Child(screen, "LoadingLabel");
		label.AddComponent<UILabel>().text = "Loading";
		label.AddComponent<LoadingAnimation>();
	}
}
