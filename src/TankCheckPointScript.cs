using UnityEngine;

/// <summary>
/// One checkpoint of a tank mission: the player's tank (it starts at, or drives to, its final
/// position), the team-mate tanks (as many at every checkpoint), the enemy tanks, the air strike and
/// the ground bomb areas.
/// </summary>
public class TankCheckPointScript {
	public const string PLAYER = "player";

	private TankCharacterScript player;
	private TankCharacterScript[] teamMates;
	private TankCharacterScript[] enemies;
	private AirStrikeJSON airStrike;
	private EffectJSON effects;

	public TankCheckPointScript(TankCharacterScript player, TankCharacterScript[] teamMates, TankCharacterScript[] enemies, AirStrikeJSON airStrike, EffectJSON effects) {
		this.player = player;
		this.teamMates = teamMates;
		this.enemies = enemies;
		this.airStrike = airStrike;
		this.effects = effects;
	}

	public TankCharacterScript getPlayer() {
		return player;
	}

	public TankCharacterScript[] getTeamMates() {
		return teamMates;
	}

	public TankCharacterScript[] getEnemies() {
		return enemies;
	}

	public AirStrikeJSON getAirstrike() {
		return airStrike;
	}

	public EffectJSON getEffects() {
		return effects;
	}
}
