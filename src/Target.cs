using UnityEngine;

/// <summary>
/// A mission's target, of a TypeOfTarget, and the reward for meeting it: a value in coins or
/// dollars, plus grenades. DESTROY_CANNON, DIFFUSE_BOMB, SAVE_HOSTAGES and TIME have their own
/// subclasses; the restrictions NO_SHIELD, NO_MEDICALKIT and NO_AIRSTRIKE need only this.
/// </summary>
public class Target {
	public const string TYPE = "type";
	public const string REWARD_VALUE = "reward_value";
	public const string IS_REWARD_IN_COIN = "is_reward_in_coin";
	public const string NO_OF_GRENADES = "no_of_grenades";

	private TypeOfTarget targetType;
	private int rewardValue;
	private bool isRewardInCoin;
	private int noOfGrenades;

	public Target(TypeOfTarget targetType, int rewardValue, bool isRewardInCoin, int noOfGrenades) {
		this.targetType = targetType;
		this.rewardValue = rewardValue;
		this.isRewardInCoin = isRewardInCoin;
		this.noOfGrenades = noOfGrenades;
	}

	public TypeOfTarget GetTargetType() {
		return targetType;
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
