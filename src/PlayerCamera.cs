/*
 * Third-person camera for an on-foot player. SetCamera picks a pose, which sets the goal offset,
 * the FOV and the running and tracking flags. LateUpdate then eases the offset and FOV toward
 * those goals, applies look input and, while the target runs, steers the yaw toward targetAngle.
 * Each Update casts a ray and tints the aim pointer red for enemies, green for teammates and white
 * otherwise. The tint goes through either the challenge-mode manager or the model script, so
 * Initialise must run before the first Update.
 */
using UnityEngine;

public class PlayerCamera : CameraBase {
	public enum PLAYERPOSE {Idle, Shooting, Running, RunCompleted, SwitchingPosition, SwitchCompleted, Victory};
	public bool isChallengeMode = false;
	private ModelScript model;
	private ChallengeModeManager challengeModeManager;

    public Vector3 newCamOffset;

    public float targetAngle { get; set; }
    private float currentCheckpointAngleY = 0f;
	private float zoomMin;
	private float zoomMax;
	public bool isTargetRunning = false;
    public bool trackPlayer { get; set; }

    private bool isPlayerSwitching = false;
    private float moveCameraSpeed;
    public bool isPlayerLeft { get; set; }
    public bool isTargetShooting { get; set; }

    private Vector3 gunPivotOffset = new Vector3(0.45f, 0f, 1.2f);
    public Vector3 machineGunPivotOffset = new Vector3(0.025f, -0.2f, 1f);
    
    public Vector3 camFollowOffset = new Vector3(0, 2f, -4.5f);
	public Vector3 camLeftIdleOffset = new Vector3(0.5f, 1.5f, -3.5f);
	public Vector3 camRightIdleOffset = new Vector3(-1.5f, 1.5f, -3.5f);
	public Vector3 camShootLeftOffset = new Vector3(0.2f, 2f, -2f);
	public Vector3 camShootRightOffset = new Vector3(-0.8f, 2f, -2f);
	public Vector3 camSwitchPlayerOffset = new Vector3(0, 2.5f, -5f);
   
	Transform cameraTransform;



	#region INHERITANCE
    /// <summary>
    /// Order matters here. initialFOV is read before SetCamera(Idle) copies it into cameraFOV.
    /// camOffset is then snapped to the idle offset, so the first frame does not ease in.
    /// SetInitialAngle runs before SetGunOffset, which reads verticalAngleFactor.
    /// </summary>
    public override void Initialise() {
        Init();
        moveCameraSpeed = 3f;
        zoomSpeed = 5f;
		
        initialFOV = currentCamera.fieldOfView;
        SetCamera(PLAYERPOSE.Idle);
        camOffset = newCamOffset;
        SetInitialAngle();
        SetGunOffset(false);
        canTouchScreen = true;
		cameraTransform = currentCamera.transform;
		
		if (isChallengeMode) {
			challengeModeManager = GameObject.Find("ChallengeModeManager").GetComponent<ChallengeModeManager>();
		} else {
			model = GameObject.Find("ModelScript").GetComponent<ModelScript>();
		}
    }
    
    /// <summary>
    /// Opens a look window of ±20° of yaw around the target's current facing and ±15° of pitch; a
    /// target at yaw 90 gives 70 to 110.
    /// </summary>
    protected override void SetInitialAngle() {
        horizontalAngleFactor = 20f;
        verticalAngleFactor = 15f;
        currentCheckpointAngleY = target.eulerAngles.y;
        angleH = currentCheckpointAngleY;
        maxHorizontalAngle = angleH + horizontalAngleFactor;
        minHorizontalAngle = angleH - horizontalAngleFactor;
        maxVerticalAngle = verticalAngleFactor;
        minVerticalAngle = -verticalAngleFactor;
    }

    void Update() {
		CameraRayCast();
	}

    void LateUpdate() {
        if (target == null)
            return;

        MoveCamera();
        ZoomCamera();
        CameraLook(canTouchScreen, isTargetRunning);
		
		if (rotateCamera) {
			RotateCameraTowardsEnemy();
		}

        // Offset, zoom and look still update while time is stopped or the game is over; only
        // turning and following the target are skipped.
        if (Time.deltaTime == 0 || Time.timeScale == 0 || Game.isGameOver)
            return;

        RotateTarget();

        if (isTargetRunning)
            FollowTarget();
    }
    
    protected override void RotateTarget() {
        if (isTargetShooting) {
            target.rotation = cameraTransform.rotation;
        }
    }

