// Stand-in for the Unity engine's Object (not the real engine): fake null once destroyed, names, Destroy (at the end
// of the frame, or after a delay in scaled time), DontDestroyOnLoad, and Instantiate cloning a GameObject hierarchy
// with its components and their serialized field values, references inside the hierarchy pointing to the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public class Object {
		string objectName = "";
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString() {
			return name + " (" + GetType().FullName + ")";
		}

		static bool Dead(Object o) {
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			if (Dead(a) || Dead(b))
				return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return !Dead(o);
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t) {
			if (!Dead(obj))
				EngineHost.DestroyLater(obj, t);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject;
			if ((object)g == null && target is Component)
				g = ((Component)target).gameObject;
			if (!Dead(g))
				g.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original) {
			return Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Clone(original, true, position, rotation);
		}

		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation) {
			if (Dead(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			Component part = original as Component;
			GameObject source = (object)part != null ? part.gameObject : original as GameObject;
			if ((object)source == null) {
				// Anything that is neither a GameObject nor a component is copied member by member
				// here, so a list or dictionary field stays shared with the original, whereas
				// Unity gives the clone its own copy of such data.
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root;
			EngineHost.hold++;
			try {
				root = CopyTree(source, map);
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform))
						CopyFields(pair.Key, pair.Value, map);
				root.name = source.name + "(Clone)";
				root.transform.position = place ? position : source.transform.position;
				root.transform.rotation = place ? rotation : source.transform.rotation;
			} finally {
				EngineHost.hold--;
			}
			root.RefreshTree();
			return (object)part != null ? map[part] : root;
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(source.name);
			g.active = source.active;
			g.tag = source.tag;
			g.layer = source.layer;
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.CopyLocal(source.transform);
			foreach (Component c in source.components) {
				if (c is Transform)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour)
					((Behaviour)copy).on = ((Behaviour)c).on;
				g.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map).transform.Attach(g.transform);
			return g;
		}

		// Unity copies what it serializes: public and [SerializeField] fields of serializable types; the engine's own
		// components (namespace UnityEngine) keep their whole state.
		static void CopyFields(object from, object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				bool engine = t.Namespace == "UnityEngine";
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, engine))
						f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
			}
		}

		static bool Serialized(FieldInfo f, bool engine) {
			if (f.IsInitOnly || f.IsNotSerialized || !Storable(f.FieldType))
				return false;
			return engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false) || f.Name.EndsWith("k__BackingField");
		}

		static bool Storable(Type t) {
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && Storable(t.GetElementType());
			if (t.IsGenericType)
				return t.GetGenericTypeDefinition() == typeof(List<>) && Storable(t.GetGenericArguments()[0]);
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || (t.Namespace ?? "").StartsWith("System"))
				return false;
			return t.IsValueType || t.IsSerializable;
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth) {
			if (v == null)
				return null;
			Object o = v as Object;
			if ((object)o != null) {
				Object c;
				return map.TryGetValue(o, out c) ? c : o;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || depth > 7)
				return v;
			if (t.IsArray) {
				Array a = (Array)v, copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return copy;
			}
			if (v is IList) {
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v)
					list.Add(CopyValue(e, map, depth + 1));
				return list;
			}
			object made = t.IsValueType ? v : t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
			for (Type k = t; k != null && k != typeof(object); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f, false))
						f.SetValue(made, CopyValue(f.GetValue(v), map, depth + 1));
			return made;
		}
	}
}
