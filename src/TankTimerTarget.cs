using UnityEngine;

/// <summary>
/// Finish the tank mission within its time, in seconds (shown in minutes); when the time runs out
/// an air strike falls on the player.
/// </summary>
public class TankTimerTarget : Target {
	private float targetTime;

	public TankTimerTarget(int rewardValue, bool isRewardInCoin, int noOfGrenades, float targetTime)
		: base(TypeOfTarget.TIME, rewardValue, isRewardInCoin, noOfGrenades) {
		this.targetTime = targetTime;
	}

	public float GetTargetTime() {
		return targetTime;
	}
}