    #endregion
    void MoveCamera() {
        // Moves at most moveCameraSpeed (3) units per second and stops once within 0.1, so
        // camOffset can end up to 0.1 short of newCamOffset.
        if (Vector3.Distance(camOffset, newCamOffset) > 0.1f)
            camOffset = Vector3.MoveTowards(camOffset, newCamOffset, Time.deltaTime * moveCameraSpeed);
    }

    public void SetZoomAmount(float zoomAmount) {
        // zoomMin is the plain aiming FOV and zoomMax lies zoomAmount degrees narrower; with
        // zoomAmount 20, zoomMax is 20 below zoomMin. Both are 0 until this is first called.
        zoomMin = initialFOV - Game.CAMERA_ZOOMING_CHARACTER;
        zoomMax = zoomMin - zoomAmount;
    }

    public void Zooming(bool isZoom) {
        if (isZoom) {
            cameraFOV = zoomMax;
        } else {
            cameraFOV = zoomMin;
        }
    }
	
	/// <summary>
	/// The machine gun gets a fixed ±10° pitch range. Other guns use ±verticalAngleFactor with 5°
	/// more downward, giving 15 and -20 after SetInitialAngle.
	/// </summary>
	public void SetGunOffset(bool isMachineGun) {
		if (isMachineGun) {
			pivotOffset = machineGunPivotOffset;
			maxVerticalAngle = 10f;
			minVerticalAngle = -10f;
		} else {
			pivotOffset = gunPivotOffset;
			maxVerticalAngle = verticalAngleFactor;
			minVerticalAngle = -verticalAngleFactor - 5f;
		}
	}

    protected override void ZoomCamera() {
        if (currentCamera == null)
            return;

        // Lerp only approaches cameraFOV, so easing stops within 1 degree instead of running
        // forever.
        if (Mathf.Abs(currentCamera.fieldOfView - cameraFOV) > 1) {
            currentCamera.fieldOfView = Mathf.Lerp(currentCamera.fieldOfView, cameraFOV, Time.deltaTime * zoomSpeed);
        }
    }

    private void FollowTarget() {
        if (trackPlayer)
            targetAngle = target.eulerAngles.y % 360f;

        angleH = Mathf.LerpAngle(angleH, targetAngle, Time.deltaTime * moveCameraSpeed);
        // Pitch eases toward -verticalAngleFactor: -15 normally and 0 after PlayerVictory.
        angleV = Mathf.LerpAngle(angleV, -verticalAngleFactor, Time.deltaTime * moveCameraSpeed);

        if (cameraFOV < initialFOV) {
            cameraFOV = initialFOV;
        }

        // A non-tracking run ends once the view is within 5 degrees of targetAngle (either way
        // round, as angleH may have passed 360 or 0), unless the player is switching position.
        if (!trackPlayer && isTargetRunning && !isPlayerSwitching) {
            if (Mathf.Abs(Mathf.DeltaAngle(angleH, targetAngle)) < 5f) {
                isTargetRunning = false;
                if (!canTouchScreen) {
                    canTouchScreen = true;
                }
            }
        }
    }

    public void SetCamera(PLAYERPOSE playerPose) {
		switch (playerPose) {
		case PLAYERPOSE.Idle:
		default:
			PlayerIdle(true);
			break;
		case PLAYERPOSE.Shooting:
			PlayerShoot();
			break;
		case PLAYERPOSE.Running:
			PlayerRunning();
			break;
		case PLAYERPOSE.RunCompleted:
        case PLAYERPOSE.SwitchCompleted:
			PlayerRunCompleted();
			break;
		case PLAYERPOSE.SwitchingPosition:
			PlayerSwitching();
			break;
        case PLAYERPOSE.Victory:
            PlayerVictory();
            break;
		}
    }

	public void SetCameraMinMaxAngle(float minHorizontalAngle, float maxHorizontalAngle) {
		this.minHorizontalAngle = minHorizontalAngle;
		this.maxHorizontalAngle = maxHorizontalAngle;
	}
	
    private void PlayerIdle(bool isIdle) {
        isTargetShooting = false;
        // Called with false from PlayerRunCompleted, this leaves isTargetRunning true and
        // trackPlayer false. FollowTarget then keeps easing to the last targetAngle and ends the
        // run once within 5 degrees of it.
        isTargetRunning = !isIdle;
        trackPlayer = false;
        canTouchScreen = true;
		
		if (isPlayerLeft) {
			newCamOffset = camLeftIdleOffset;
		} else {
			newCamOffset = camRightIdleOffset;
		}
		
		cameraFOV = initialFOV;
        buttonFingerID = -1;
    }

