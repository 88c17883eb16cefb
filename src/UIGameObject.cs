/*
 * Public method that switches this object on when called.
 */
using UnityEngine;

public class UIGameObject : MonoBehaviour {

	public void Activate() {
		gameObject.SetActive(true);
	}
}
