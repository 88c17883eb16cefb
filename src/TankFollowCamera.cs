using UnityEngine;

public class TankFollowCamera : MonoBehaviour {

	/************************************************
	 *	Camera Follow Class
	 * 
	 *  Camera will follow behind actor
	************************************************/
	
	/* Target Player/Tank */
	public Transform target;
	private Transform player;
	private Transform trans;
	
	/* Camera Follow Variables */
	public float distance = 10;
	public float height = 5;
	public float heightDamping = 2;
	public float rotationDamping = 3;
	
	/* Camera Aiming Variable */
	public float horizontalAimingSpeed = 400;
	private float angleH;
	/// <summary>
	/// The player can aim at most 40 degrees either side of the tank's heading.
	/// </summary>
	private float angleFactor = 40;
	private float maxHorizontalAngle;
	private float minHorizontalAngle;
	
	/* Initialise Camera Variables */
	public void Initialise() {
		trans = transform;
		// The aim pivot's parent is used as the tank body for the aiming limits, so target must
		// have a parent.
		if(target)
			player = target.parent;
	}
	
	private void Update() {		
		if(!target)	
			return;
		
        SetCameraAngle();
		RotateCamera();
	}

    private void FixedUpdate() {
        if (!target)
            return;

        // Follow Target
        FollowTarget();
    }

    private void FollowTarget() {
        /* Calculate the current rotation angles */
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + this.height;

		// base.transform and trans are the same transform, cached in Initialise.
		float currentRotationAngle = base.transform.eulerAngles.y;
		float currentHeight = base.transform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		/*  Set the position of the camera on the x-z plane to:
		*	distance meters behind the target
		*	Also set the height of the camera
		*	Finally we simply the camera to face our target
		*/
		trans.position = target.position;
		// Puts the camera distance units behind the target along the damped heading only, ignoring
		// target pitch.
		trans.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		trans.position = new Vector3 (trans.position.x, currentHeight, trans.position.z);
		
		// Always face the camera to the center of the object
		trans.LookAt(target);
    }

    /* Set Camera Angle */
	private void SetCameraAngle() {
		// Re-reads the aim angle from target each frame, within half a turn of the tank's heading,
		// so the clamp always works on the latest rotation.
		angleH = player.eulerAngles.y + Mathf.DeltaAngle(player.eulerAngles.y, target.eulerAngles.y);
		maxHorizontalAngle = player.eulerAngles.y + angleFactor;
        minHorizontalAngle = player.eulerAngles.y - angleFactor;
	}

	/* Rotate Camera */
	private void RotateCamera() {
		if (Input.GetMouseButton(0)) {
			angleH += Mathf.Clamp(Input.GetAxis("Mouse X"), -1, 1) * horizontalAimingSpeed *
					  Time.deltaTime;
			
			angleH = Mathf.Clamp(angleH, minHorizontalAngle, maxHorizontalAngle);
		}
		
		Quaternion hAngle = Quaternion.Euler(0, angleH,	0);
		// The camera rotates the aim target itself; FollowTarget then orbits behind that rotated
		// target.
		target.rotation = hAngle;
	}
}
