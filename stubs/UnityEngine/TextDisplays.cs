// Stand-in for the Unity engine's GUIText and TextMesh (not the real engine): on-screen and in-world text; nothing
// is drawn, they keep their text (and the GUIText its material).
namespace UnityEngine {
	public class GUIText : Behaviour {
		public string text = "";
		[System.NonSerialized]
		Material own;

		public Material material {
			get { return own ?? (own = new Material()); }
			set { own = value; }
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}
}
