using UnityEngine;

/// <summary>
/// Defuse the bomb at its position before its time, in seconds, runs out.
/// </summary>
public class DiffuseBombTarget : Target {
	private Vector3 position;
	private float targetTime;

	public DiffuseBombTarget(int rewardValue, bool isRewardInCoin, int noOfGrenades, Vector3 position, float targetTime)
		: base(TypeOfTarget.DIFFUSE_BOMB, rewardValue, isRewardInCoin, noOfGrenades) {
		this.position = position;
		this.targetTime = targetTime;
	}

	public Vector3 GetPosition() {
		return position;
	}

	public float GetTargetTime() {
		return targetTime;
	}
}
