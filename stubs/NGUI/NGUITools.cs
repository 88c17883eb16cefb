// Stand-in for the NGUI UI kit's NGUITools helpers (not the real kit): adding and destroying children, finding parents and the camera for a layer.
using UnityEngine;

public static class NGUITools {
	/// <summary>An instance of prefab under parent, at the parent's origin, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null) {
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>Destroys the object; a GameObject leaves its parent at once, so the parent's child count drops now.</summary>
	public static void Destroy(Object obj) {
		if (obj == null)
			return;
		GameObject go = obj as GameObject;
		if (go != null)
			go.transform.parent = null;
		Object.Destroy(obj);
	}

	public static T FindInParents<T>(GameObject go) where T : Component {
		for (Transform t = go == null ? null : go.transform; t != null; t = t.parent) {
			T found = t.GetComponent<T>();
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>The first active camera whose culling mask holds the layer, else the main camera.</summary>
	public static Camera FindCameraForLayer(int layer) {
		foreach (GameObject go in EngineHost.SceneObjects) {
			Camera cam = go.activeInHierarchy ? go.GetComponent<Camera>() : null;
			if (cam != null && cam.enabled && (cam.cullingMask & (1 << layer)) != 0)
				return cam;
		}
		return Camera.main;
	}

	/// <summary>The frame's real (unscaled) time step.</summary>
	internal static float realDeltaTime { get { return Time.unscaledDeltaTime; } }
}
