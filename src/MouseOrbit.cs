using UnityEngine;

public class MouseOrbit : MonoBehaviour {
	
	public Transform target;
	public float distance = 10.0f;
	
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;

	public float xMinLimit = -20f;
	public float xMaxLimit = 80f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
		
	private float x = 0.0f;
	private float y = 0.0f;
	
	// Use this for initialization
	void Start () {
	    // x holds yaw and y holds pitch, matching Quaternion.Euler(y, x, 0) below, so the camera
	    // starts without a jump. eulerAngles reads 0 to 360, so past 180 is taken below zero
	    // (a small upward tilt of 350 as -10), as the limits are.
	    Vector3 angles = transform.eulerAngles;
	    x = angles.y > 180 ? angles.y - 360 : angles.y;
		y = angles.x > 180 ? angles.x - 360 : angles.x;
	}
	
	void LateUpdate () {
		if(target) {
			// The speeds are taken over a 50th of a second, so a small mouse move turns a few degrees.
			x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
			y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;

			x = ClampAngle(x, xMinLimit, xMaxLimit);
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			// The camera sits distance units behind the target. With no rotation and distance 10,
			// it is at the target's z minus 10.
			Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
			
			transform.rotation = rotation;
			transform.position = position;
		}
	}

	/// <summary>
	/// Wraps by at most one turn, then clamps to the limits in degrees.
	/// </summary>
	static float ClampAngle(float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
