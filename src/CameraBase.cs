/*
 * Abstract third-person follow camera: a subclass supplies Initialise, starting angles, target
 * rotation and zoom, calls Init once, then calls CameraLook every frame. CameraLook turns finger
 * drags into angleH and angleV, clamped to limits the subclass sets. It places the camera around a
 * smoothed target position using the pivot and camera offsets, and pulls it in when a raycast
 * meets geometry. With no drag, GetRotationAngle flags an enemy straight ahead so
 * RotateCameraTowardsEnemy can ease the angles toward it. Init also starts looping background
 * audio, and touch speed follows the sensitivity slider event while the camera is enabled.
 */
using UnityEngine ;

public abstract class CameraBase : MonoBehaviour 
{
	public static CameraBase instance ;						// This static instance used for get the camera insatance in ppotential script for compiling GetRotationAngle() methode
	protected Transform trans ;								// The transform
	public Transform target ;								// Player who follow by the camera
	protected float zoomSpeed  ;							// Follow speed to the player
	protected Vector3 smoothTargetPos ;						// Smooth postion of main ojbect
	protected Vector3 pivotOffset ;							// Offset of the camera according to player
	protected Vector3 closeOffset ;							// close offset of the camera to player
	protected Vector3 camOffset ;							// cmaera offset
	/// <summary>
	/// Current distance from the close-check point to the camera; CameraLook eases it each frame
	/// and shortens it on raycast hits, and Init resets it to 3.
	/// </summary>
	private float maxCamDist = 1f ; 						// camera distance
	private LayerMask mask  = 0  ;							// layer mask

	protected float cameraFOV ;								// now our camera is at its maximum FOV
	protected float initialFOV ;							// now our camera is at its maximum FOV 
	private float rotateCameraSpeed = 10 ;					// rotate camera towards the player with this speed
	protected float horizontalAngleFactor ;					// camera can rotate only in this range from x axis		
	protected float verticalAngleFactor ;					// camera can rotate only in this range from y axis
	protected float maxCameraAimSpeed ;						// slow down the rotation speed of camera
	protected float horizontalAimingSpeed ;					// rotation speed of camera horizontally
	protected float verticalAimingSpeed ;					// rotation speed of camera vertically
	protected float maxVerticalAngle ;						// limit to vertical angle of camera 
	protected float minVerticalAngle ;						// limit to vertical angle of camera
	protected float maxHorizontalAngle ;					// limit to horizontal angle of the camera
	protected float minHorizontalAngle ;					// limit to horizontal angle of the camera
	protected float mouseSensitivity ;						// mouse sensitivity

	protected float angleH ;								// angle of the camera horizontally
	protected float angleV ;								// angle of the camera vertically
	protected Camera currentCamera ;						// getting camera instance(not used in current code)
	public bool canTouchScreen ;							// enable if dragging of the screen is allowed
	public int buttonFingerID ;							// get fingerId of finger those touch the UIButtons
	protected float touchSpeed ;							// speed of finger dragging on screen

	public AudioSource bgMusicAudioSource ;					// Game background audio source
	public AudioSource bgShootingSource ;					// Game background other audio source other than music
	private AudioClip bgMusicAudioClip ;					// Game background audio clip
	protected bool rotateCamera ;							// boolean value of the game is rotate by enemy call true else false
	private Vector3 rotationAngle ;							// rotation angle of camera to rotate R(>) horiontally
	private Transform targetEnemy ;							// enemy close to player

	protected CameraBase ()
	{

	}
	
	public abstract void Initialise () ;

	/// <summary>
	/// Paired with the unsubscribe in OnDisable so a disabled or destroyed camera stops receiving
	/// slider changes.
	/// </summary>
	void OnEnable ()
	{
		SliderHandler.OnTouchSensitivityChanged += SetTouchSensitivity ;
	}

	void OnDisable ()
	{
		SliderHandler.OnTouchSensitivityChanged -= SetTouchSensitivity ;
	}

	/// <summary>
	/// Subclasses must call this before CameraLook; target and both audio sources must already be
	/// assigned. The last camera to call it becomes the static instance.
	/// </summary>
	protected void Init ()
	{
		instance = this ;
		trans = transform ;
		currentCamera = trans.GetComponent <Camera> ();

		smoothTargetPos = target.position ;
		maxCamDist = 3f ;
		// every layer but the target's own and Ignore Raycast: what stands between them pulls the camera in
		mask = ~((1 << target.gameObject.layer) | (1 << LayerMask.NameToLayer ("Ignore Raycast"))) ;
		// Finger ids are never negative, so -1 excludes no finger from dragging until a button
		// finger is recorded.
		buttonFingerID = -1 ;
		Input.multiTouchEnabled = true ;
	
		maxCameraAimSpeed = 170 ;
		horizontalAimingSpeed = verticalAimingSpeed = maxCameraAimSpeed ;
		mouseSensitivity = 0.1f;
	
		AddBackgroundSound () ;
		// Applies the saved sensitivity at start; later slider changes arrive through the event.
		SetTouchSensitivity (CurrentData.GetInstance ().CurrentDataObj.Sensitivity) ;
	}

