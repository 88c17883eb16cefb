/*
 * Spins the object about its own up axis at skySpeed degrees per second. From 2 seconds in and
 * every 10 seconds after, a new speed between 0.1 and 0.7 is picked after a random 10 to 20 second
 * wait.
 */
using UnityEngine;
using System.Collections;

public class SkyCamera : MonoBehaviour {

	private Transform trans;
	public float skyTime = 0f;
	public float skySpeed = 0.5f;
	

	void Start () {
		trans = transform;
		StartCoroutine(RotateSky());
		InvokeRepeating("RandomSkyTime", 2f, 10f);
	}
	
	IEnumerator RotateSky() {
		while (true) {
			trans.Rotate(Vector3.up * skySpeed * Time.deltaTime);
			yield return null;
		}
	}
	
	void RandomSkyTime() {
		skyTime = Random.Range(10f, 20f);
		Invoke("RandomSkySpeed", skyTime);
	}

	void RandomSkySpeed() {
		skySpeed = Random.Range(0.1f, 0.7f);
	}
}
