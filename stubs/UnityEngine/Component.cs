// Stand-in for the Unity engine's Component and Behaviour (not the real engine): a part of a GameObject, with the
// GameObject's lookups and SendMessage, the Unity 4 shortcut properties, and Behaviour.enabled firing OnEnable/OnDisable.
namespace UnityEngine {
	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go != null ? go.transform : null; } }

		/// <summary>
		/// A component with no GameObject keeps a name of its own here, whereas in Unity every
		/// component belongs to a GameObject, whose name it reads and writes.
		/// </summary>
		public override string name {
			get { return go != null ? go.name : base.name; }
			set {
				if (go != null)
					go.name = value;
				else
					base.name = value;
			}
		}

		public string tag {
			get { return go.tag; }
			set { go.tag = value; }
		}

		public bool CompareTag(string tag) {
			return go.CompareTag(tag);
		}

		public T GetComponent<T>() where T : Component {
			return go.GetComponent<T>();
		}

		public T[] GetComponents<T>() where T : Component {
			return go.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() where T : Component {
			return go.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component {
			return go.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName) {
			go.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value) {
			go.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			go.SendMessage(methodName, value, options);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Behaviour : Component {
		internal bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				MonoBehaviour b = this as MonoBehaviour;
				if ((object)b != null)
					b.Refresh();
			}
		}
	}
}
