using UnityEngine;

/// <summary>
/// A mission on foot: its checkpoints in order, ground or water map, and the starting cut-scene
/// (0 for none, otherwise a 1-based index into ModelScript.startingAnimationPrefabList) with its
/// position and euler angles.
/// </summary>
public class LevelScript : LevelBaseScript {
	public const string IS_GROUND = "is_ground";
	public const string STARTING_ANIMATION = "starting_animation";
	public const string STARTING_ANIMATION_POSITION = "starting_animation_position";
	public const string STARTING_ANIMATION_ANGLE = "starting_animation_angle";

	private CheckPointScript[] checkPoints;
	private bool isGround;
	private int startingAnimation;
	private Vector3 startingAnimationPosition;
	private Vector3 startingAnimationAngle;

	public LevelScript(int mainLevelNo, int levelNo, int mapType, Target target, LevelObjectivs objectives, CheckPointScript[] checkPoints,
	                   bool isGround, int startingAnimation, Vector3 startingAnimationPosition, Vector3 startingAnimationAngle)
		: base(mainLevelNo, levelNo, mapType, target, objectives) {
		this.checkPoints = checkPoints;
		this.isGround = isGround;
		this.startingAnimation = startingAnimation;
		this.startingAnimationPosition = startingAnimationPosition;
		this.startingAnimationAngle = startingAnimationAngle;
	}

	public CheckPointScript[] getCheckPoints() {
		return checkPoints;
	}

	public bool GetIsGround() {
		return isGround;
	}

	public int GetStartingAnimation() {
		return startingAnimation;
	}

	public Vector3 GetStartingAnimationPostion() {
		return startingAnimationPosition;
	}

	public Vector3 GetStartingAnimationAngle() {
		return startingAnimationAngle;
	}
}
