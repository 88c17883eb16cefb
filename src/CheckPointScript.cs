using UnityEngine;

/// <summary>
/// One checkpoint of a mission on foot, or the spot every wave of a challenge level is fought from.
/// It holds the enemies and team-mates spawned there, the virtual team-mates (empty objects placed at
/// random inside a box, only as targets for the enemies), the air strike, the ground bomb areas, the
/// player's switch positions with the one he starts at, and the indices into
/// ModelScript.environmentAssetList of the objects shown there.
/// </summary>
public class CheckPointScript {
	public const string CHECK_POINTS = "check_points";
	public const string FIRST_SWITCH_POINT = "first_switch_point";
	public const string VIRTUAL_TEAM_MATE_COUNT = "virtual_team_mate_count";
	public const string VIRTUAL_TEAM_MATE_MIN_POSITION = "virtual_team_mate_min_position";
	public const string VIRTUAL_TEAM_MATE_MAX_POSITION = "virtual_team_mate_max_position";
	public const string OBJECTS_TO_ENABLE = "objects_to_enable";

	private EnemyScript[] enemies;
	private PlayerTeamMateScript[] playerTeamMates;
	private int virtualTeamMateCount;
	private Vector3 virtualTeamMateMinPos;
	private Vector3 virtualTeamMateMaxPos;
	private AirStrikeJSON airStrike;
	private EffectJSON effect;
	private SwitchPositionScript[] switchPositions;
	private int firstSwitchPoint;
	private int[] objectsToEnable;

	public CheckPointScript(EnemyScript[] enemies, PlayerTeamMateScript[] playerTeamMates, int virtualTeamMateCount, Vector3 virtualTeamMateMinPos,
	                        Vector3 virtualTeamMateMaxPos, AirStrikeJSON airStrike, EffectJSON effect, SwitchPositionScript[] switchPositions,
	                        int firstSwitchPoint, int[] objectsToEnable) {
		this.enemies = enemies;
		this.playerTeamMates = playerTeamMates;
		this.virtualTeamMateCount = virtualTeamMateCount;
		this.virtualTeamMateMinPos = virtualTeamMateMinPos;
		this.virtualTeamMateMaxPos = virtualTeamMateMaxPos;
		this.airStrike = airStrike;
		this.effect = effect;
		this.switchPositions = switchPositions;
		this.firstSwitchPoint = firstSwitchPoint;
		this.objectsToEnable = objectsToEnable;
	}

	public EnemyScript[] GetEnemies() {
		return enemies;
	}

	public PlayerTeamMateScript[] GetPlayerTeamMates() {
		return playerTeamMates;
	}

	public int GetVirtualPlayerTeamMateCount() {
		return virtualTeamMateCount;
	}

	public Vector3 GetVirtualTeamMateMinPos() {
		return virtualTeamMateMinPos;
	}

	public Vector3 GetVirtualTeamMateMaxPos() {
		return virtualTeamMateMaxPos;
	}

	public AirStrikeJSON GetAirStrick() {
		return airStrike;
	}

	public EffectJSON getEffect() {
		return effect;
	}

	public SwitchPositionScript[] GetSwitchPositions() {
		return switchPositions;
	}

	public int GetFirstSwitchPoint() {
		return firstSwitchPoint;
	}

	public int[] GetObjectsToEnable() {
		return objectsToEnable;
	}

	/// <summary>
	/// Brings the enemies back to life at full health before they are spawned, so the same enemies
	/// can be spawned again (each wave of a challenge level spawns checkpoint 0 anew).
	/// </summary>
	public void ResetEnemy() {
		for(int i = 0; i < enemies.Length; i++) {
			enemies[i].CharacterAliveStatus = true;
			enemies[i].int_Health = Game.INITIAL_HEALTH;
			enemies[i].HeadShot = false;
		}
	}
}
