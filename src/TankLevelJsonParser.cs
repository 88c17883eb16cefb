using UnityEngine;
using SimpleJSON;

/// <summary>
/// Lazy singleton holding the chosen tank mission. LevelJsonParsor.SelectLevel hands it the data of
/// a mission on a tank map; its checkpoints are read here, the parts shared with missions on foot
/// through LevelJsonParsor.
/// </summary>
public class TankLevelJsonParser {
	private static TankLevelJsonParser obj;
	private TankLevelScript tankLevel;

	private TankLevelJsonParser() {
	}

	public static TankLevelJsonParser getInstance() {
		if(obj == null)
			obj = new TankLevelJsonParser();
		return obj;
	}

	/// <summary>
	/// The tank mission chosen last, or null when none has been chosen.
	/// </summary>
	public TankLevelScript getTankLevel() {
		return tankLevel;
	}

	public TankLevelScript SelectLevel(int mainLevelNo, int levelNo, JSONNode node) {
		LevelJsonParsor parser = LevelJsonParsor.getInstance();
		JSONNode cpNode = node[CheckPointScript.CHECK_POINTS];
		TankCheckPointScript[] checkPoints = new TankCheckPointScript[cpNode.Count];
		for(int i = 0; i < checkPoints.Length; i++) {
			JSONNode cp = cpNode[i];
			checkPoints[i] = new TankCheckPointScript(GetTank(cp[TankCheckPointScript.PLAYER]), GetTanks(cp[PlayerTeamMateScript.PLAYER_TEAM_MATE]),
			                                          GetTanks(cp[EnemyScript.ENEMY]), parser.GetAirStrike(cp[AirStrikeJSON.AIR_STRICK]), parser.GetEffect(cp[AirStrikeJSON.EFFECT]));
		}
		tankLevel = new TankLevelScript(mainLevelNo, levelNo, node[ChallengeLevelScript.MAP_TYPE].AsInt, parser.GetTarget(node[LevelBaseScript.TARGET]),
		                                parser.GetObjectives(node[LevelBaseScript.OBJECTIVES]), checkPoints);
		return tankLevel;
	}

	private TankCharacterScript[] GetTanks(JSONNode node) {
		TankCharacterScript[] tanks = new TankCharacterScript[node.Count];
		for(int i = 0; i < tanks.Length; i++)
			tanks[i] = GetTank(node[i]);
		return tanks;
	}

	private TankCharacterScript GetTank(JSONNode node) {
		LevelJsonParsor parser = LevelJsonParsor.getInstance();
		return new TankCharacterScript(parser.GetVector(node[CharacterScript.INITIAL_POSITION]), parser.GetVector(node[TankCharacterScript.FINAL_POSITION]),
		                               node[AirStrikeJSON.ANGLE].AsFloat, node[TankCharacterScript.HEALTH].AsFloat, node[TankCharacterScript.TARGET_ID].AsInt,
		                               node[TankCharacterScript.TANK_NAME]);
	}
}
