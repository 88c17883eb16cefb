/*
 * Flickers a muzzle flash. Each enable schedules the object's own deactivation after
 * Game.disableMuzzleTime. While it is active, each frame randomises its scale to between 0.5 and
 * 1.5 and its z rotation to between 0 and 90 degrees.
 */
using UnityEngine;

public class MuzzleFlash : MonoBehaviour {

	//Changing the postion and angle of the muzzler image
	
	Transform thisMuzzleTransform;
	void OnEnable()
	{
		thisMuzzleTransform = transform;
		Invoke("DisableMuzzle", Game.disableMuzzleTime);
	}
	
	void DisableMuzzle()
	{
		gameObject.SetActive(false);
	}
	
	void Update () {
		thisMuzzleTransform.localScale = Vector3.one * Random.Range(0.5f, 1.5f);
		thisMuzzleTransform.localEulerAngles = new Vector3(thisMuzzleTransform.localEulerAngles.x, thisMuzzleTransform.localEulerAngles.y, Random.Range(0f, 90f));
	}
}
