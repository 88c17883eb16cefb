// Stand-in for the Unity engine's renderers (not the real engine): Renderer, MeshRenderer, SkinnedMeshRenderer
// and SpriteRenderer. Nothing is drawn; they keep whether they are shown and what they show.
namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		[System.NonSerialized]
		Material own;

		// This renderer's own copy of its shared material, made on first use.
		public Material material {
			get {
				if (own == null)
					sharedMaterial = own = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
				return own;
			}
			set { sharedMaterial = own = value; }
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class SkinnedMeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}
}
