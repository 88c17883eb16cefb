using UnityEngine;

/// <summary>
/// A checkpoint's ground bomb areas: the min and max corners of each box, at the same index in the
/// two arrays, inside which the managers set off ground bomb effects.
/// </summary>
public class EffectJSON {
	public const string GROUND_BOMB_MIN_POSITION = "ground_bomb_min_position";
	public const string GROUND_BOMB_MAX_POSITION = "ground_bomb_max_position";

	private Vector3[] groundBombMinPos;
	private Vector3[] groundBombMaxPos;

	public EffectJSON(Vector3[] groundBombMinPos, Vector3[] groundBombMaxPos) {
		this.groundBombMinPos = groundBombMinPos;
		this.groundBombMaxPos = groundBombMaxPos;
	}

	public Vector3[] getGroundBombMinPos() {
		return groundBombMinPos;
	}

	public Vector3[] getGroundBombMaxPos() {
		return groundBombMaxPos;
	}
}
