using UnityEngine;

/// <summary>
/// One of a mission's objectives, of a TypeOfObjective, with its target value (a health percentage,
/// a number of head shots or kills, or minutes for TIME) and the reward for meeting it: a value in
/// coins or dollars, plus grenades. Its data uses Target's keys for the type and the reward.
/// </summary>
public class Objective {
	public const string TARGET_VALUE = "target_value";

	private TypeOfObjective objectiveType;
	private int targetValue;
	private int rewardValue;
	private bool isRewardInCoin;
	private int noOfGrenades;

	public Objective(TypeOfObjective objectiveType, int targetValue, int rewardValue, bool isRewardInCoin, int noOfGrenades) {
		this.objectiveType = objectiveType;
		this.targetValue = targetValue;
		this.rewardValue = rewardValue;
		this.isRewardInCoin = isRewardInCoin;
		this.noOfGrenades = noOfGrenades;
	}

	public TypeOfObjective GetObjectiveType() {
		return objectiveType;
	}

	public int GetTargetValue() {
		return targetValue;
	}

	public int GetRewardValue() {
		return rewardValue;
	}

	public bool GetIsRewardInCoin() {
		return isRewardInCoin;
	}

	public int GetNoOfGrenades() {
		return noOfGrenades;
	}
}
