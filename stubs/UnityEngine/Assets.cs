// Stand-in for the Unity engine's art assets (not the real engine): Texture, Shader and Sprite. No art exists
// here, so each is a blank named asset.
namespace UnityEngine {
	public class Texture : Object {
	}

	public class Shader : Object {
	}

	public class Sprite : Object {
	}
}
