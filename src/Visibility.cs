/*
 * Switches the renderer off when unseen by cameras, and on when seen.
 */
using UnityEngine;

public class Visibility : MonoBehaviour {

	void OnBecameInvisible() {
		renderer.enabled = false;
	}
	
	void OnBecameVisible () {
		 renderer.enabled = true; 
	}
}