	void SetTouchSensitivity (float sensitivity)
	{
		touchSpeed = sensitivity * Game.SENSITIVITY_FACTOR ;
	}
	
	void AddBackgroundSound ()
	{
		AudioClip backGroundShootingSoundClip = Resources.Load ("Sounds/BGMusic/GameBgSound") as AudioClip;
		bgShootingSource.ignoreListenerVolume = true ;
		bgShootingSource.clip  = backGroundShootingSoundClip;
		bgShootingSource.loop  = true ;
		bgShootingSource.Play ();

		// A loaded level with map type 3 gets the alternative clip; with no level loaded the
		// default clip is used.
		if(LevelJsonParsor.getInstance ().getLevel () != null && LevelJsonParsor.getInstance ().getLevel ().getMapType () == 3)
		{
			bgMusicAudioClip = Resources.Load ("Sounds/BGMusic/NightBgMusic") as AudioClip ;
		}
		else
		{
			bgMusicAudioClip = Resources.Load ("Sounds/BGMusic/BgMusic") as AudioClip ;
		}
		bgMusicAudioSource.ignoreListenerVolume = true ;
		bgMusicAudioSource.clip = bgMusicAudioClip;
		bgMusicAudioSource.loop = true ;
		bgMusicAudioSource.Play ();
	}

