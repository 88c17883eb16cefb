using UnityEngine;

public class DontDestroyTest : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Keeps this object alive when a new scene loads.
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