    private void PlayerShoot() {
        isTargetShooting = true;
        isTargetRunning = false;
        trackPlayer = false;
        canTouchScreen = true;
		
		if (isPlayerLeft) {
			newCamOffset = camShootLeftOffset;
		} else { 
			newCamOffset = camShootRightOffset;
		}
		
		// Keeps a zoomed view when already at zoomMax; otherwise it sets the plain aiming FOV, the
		// same value as zoomMin.
		if (cameraFOV != zoomMax) {
			cameraFOV = initialFOV - Game.CAMERA_ZOOMING_CHARACTER;
		}
	}

	private void PlayerSwitching() {
		isTargetShooting = false;
		isTargetRunning = true;
		trackPlayer = false;
		// Switching is a non-tracking run; isPlayerSwitching stops FollowTarget from ending it
		// until SwitchCompleted arrives.
		canTouchScreen = false;
		isPlayerSwitching = true;
		newCamOffset = camFollowOffset;
    }

    private void PlayerRunning() {
        isTargetShooting = false;
        isTargetRunning = true;
        trackPlayer = true;
        canTouchScreen = false;
		isPlayerSwitching = false;
		newCamOffset = camFollowOffset;
    }

	private void PlayerRunCompleted() {
		// isTargetShooting is public and is cleared by PlayerRunning and PlayerSwitching, so after
		// either of them this goes to PlayerIdle(false) unless another caller has set it.
		if (isTargetShooting) {
			PlayerShoot();
		} else {
			PlayerIdle(false);
		}
		isPlayerSwitching = false;
	}

    void PlayerVictory() {
		newCamOffset = camFollowOffset;
        // Zeroing verticalAngleFactor makes FollowTarget level the pitch to 0 and also changes the
        // ranges of later SetGunOffset calls.
        verticalAngleFactor = 0;
        cameraFOV = 60f;
        isTargetShooting = false;
        isTargetRunning = true;
        trackPlayer = true;
        canTouchScreen = false;
        isPlayerSwitching = false;
    }

	void CameraRayCast() {
		RaycastHit hit;
		// Casts 50 units along trans.forward. An enemy tag sets the pointer red only once and
		// shows that enemy's health bar.
		if (Physics.Raycast(trans.position, trans.forward, out hit, 50f)) {
			if (hit.collider.tag == "AI_Enemy" || hit.collider.tag == "EnemyBody" || hit.collider.tag == "EnemyHead") {
				if (!isRaycastSet) {
					isRaycastSet = true;
					currentTarget = hit.transform;
					currentTarget.SendMessage("ShowHealthBar", true);
					if (isChallengeMode) {
						challengeModeManager.SetPointerColor(Color.red);
					} else {
						model.SetPointerColor(Color.red);
					}
				} else if (currentTarget == null) {
					ResetRaycast();
				}
			} else if (hit.collider.tag == "PlayerTeamMate" || hit.collider.tag == "PlayerTeamMateBody" || hit.collider.tag == "PlayerTeamMateHead") {
				// Straight from an enemy, its red pointer and health bar are reset first.
				if (currentTarget != null) {
					ResetRaycast();
				}
				if (!isRaycastSet) {
					isRaycastSet = true;
					if (isChallengeMode) {
						challengeModeManager.SetPointerColor(Color.green);
					} else {
						model.SetPointerColor(Color.green);
					}
				}
			} else if (currentTarget != null && currentTarget.gameObject.activeSelf) {
				ResetRaycast();
			} else {
				if (isRaycastSet) {
					isRaycastSet = false;
					if (isChallengeMode) {
						challengeModeManager.SetPointerColor(Color.white);
					} else {
						model.SetPointerColor(Color.white);
					}
				}
			}	
		} else if (isRaycastSet) {
			// Nothing within 50 units (the sky): the pointer and health bar reset as for any other hit.
			ResetRaycast();
		}	
	}

	private bool isRaycastSet = false;
	private Transform currentTarget;
	void ResetRaycast() {
		// Only a transform tagged AI_Enemy is told to hide its health bar; a stored target under
		// another tag is just forgotten.
		if (currentTarget != null && currentTarget.tag == "AI_Enemy") {
			currentTarget.SendMessage("ShowHealthBar", false);
		}
		currentTarget = null;
		if (isChallengeMode) {
			challengeModeManager.SetPointerColor(Color.white);
		} else {
			model.SetPointerColor(Color.white);
		}
		isRaycastSet = false;
	}
}
