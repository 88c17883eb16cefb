using UnityEngine;
using SimpleJSON;

/// <summary>
/// Lazy singleton that builds the chosen campaign mission from the data files in
/// Resources/JSONFile/Level. The index file "Levels" names, for each main level, the mission file
/// of each of its sub levels; several sub levels may share a mission file. The choice is kept
/// across scene loads, so the map scene reads the mission the menu chose. The other parsers use
/// the public Get methods for the parts their files share.
/// </summary>
public class LevelJsonParsor {
	public const string MAIN_LEVELS = "main_levels";

	private static LevelJsonParsor obj;
	private string path = "JSONFile/Level/";
	private LevelScript level;

	private LevelJsonParsor() {
	}

	public static LevelJsonParsor getInstance() {
		if(obj == null)
			obj = new LevelJsonParsor();
		return obj;
	}

	/// <summary>
	/// The mission on foot chosen last, or null when none is chosen or the choice is a tank mission.
	/// </summary>
	public LevelScript getLevel() {
		return level;
	}

	/// <summary>
	/// Chooses sub level levelNo of main level mainLevelNo (both 0-based) and returns the mission for
	/// the briefing. Map types 6 and 7 are the tank maps: such a mission is handed to
	/// TankLevelJsonParser, which TankManager reads.
	/// </summary>
	public LevelBaseScript SelectLevel(int mainLevelNo, int levelNo) {
		JSONNode index = ParseFile(path + "Levels");
		JSONNode node = ParseFile(path + (string)index[MAIN_LEVELS][mainLevelNo][levelNo]);
		int mapType = node[ChallengeLevelScript.MAP_TYPE].AsInt;
		level = null;
		if(mapType == 6 || mapType == 7)
			return TankLevelJsonParser.getInstance().SelectLevel(mainLevelNo, levelNo, node);

		level = new LevelScript(mainLevelNo, levelNo, mapType, GetTarget(node[LevelBaseScript.TARGET]),
		                        GetObjectives(node[LevelBaseScript.OBJECTIVES]), GetCheckPoints(node[CheckPointScript.CHECK_POINTS]),
		                        node[LevelScript.IS_GROUND].AsBool, node[LevelScript.STARTING_ANIMATION].AsInt,
		                        GetVector(node[LevelScript.STARTING_ANIMATION_POSITION]), GetVector(node[LevelScript.STARTING_ANIMATION_ANGLE]));
		return level;
	}

	/// <summary>
	/// Resources.Load gives null for a missing file, and reading its text then throws.
	/// </summary>
	public JSONNode ParseFile(string fileName) {
		TextAsset asset = Resources.Load(fileName) as TextAsset;
		return JSON.Parse(asset.text);
	}

	/// <summary>
	/// A vector is written as [x, y, z].
	/// </summary>
	public Vector3 GetVector(JSONNode node) {
		return new Vector3(node[0].AsFloat, node[1].AsFloat, node[2].AsFloat);
	}

	public Vector3[] GetVectors(JSONNode node) {
		Vector3[] vectors = new Vector3[node.Count];
		for(int i = 0; i < vectors.Length; i++)
			vectors[i] = GetVector(node[i]);
		return vectors;
	}

	/// <summary>
	/// A missing target, or type 0, means the mission has none.
	/// </summary>
	public Target GetTarget(JSONNode node) {
		int rewardValue = node[Target.REWARD_VALUE].AsInt;
		bool isRewardInCoin = node[Target.IS_REWARD_IN_COIN].AsBool;
		int noOfGrenades = node[Target.NO_OF_GRENADES].AsInt;
		int type = node[Target.TYPE].AsInt;
		switch((TypeOfTarget)type) {
		case TypeOfTarget.DESTROY_CANNON:
			return new CannonTarget(rewardValue, isRewardInCoin, noOfGrenades, GetVector(node[CannonTarget.TANK_INITIAL_POSITION]),
			                        GetVector(node[CannonTarget.TANK_FINAL_POSITION]), node[AirStrikeJSON.ANGLE].AsFloat);
		case TypeOfTarget.DIFFUSE_BOMB:
			return new DiffuseBombTarget(rewardValue, isRewardInCoin, noOfGrenades, GetVector(node[AirStrikeJSON.POSITION]), node[AirStrikeJSON.TIME].AsFloat);
		case TypeOfTarget.SAVE_HOSTAGES:
			return new SaveHostageTarget(rewardValue, isRewardInCoin, noOfGrenades, GetHostages(node[SaveHostageTarget.HOSTAGES]),
			                             GetVector(node[SaveHostageTarget.DESTINATION_POSITION]));
		case TypeOfTarget.TIME:
			return new TankTimerTarget(rewardValue, isRewardInCoin, noOfGrenades, node[AirStrikeJSON.TIME].AsFloat);
		case TypeOfTarget.NO_SHIELD:
		case TypeOfTarget.NO_MEDICALKIT:
		case TypeOfTarget.NO_AIRSTRIKE:
			return new Target((TypeOfTarget)type, rewardValue, isRewardInCoin, noOfGrenades);
		default:
			return null;
		}
	}

	private Hostage[] GetHostages(JSONNode node) {
		Hostage[] hostages = new Hostage[node.Count];
		for(int i = 0; i < hostages.Length; i++)
			hostages[i] = new Hostage(node[i][Target.TYPE].AsInt, GetVector(node[i][AirStrikeJSON.POSITION]), node[i][AirStrikeJSON.ANGLE].AsFloat);
		return hostages;
	}

