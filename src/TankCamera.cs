/*
 * Aiming camera for a player tank. Each frame it calls CameraLook, places two pointer transforms
 * from the current pitch and yaw, and eases the FOV. While the FOV is easing, it also turns the
 * tank's turret and head toward the camera. When time is running, RotateTarget hands turret
 * turning to PlayerTank, and CameraFollow re-centres the yaw window on a moving hull.
 */
using UnityEngine;
using System.Collections;

public class TankCamera : CameraBase {
	PlayerTank playerTank;
	
	public bool isTankMoving { 
		get {
			return _isTankMoving;
		}
		set {
			_isTankMoving = value;
		}
	}
	
	bool _isTankMoving;
	
	public Vector3 shootPivotOffset;
	
	public Transform pointerVerticalTrans;
	public Transform pointerHorizontalTrans;
	
	float maxPointerYPos = 110f;
	float maxPointerXPos = 310f;
	
	#region INHERITANCE
	public override void Initialise() {

		Init();
		playerTank = target.GetComponent<PlayerTank>();
		
		zoomSpeed = 10f;
		
		camOffset = new Vector3(0,2.5f,-2f);
		pivotOffset = new Vector3(0f,0f,-10f);

		shootPivotOffset = new Vector3(0.025f, -0.2f, 1f);
		
		isTankMoving = false;

		// FOV is forced to 50 before initialFOV reads it, so the shoot FOV is always 50 minus
		// CAMERA_ZOOMING_TANK.
		SetInitialAngle();
		currentCamera.fieldOfView = 50;
		initialFOV = currentCamera.fieldOfView;
		SetCameraOffset(false);
	}
	
	protected override void SetInitialAngle() {
		horizontalAngleFactor = 45f;
		verticalAngleFactor = 4f;
		angleH = target.eulerAngles.y;
		maxHorizontalAngle = angleH + horizontalAngleFactor;
		minHorizontalAngle = angleH - horizontalAngleFactor;
		maxVerticalAngle = verticalAngleFactor;
		minVerticalAngle = -verticalAngleFactor;
	}
	
	void LateUpdate() {
		if (target == null)
        	return;

		// canTouchScreen is set true by ZoomCamera while the FOV eases, and cleared when the FOV
		// settles or the tank moves; it is passed here inverted.
		CameraLook(!canTouchScreen, true);
		ZoomCamera();
		
		if (rotateCamera) {
			RotateCameraTowardsEnemy();
		}
		
		// Pitch 2 with factor 4 gives y 55 of 110. Yaw 22.5 off the hull with factor 45 gives x
		// 155 of 310. Both are clamped at the ends.
		pointerVerticalTrans.localPosition = new Vector3(pointerVerticalTrans.localPosition.x, Mathf.Clamp(angleV * maxPointerYPos/verticalAngleFactor, -maxPointerYPos, maxPointerYPos), pointerVerticalTrans.localPosition.z);
		pointerHorizontalTrans.localPosition = new Vector3(Mathf.Clamp(Mathf.DeltaAngle(target.eulerAngles.y, angleH) * maxPointerXPos/horizontalAngleFactor, -maxPointerXPos, maxPointerXPos), pointerHorizontalTrans.localPosition.y, pointerHorizontalTrans.localPosition.z);

		if (Time.deltaTime == 0 || Time.timeScale == 0 || Game.isGameOver)
			return;
		
		RotateTarget();
		CameraFollow();
    }
	
	private void CameraFollow() {
		if (isTankMoving) {
			// While moving, the aim window moves with the hull and the current angles are pulled
			// back inside it; the aim is first taken within half a turn of the hull's yaw, so a yaw
			// wrapping across 0/360 does not move it.
			maxHorizontalAngle = target.eulerAngles.y + horizontalAngleFactor;
			minHorizontalAngle = target.eulerAngles.y - horizontalAngleFactor;
			angleH = Mathf.Clamp(target.eulerAngles.y + Mathf.DeltaAngle(target.eulerAngles.y, angleH), minHorizontalAngle, maxHorizontalAngle);
			angleV = Mathf.Clamp(angleV, minVerticalAngle, maxVerticalAngle);
			
			if (canTouchScreen) {
				canTouchScreen = false;
			}
			
			if (Game.isButton) {
				Game.isButton = false;
			}
		}
	}
	
	public IEnumerator LerpOutCamera(float time) {
		// Dips the FOV one degree for the given seconds and then restores cameraFOV; it must be
		// run with StartCoroutine.
		this.currentCamera.fieldOfView = cameraFOV - 1;
		yield return new WaitForSeconds(time);
		this.currentCamera.fieldOfView = cameraFOV;
	}
	
	public void SetCameraOffset(bool isShootPosition) {
		if (isShootPosition) {
			cameraFOV = initialFOV - Game.CAMERA_ZOOMING_TANK;
		} else {
			cameraFOV = initialFOV;
		}
	}
    
    protected override void ZoomCamera() {
		if (Mathf.Abs(currentCamera.fieldOfView - cameraFOV) > 0.1f) {
			canTouchScreen = true;
			currentCamera.fieldOfView = Mathf.Lerp(currentCamera.fieldOfView, cameraFOV, Time.deltaTime * zoomSpeed);
			
			// Keeps only the y and w parts of the camera rotation, so the turret follows the
			// camera's yaw. The head below keeps x and w for pitch. Both ease at a quarter of
			// zoomSpeed.
			Quaternion targetRotation = trans.rotation;
			targetRotation.x = 0f;
			targetRotation.z = 0f;
			playerTank.tankTurret.rotation = Quaternion.Lerp(playerTank.tankTurret.rotation, targetRotation, Time.deltaTime * zoomSpeed/4);

			Quaternion targetHeadRotation = trans.rotation;
			targetHeadRotation.y = 0f;
			targetHeadRotation.z = 0f;
			playerTank.tankHead.localRotation = Quaternion.Lerp(playerTank.tankHead.localRotation, targetHeadRotation, Time.deltaTime * zoomSpeed/4);

		} else {
			if (canTouchScreen) {
				canTouchScreen = false;
			}
		}
    }

    protected override void RotateTarget() {
		playerTank.RotateTankTurret();
    }
	#endregion
}
