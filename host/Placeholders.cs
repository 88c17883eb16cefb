using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Fills what a Unity scene file would hold but this tree has no files for (scene content, art).
// Rule: on each of the project's own scripts (not engine or UI-kit components), every field Unity would
// serialize (public, or [SerializeField]; not static, readonly or [NonSerialized]) that is still null gets:
//   GameObject                          -> a new active GameObject named after the field
//   engine or UI-kit Component type     -> a new GameObject named after the field holding that component
//   other engine object (clip, texture) -> a blank instance named after the field (TextAsset stays null)
//   array or List<T>                    -> empty;  string -> ""
// Placeholder objects are parented under the script's object, as a scene's own parts usually are, so they
// show and hide with it. Fields of the project's own types stay as the builder set them.
public static class Placeholders {
	// Base types of the UI kit (stubs/NGUI, global namespace) and its files that live in src/.
	static readonly HashSet<string> kitBases = new HashSet<string> {
		"UIRect", "UIWidgetContainer", "UIButtonColor", "UITweener", "UIGrid", "UIPopupList", "UIProgressBar",
		"UIScrollView", "UICamera", "UIEventListener", "UIPanel", "UIAtlas", "UIFont", "UIInput", "SpringPanel",
		"UILocalize", "UIOrthoCamera", "UIViewport"
	};

	public static bool IsKit(Type t) {
		if (t.Namespace != null && t.Namespace.StartsWith("UnityEngine")) return true;
		for (; t != null; t = t.BaseType) if (t.Namespace == null && kitBases.Contains(t.Name)) return true;
		return false;
	}

	public static void FillScene() {
		foreach (GameObject go in EngineHost.SceneObjects.ToList()) FillObject(go);
	}

	// Fills a prefab template (or any object) and its children.
	public static void Fill(GameObject root) {
		FillObject(root);
		foreach (Transform child in root.transform.Cast<Transform>().ToList()) Fill(child.gameObject);
	}

	static void FillObject(GameObject go) {
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
			if (script == null || IsKit(script.GetType())) continue;
			for (Type t = script.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f) && f.GetValue(script) == null) {
						object value = Blank(f.FieldType, f.Name, go);
						if (value != null) f.SetValue(script, value);
					}
		}
	}

	static bool Serialized(FieldInfo f) {
		if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) return false;
		return f.IsPublic || f.GetCustomAttributes().Any(a => a.GetType().Name == "SerializeField");
	}

	static object Blank(Type type, string name, GameObject owner) {
		if (type == typeof(string)) return "";
		if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
		if (!typeof(UnityEngine.Object).IsAssignableFrom(type) || !IsKit(type) || type == typeof(TextAsset)) return null;
		if (type == typeof(GameObject)) return NewChild(name, owner);
		if (typeof(Component).IsAssignableFrom(type)) {
			Type concrete = Concrete(type);
			if (concrete == null) return null;
			GameObject go = NewChild(name, owner);
			if (concrete == typeof(Transform)) return go.transform;
			return go.AddComponent(concrete);
		}
		Type asset = Concrete(type);
		if (asset == null || asset.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
		UnityEngine.Object blank = (UnityEngine.Object) Activator.CreateInstance(asset, true);
		blank.name = name;
		return blank;
	}

	static GameObject NewChild(string name, GameObject owner) {
		GameObject go = new GameObject(name);
		go.transform.parent = owner.transform;
		return go;
	}

	// The type itself, or for an abstract engine/kit type (Collider, UIWidget...) its first concrete engine/kit subtype.
	static Type Concrete(Type type) {
		if (!type.IsAbstract) return type;
		return type.Assembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && type.IsAssignableFrom(t) && IsKit(t));
	}
}
