using UnityEngine;

/// <summary>
/// One cover spot of a checkpoint, for the player or an enemy: where the character stands, its yaw,
/// whether the cover is on its left, whether it sits or stands there, the enemy (index into the
/// checkpoint's enemies, -1 for none) that may hold the same spot, the camera side and yaw limits
/// while the player is there, and the stones left there to throw.
/// </summary>
public class SwitchPositionScript {
	public const string IS_SIT = "is_sit";
	public const string OTHER_ENEMY = "other_enemy";
	public const string CAMERA_RIGHT = "camera_right";
	public const string CAMERA_MIN_ANGLE = "camera_min_angle";
	public const string CAMERA_MAX_ANGLE = "camera_max_angle";
	public const string NO_OF_STONES = "no_of_stones";

	private Vector3 position;
	private float characterAngle;
	private bool isLeftSide;
	private bool isSit;
	private int otherEnemy;
	private bool isCameraRight;
	private float cameraMinAngle;
	private float cameraMaxAngle;
	private int noOfStones;

	public SwitchPositionScript(Vector3 position, float characterAngle, bool isLeftSide, bool isSit, int otherEnemy,
	                            bool isCameraRight, float cameraMinAngle, float cameraMaxAngle, int noOfStones) {
		this.position = position;
		this.characterAngle = characterAngle;
		this.isLeftSide = isLeftSide;
		this.isSit = isSit;
		this.otherEnemy = otherEnemy;
		this.isCameraRight = isCameraRight;
		this.cameraMinAngle = cameraMinAngle;
		this.cameraMaxAngle = cameraMaxAngle;
		this.noOfStones = noOfStones;
	}

	public Vector3 GetPosition() {
		return position;
	}

	public float GetCharacterAngle() {
		return characterAngle;
	}

	public bool GetIsLeftSide() {
		return isLeftSide;
	}

	public bool GetSitAnimation() {
		return isSit;
	}

	public int GetOtherEnemy() {
		return otherEnemy;
	}

	public bool GetCameraRight() {
		return isCameraRight;
	}

	public float GetCameraMinAngle() {
		return cameraMinAngle;
	}

	public float GetCameraMaxAngle() {
		return cameraMaxAngle;
	}

	/// <summary>
	/// Lowered by ModelScript as the player throws the stones of this spot.
	/// </summary>
	public int NoOfStones {
		get {
			return noOfStones;
		}
		set {
			noOfStones = value;
		}
	}
}
