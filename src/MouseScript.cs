/*
 * Logs every frame the pointer is over this collider, and once on leaving.
 */
using UnityEngine;

public class MouseScript : MonoBehaviour {

	void OnMouseOver() {
		Debug.Log("Mouser Enter");
	}

	void OnMouseExit() {
		Debug.Log("Mouser Exit");
	}
}
