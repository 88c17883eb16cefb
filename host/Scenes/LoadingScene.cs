using UnityEngine;
using static SceneParts;

// "LoadingScene": the loading view between menus and maps; LoadingScript loads LoadingScript.sceenName.
public static class LoadingScene {
	public static void Build() {
		GameObject uiRoot = new GameObject("UI Root");
		GameObject screen = Obj("LoadingScreen", uiRoot);
		LoadingScript script = screen.AddComponent<LoadingScript>();
		script.storyLable = Obj("StoryLabel", screen);
		GameObject label = Obj("LoadingLabel", screen);
		label.AddComponent<UILabel>().text = "Loading";
		label.AddComponent<LoadingAnimation>();
	}
}
