// Stand-in for the Prime31 demo base class MonoBehaviourGUI (not the real plug-in): a plain MonoBehaviour, its on-screen demo buttons are not used.
namespace Prime31 {
	public class MonoBehaviourGUI : UnityEngine.MonoBehaviour {
	}
}
