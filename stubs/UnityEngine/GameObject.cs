// Stand-in for the Unity engine's GameObject (not the real engine): a named, tagged holder of components with a
// Transform, active state with OnEnable/OnDisable down the hierarchy, component lookup, scene search and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum SendMessageOptions {
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		readonly Transform trans;
		internal bool active = true, isAsset, keep;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			isAsset = EngineHost.assetMode > 0;
			if (!isAsset)
				EngineHost.objects.Add(this);
			trans = new Transform();
			Attach(trans);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is kept as the layer in this stub, while Unity accepts only 0 to 31 and logs an
		/// error for anything else.
		/// </summary>
		public int layer { get; set; }

		public string tag {
			get { return tagName; }
			set { tagName = value ?? "Untagged"; }
		}

		public bool CompareTag(string tag) {
			return tagName == tag;
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (active == value)
				return;
			active = value;
			RefreshTree();
		}

		public Collider collider { get { return GetComponent<Collider>(); } }

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in need.types)
					if (t != null && !t.IsAbstract && GetComponent(t) == null)
						AddComponent(t);
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			MonoBehaviour b = c as MonoBehaviour;
			if ((object)b != null)
				b.Refresh();
			return c;
		}

		internal void Attach(Component c) {
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour && !isAsset)
				EngineHost.behaviours.Add((MonoBehaviour)c);
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					found.Add((T)c);
			return found.ToArray();
		}

		// Like Unity 4: only active objects are searched.
		public T GetComponentInChildren<T>() where T : Component {
			if (!activeInHierarchy)
				return null;
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in trans.children) {
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component {
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive) where T : Component {
			if (!includeInactive && !activeInHierarchy)
				return;
			found.AddRange(GetComponents<T>());
			foreach (Transform child in trans.children)
				child.gameObject.Collect(found, includeInactive);
		}

		public void SendMessage(string methodName) {
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value) {
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		// Every script on the object whose type has the method gets it, enabled or not; inactive objects get nothing.
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			if (destroyed || !activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if ((object)b != null && !b.destroyed && Messages.Has(b.GetType(), methodName))
					received |= Messages.Call(b, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// A name containing '/' is compared whole against each object's own name in this stub,
		/// whereas Unity walks it as a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject g in EngineHost.objects)
				if (!g.destroyed && g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		public static GameObject FindWithTag(string tag) {
			return FindGameObjectWithTag(tag);
		}

		/// <summary>
		/// A tag that is not defined anywhere just finds nothing and gives null in this stub,
		/// unlike Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject g in EngineHost.objects)
				if (!g.destroyed && g.tagName == tag && g.activeInHierarchy)
					return g;
			return null;
		}

		// Awake/OnEnable/OnDisable as the activation state of this object (and below it) now asks.
		internal void RefreshTree() {
			RefreshOwn();
			foreach (Transform child in trans.children.ToArray())
				child.gameObject.RefreshTree();
		}

		internal void RefreshOwn() {
			foreach (Component c in components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if ((object)b != null)
					b.Refresh();
			}
		}
	}
}
