/*
 * Makes the object's scale bounce between fromScale and toScale while enabled. The coroutine
 * starts on enable and stops on disable, so re-enabling never leaves two loops running.
 */
using UnityEngine;
using System.Collections;

public class ScaleAnimation : MonoBehaviour {

	private Transform trans;
	public Vector3 fromScale;
	public Vector3 toScale;
	public float speed;

	// Use this for initialization
	void Awake () {
		trans = transform;
	}

	void OnEnable() {
		StartCoroutine(TweenScale());
	}

	void OnDisable() {
		StopAllCoroutines();
	}
	
	IEnumerator TweenScale () {
		while (true)
		{
			trans.localScale = PingPong(Time.time * speed, fromScale, toScale);
			yield return null;
		}
	}

	/// <summary>
	/// Each axis bounces over its own span. From 1 to 2 at speed 1, the scale is 1.5 at 0.5 seconds
	/// and 2 at 1 second.
	/// </summary>
	Vector3 PingPong(float aValue, Vector3 defaultVector, Vector3 toVector) {
		return new Vector3(Mathf.PingPong(aValue, toVector.x - defaultVector.x) + defaultVector.x,
		                   Mathf.PingPong(aValue, toVector.y - defaultVector.y) + defaultVector.y,
		                   Mathf.PingPong(aValue, toVector.z - defaultVector.z) + defaultVector.z);
	}
}