	protected void CameraLook (bool isDraggable, bool isTargetRunning)
	{
		// Every Moved touch except the button finger adds to the angles, so two dragging fingers
		// add together. Example: deltaPosition.x 10, touchSpeed 2, smoothDeltaTime 0.02 gives
		// angleH += 0.4; the same y gives angleV += 0.27, as vertical is 1.5 times slower. Any
		// drag cancels enemy auto-rotation.
		if (Input.touchCount > 0 && isDraggable && !Game.isButton)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Moved && touch.fingerId != buttonFingerID)
				{
					angleH += touch.deltaPosition.x * touchSpeed * Time.smoothDeltaTime ;
					angleV += touch.deltaPosition.y * touchSpeed /1.5f * Time.smoothDeltaTime ;
					angleH = Mathf.Clamp (angleH, minHorizontalAngle, maxHorizontalAngle) ;
					angleV = Mathf.Clamp (angleV, minVerticalAngle, maxVerticalAngle) ;

					if(rotateCamera)
					{
						rotateCamera = false ; 
					}
				}
			}
		}
		else if (isDraggable)
		{
			GetRotationAngle () ;
		}
		else if (!isDraggable && rotateCamera)
		{
			rotateCamera = false ;
		}

		// The camera uses pitch and yaw, the player rotation uses yaw only, so pivotOffset and
		// closeOffset turn with heading but ignore pitch.
		Quaternion cameraRotation = Quaternion.Euler (-angleV , angleH, 0);
		Quaternion playerRotation = Quaternion.Euler (0, angleH, 0);
		trans.rotation = cameraRotation;
		
		// Only y stays smoothed, because x and z are then snapped to the target.
		smoothTargetPos =  Vector3.Lerp (smoothTargetPos, target.position, zoomSpeed * Time.deltaTime);
		smoothTargetPos.x = target.position.x;// to camera sny with character on vertical axises 
		smoothTargetPos.z = target.position.z; // to camera sny with character on horizontal axises 
		
		Vector3 desiredCamPos = smoothTargetPos + (playerRotation  * pivotOffset) + (cameraRotation  * camOffset);//  working perfect only connect the camera pivotal point with the camfollowpoint
		Vector3 closeCheckPos = target.position + (playerRotation * closeOffset);
		float desiredCamDist = Vector3.Distance (desiredCamPos, closeCheckPos);//desiredcampist is distance btw normal camerafollowpoint and closing or specialized camera follow point
		// Distance eases toward desiredCamDist while running, otherwise back to 3; at 60 fps, 5 *
		// deltaTime closes about 8% of the gap each frame.
		if (isTargetRunning)
		{
			maxCamDist = Mathf.Lerp (maxCamDist, desiredCamDist, 5 * Time.deltaTime);
		}
		else 
		{
			maxCamDist = Mathf.Lerp (maxCamDist, 3f, 5 * Time.deltaTime);
		}
		
		RaycastHit hit;
		Vector3 dir = (desiredCamPos - closeCheckPos) / desiredCamDist; // making direction in u=v = vector3/ a scalorting that make vector3 <1 and then multiplying it to 
		float forwardColliderSize = 0.3f;
		
		// The ray reaches 0.3 past the camera so it stops that far short of an obstacle: a hit at
		// 2.0 sets maxCamDist to 1.7.
		if (Physics.Raycast (closeCheckPos, dir, out hit, maxCamDist + forwardColliderSize, mask))
		{
			maxCamDist = hit.distance - forwardColliderSize;
		}
		
		trans.position = closeCheckPos + (dir * maxCamDist);
	}

	/// <summary>
	/// Casts 50 units along the camera's forward; a hit on one of the three enemy tags stores that
	/// enemy and sets rotateCamera. The flag then stays set until a drag, a non-draggable frame, or
	/// the stored enemy becoming null clears it.
	/// </summary>
	protected void GetRotationAngle ()
	{
		if (!rotateCamera)
		{
			RaycastHit hit ;
			if (Physics.Raycast (trans.position, trans.forward, out hit, 50))
			{
				if (hit.collider.tag == "EnemyBody" || hit.collider.tag == "AI_Enemy" || hit.collider.tag == "EnemyTank")
				{
					targetEnemy = hit.transform ;
					rotateCamera = true ; 	
				}
				else if (rotateCamera)
				{
					rotateCamera  = false ;
				}
			}
		}
		else if (targetEnemy == null)
		{
			rotateCamera  = false ;
		}
	}

	/// <summary>
	/// Requires targetEnemy to be non-null, which holds while rotateCamera is set. Aims one unit
	/// above the enemy's pivot, and RotateTowards turns at most rotateCameraSpeed * deltaTime
	/// radians per call.
	/// </summary>
	protected void RotateCameraTowardsEnemy () 
	{
		Vector3 enemyPos = new Vector3 (targetEnemy.position.x, targetEnemy.position.y + 1, targetEnemy.position.z) ;
		Vector3 dir = (enemyPos - trans.position) ; //  MAKING DIRECTION VECTOR TO COVER DISTANCE BETWEEN  enemy and player position
		Vector3 newAngle = Vector3.RotateTowards (trans.forward, dir, rotateCameraSpeed * Time.deltaTime,0) ;
		
		Quaternion toRotation = Quaternion.LookRotation (newAngle) ;
		rotationAngle = toRotation.eulerAngles ;// hold value of rotation of camera in eulerAngles
		
		float angleX = rotationAngle.x ;
		float angleY = rotationAngle.y ;
		
		// eulerAngles.y lies in 0..360, so when the limits exceed 360, angles in (0,180) are moved
		// up by 360 to compare in the same range. Example: limits 300..420 and angleY 30 give
		// focusAngle 390, inside the range, so rotation continues.
		float focusAngle = angleY % 360f ; 
		if (minHorizontalAngle > 360f || maxHorizontalAngle > 360f)
		{
			if (angleY > 0 && angleY <180)
			{
				focusAngle = 360 + angleY ;
			}
		}
		
		//to decide the range of camera rotation towards enemy . to overcome the problem(alway facing one direction) arises after 360 degree rotation may be good in other scenes
		if (focusAngle <= minHorizontalAngle || focusAngle >= maxHorizontalAngle)
		{
			rotateCamera = false ;
		}
		else
		{
			// LerpAngle goes the short way around; angleV uses -angleX because CameraLook builds
			// pitch from -angleV.
			angleH = Mathf.LerpAngle (angleH, angleY, Time.deltaTime * rotateCameraSpeed) ; // set new angle both horizontal and virtical
			angleV = Mathf.LerpAngle (angleV, -angleX, Time.deltaTime * rotateCameraSpeed) ;
			angleH = Mathf.Clamp (angleH, minHorizontalAngle, maxHorizontalAngle) ;
			angleV = Mathf.Clamp (angleV, minVerticalAngle, maxVerticalAngle) ;
			
		}
	}

	protected abstract void SetInitialAngle () ;

	// Flourishes the rotate target.
	protected abstract void RotateTarget ();

	// Sets the zoom distance.
	protected abstract void ZoomCamera ();

	/// <summary>
	/// Stores the angle without clamping; clamping happens only when a drag or enemy rotation next
	/// updates it.
	/// </summary>
	public float SetAngleH (float angle)
	{
		angleH = angle;
		return angleH;
	}
	
	public float SetAngleV (float angle)
	{
		angleV = angle;
		return angleV;
	}

	/// <summary>
	/// Stops only the shooting ambience; the music source keeps playing.
	/// </summary>
	public void StopSound ()
	{
		bgShootingSource.Stop () ;
	}
}
