using UnityEngine;

/// <summary>
/// Free the hostages: they are placed when the last checkpoint starts, and once it is cleared the
/// player runs to the destination position.
/// </summary>
public class SaveHostageTarget : Target {
	public const string HOSTAGES = "hostages";
	public const string DESTINATION_POSITION = "destination_position";

	private Hostage[] hostages;
	private Vector3 destinationPosition;

	public SaveHostageTarget(int rewardValue, bool isRewardInCoin, int noOfGrenades, Hostage[] hostages, Vector3 destinationPosition)
		: base(TypeOfTarget.SAVE_HOSTAGES, rewardValue, isRewardInCoin, noOfGrenades) {
		this.hostages = hostages;
		this.destinationPosition = destinationPosition;
	}

	public Hostage[] GetHostages() {
		return hostages;
	}

	public Vector3 GetDestinationPosition() {
		return destinationPosition;
	}
}
