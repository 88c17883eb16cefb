using UnityEngine;

/// <summary>
/// One tank of a tank checkpoint, the player's, a team-mate's or an enemy's: where it starts, where
/// it drives to, its yaw, its health, what it aims at (1 for the player's tank, otherwise a
/// team-mate's) and the name shown over it.
/// </summary>
public class TankCharacterScript {
	public const string FINAL_POSITION = "final_position";
	public const string HEALTH = "health";
	public const string TARGET_ID = "target_id";
	public const string TANK_NAME = "tank_name";

	private Vector3 initialPosition;
	private Vector3 finalPosition;
	private float initialAngle;
	private float health;
	private int targetId;
	private string tankName;

	public TankCharacterScript(Vector3 initialPosition, Vector3 finalPosition, float initialAngle, float health, int targetId, string tankName) {
		this.initialPosition = initialPosition;
		this.finalPosition = finalPosition;
		this.initialAngle = initialAngle;
		this.health = health;
		this.targetId = targetId;
		this.tankName = tankName;
	}

	public Vector3 getInitialPosition() {
		return initialPosition;
	}

	public Vector3 getFinalPosition() {
		return finalPosition;
	}

	public float getInitialAngle() {
		return initialAngle;
	}

	public float getHealth() {
		return health;
	}

	public int getTargetId() {
		return targetId;
	}

	public string getTankName() {
		return tankName;
	}
}
