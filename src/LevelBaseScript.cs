using UnityEngine;

/// <summary>
/// What every campaign mission has, on foot or in tanks: its main level and sub level (both
/// 0-based), its map type (the scene ObjectiveScreen loads), its target (null when it has none) and
/// its objectives.
/// </summary>
public abstract class LevelBaseScript {
	public const string TARGET = "target";
	public const string OBJECTIVES = "objectives";

	private int mainLevelNo;
	private int levelNo;
	private int mapType;
	private Target target;
	private LevelObjectivs objectives;

	protected LevelBaseScript(int mainLevelNo, int levelNo, int mapType, Target target, LevelObjectivs objectives) {
		this.mainLevelNo = mainLevelNo;
		this.levelNo = levelNo;
		this.mapType = mapType;
		this.target = target;
		this.objectives = objectives;
	}

	public int getMainLevelNo() {
		return mainLevelNo;
	}

	public int getLevelNo() {
		return levelNo;
	}

	public int getMapType() {
		return mapType;
	}

	public Target getTarget() {
		return target;
	}

	public LevelObjectivs getObjectives() {
		return objectives;
	}
}
