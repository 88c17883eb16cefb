using UnityEngine;

/// <summary>
/// Destroy the cannon: the cannon tank appears at its initial position with its yaw and drives to
/// its final position, shooting at the player.
/// </summary>
public class CannonTarget : Target {
	public const string TANK_INITIAL_POSITION = "tank_initial_position";
	public const string TANK_FINAL_POSITION = "tank_final_position";

	private Vector3 tankInitialPosition;
	private Vector3 tankFinalPosition;
	private float angle;

	public CannonTarget(int rewardValue, bool isRewardInCoin, int noOfGrenades, Vector3 tankInitialPosition, Vector3 tankFinalPosition, float angle)
		: base(TypeOfTarget.DESTROY_CANNON, rewardValue, isRewardInCoin, noOfGrenades) {
		this.tankInitialPosition = tankInitialPosition;
		this.tankFinalPosition = tankFinalPosition;
		this.angle = angle;
	}

	public Vector3 getTankInitialPosition() {
		return tankInitialPosition;
	}

	public Vector3 getTankFinalPosition() {
		return tankFinalPosition;
	}

	public float GetAngle() {
		return angle;
	}
}
