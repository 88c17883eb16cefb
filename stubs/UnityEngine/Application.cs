// Stand-in for the Unity engine's Application and AsyncOperation (not the real engine): scene loads go to
// EngineHost at the end of the frame (async ones after their progress reaches 0.9 and activation is allowed);
// Quit and OpenURL are recorded for the host, and OpenURL prints the address it opens.
namespace UnityEngine {
	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name) {
			EngineHost.RequestLoad(name);
		}

		public static void LoadLevel(int index) {
			if (index >= 0 && index < EngineHost.SceneOrder.Count)
				EngineHost.RequestLoad(EngineHost.SceneOrder[index]);
			else
				Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
		}

		public static AsyncOperation LoadLevelAsync(string levelName) {
			AsyncOperation op = new AsyncOperation { scene = levelName };
			EngineHost.loads.Add(op);
			return op;
		}

		public static void Quit() {
			EngineHost.QuitRequested = true;
		}

		public static void OpenURL(string url) {
			EngineHost.OpenedURLs.Add(url);
			System.Console.WriteLine("open URL " + url);
		}
	}

	public class AsyncOperation : YieldInstruction {
		internal string scene;

		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}
