using UnityEngine;

/// <summary>
/// A tank mission (map types 6 and 7): its checkpoints in order. Its target is a TankTimerTarget
/// for TIME, or a plain Target for the NO_AIRSTRIKE, NO_MEDICALKIT and NO_SHIELD restrictions;
/// TankManager reads the target without a null check, so a tank mission always has one.
/// </summary>
public class TankLevelScript : LevelBaseScript {
	private TankCheckPointScript[] tankCheckPoints;

	public TankLevelScript(int mainLevelNo, int levelNo, int mapType, Target target, LevelObjectivs objectives, TankCheckPointScript[] tankCheckPoints)
		: base(mainLevelNo, levelNo, mapType, target, objectives) {
		this.tankCheckPoints = tankCheckPoints;
	}

	public TankCheckPointScript[] getTankCheckPoints() {
		return tankCheckPoints;
	}
}