	public LevelObjectivs GetObjectives(JSONNode node) {
		Objective[] objectives = new Objective[node.Count];
		for(int i = 0; i < objectives.Length; i++) {
			JSONNode objective = node[i];
			objectives[i] = new Objective((TypeOfObjective)objective[Target.TYPE].AsInt, objective[Objective.TARGET_VALUE].AsInt,
			                              objective[Target.REWARD_VALUE].AsInt, objective[Target.IS_REWARD_IN_COIN].AsBool, objective[Target.NO_OF_GRENADES].AsInt);
		}
		return new LevelObjectivs(objectives);
	}

	public CheckPointScript[] GetCheckPoints(JSONNode node) {
		CheckPointScript[] checkPoints = new CheckPointScript[node.Count];
		for(int i = 0; i < checkPoints.Length; i++) {
			JSONNode cp = node[i];
			int[] objectsToEnable = new int[cp[CheckPointScript.OBJECTS_TO_ENABLE].Count];
			for(int j = 0; j < objectsToEnable.Length; j++)
				objectsToEnable[j] = cp[CheckPointScript.OBJECTS_TO_ENABLE][j].AsInt;
			checkPoints[i] = new CheckPointScript(GetEnemies(cp[EnemyScript.ENEMY]), GetPlayerTeamMates(cp[PlayerTeamMateScript.PLAYER_TEAM_MATE]),
			                                      cp[CheckPointScript.VIRTUAL_TEAM_MATE_COUNT].AsInt, GetVector(cp[CheckPointScript.VIRTUAL_TEAM_MATE_MIN_POSITION]),
			                                      GetVector(cp[CheckPointScript.VIRTUAL_TEAM_MATE_MAX_POSITION]), GetAirStrike(cp[AirStrikeJSON.AIR_STRICK]),
			                                      GetEffect(cp[AirStrikeJSON.EFFECT]), GetSwitchPositions(cp[CharacterScript.SWITCH_POSITION]),
			                                      cp[CheckPointScript.FIRST_SWITCH_POINT].AsInt, objectsToEnable);
		}
		return checkPoints;
	}

	private EnemyScript[] GetEnemies(JSONNode node) {
		EnemyScript[] enemies = new EnemyScript[node.Count];
		for(int i = 0; i < enemies.Length; i++) {
			JSONNode enemy = node[i];
			enemies[i] = new EnemyScript(enemy[EnemyScript.ENEMY_TYPE].AsInt, enemy[EnemyScript.SUB_TYPE].AsInt, GetVector(enemy[CharacterScript.INITIAL_POSITION]),
			                             enemy[EnemyScript.PLAYER_TARGET].AsBool, enemy[EnemyScript.ROOF].AsBool, GetSwitchPositions(enemy[CharacterScript.SWITCH_POSITION]));
		}
		return enemies;
	}

	private PlayerTeamMateScript[] GetPlayerTeamMates(JSONNode node) {
		PlayerTeamMateScript[] teamMates = new PlayerTeamMateScript[node.Count];
		for(int i = 0; i < teamMates.Length; i++) {
			JSONNode teamMate = node[i];
			teamMates[i] = new PlayerTeamMateScript(GetVector(teamMate[CharacterScript.INITIAL_POSITION]), GetVector(teamMate[PlayerTeamMateScript.END_POSITION]),
			                                        teamMate[AirStrikeJSON.ANGLE].AsFloat, teamMate[PlayerTeamMateScript.SIT_LEFT].AsBool, teamMate[PlayerTeamMateScript.SIT_STAND].AsBool);
		}
		return teamMates;
	}

	/// <summary>
	/// "other_enemy" is -1 when no other enemy shares the spot.
	/// </summary>
	private SwitchPositionScript[] GetSwitchPositions(JSONNode node) {
		SwitchPositionScript[] switchPositions = new SwitchPositionScript[node.Count];
		for(int i = 0; i < switchPositions.Length; i++) {
			JSONNode sp = node[i];
			switchPositions[i] = new SwitchPositionScript(GetVector(sp[AirStrikeJSON.POSITION]), sp[AirStrikeJSON.ANGLE].AsFloat, sp[PlayerTeamMateScript.SIT_LEFT].AsBool,
			                                              sp[SwitchPositionScript.IS_SIT].AsBool, sp[SwitchPositionScript.OTHER_ENEMY].AsInt, sp[SwitchPositionScript.CAMERA_RIGHT].AsBool,
			                                              sp[SwitchPositionScript.CAMERA_MIN_ANGLE].AsFloat, sp[SwitchPositionScript.CAMERA_MAX_ANGLE].AsFloat,
			                                              sp[SwitchPositionScript.NO_OF_STONES].AsInt);
		}
		return switchPositions;
	}

	public AirStrikeJSON GetAirStrike(JSONNode node) {
		return new AirStrikeJSON(GetVectors(node[AirStrikeJSON.POSITION_ARRAY]), GetVector(node[AirStrikeJSON.AIRPLANE_FINAL_POSITION]),
		                         node[AirStrikeJSON.ANGLE].AsFloat, node[AirStrikeJSON.TIME].AsFloat);
	}

	public EffectJSON GetEffect(JSONNode node) {
		return new EffectJSON(GetVectors(node[EffectJSON.GROUND_BOMB_MIN_POSITION]), GetVectors(node[EffectJSON.GROUND_BOMB_MAX_POSITION]));
	}
}
