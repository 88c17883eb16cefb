using UnityEngine;

/// <summary>
/// One hostage: its kind (0 for the first hostage prefab, 1 or 2 for the second), position and yaw.
/// </summary>
public class Hostage {
	private int hostageType;
	private Vector3 position;
	private float angle;

	public Hostage(int hostageType, Vector3 position, float angle) {
		this.hostageType = hostageType;
		this.position = position;
		this.angle = angle;
	}

	public int GetHostageType() {
		return hostageType;
	}

	public Vector3 GetPosition() {
		return position;
	}

	public float GetAngle() {
		return angle;
	}
}
