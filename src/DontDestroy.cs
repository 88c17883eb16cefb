using UnityEngine;

public class DontDestroy : MonoBehaviour {

	private static DontDestroy instance;
	// Use this for initialization
	void Awake() {
		Debug.Log("DontDestroy On Awake");
		// The first instance stays; a copy from the scene loaded again destroys its own object.
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		}
		instance = this;
		// The object survives scene loads, and the log lines trace its lifecycle.
		DontDestroyOnLoad(this.gameObject);
	}

	void Start() {
		Debug.Log("DontDestroy On Start");
	}

	void OnEnable() {
		Debug.Log("DontDestroy OnEnable");
	}

	void OnDisable() {
		Debug.Log("DontDestroy OnDisable");
	}

}
