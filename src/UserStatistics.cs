using UnityEngine;

/// <summary>
/// The player's statistics. CurrentData holds it, so it is saved with the rest of the data.
/// </summary>
[System.Serializable]
public class UserStatistics {
	private static UserStatistics obj;

	protected UserStatistics() {
	}

	public static UserStatistics GetInstance() {
		if(obj == null)
			obj = new UserStatistics();
		return obj;
	}
}
