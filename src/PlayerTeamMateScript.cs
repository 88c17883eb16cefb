/*
 * Data for one team mate: cover end point, facing angle, cover side and whether it must shoot
 * standing. PlayerTeamMateManager reads these in Initialise and GetShootingPosition. Every team
 * mate gets the same rifle GunStore built in the constructor and no switch positions.
 */
using UnityEngine;

public class PlayerTeamMateScript : CharacterScript {
	public const string PLAYER_TEAM_MATE = "player_team_mate";
	public const string END_POSITION = "end_position";
	public const string SIT_LEFT = "is_left_side";
	public const string SIT_STAND = "isStand";
    //Information
	private Vector3 endPosition;
	private bool _isSitLeft;
	private bool _isStand;
	private float rotationAngle;

    //Constructor
	public PlayerTeamMateScript(Vector3 initialPosition, Vector3 endPosition, float rotationAngle, bool isSitLeft, bool isStand) : base(initialPosition, null) {
		//Logic
		this.endPosition = endPosition;
		this.rotationAngle = rotationAngle;
		
		_isSitLeft = isSitLeft;
		_isStand = isStand;
		gun = new GunStore ( GunType.Rifle, "Ishapore 2A1", 1, "A", "B", 0, false, 1, 10, 10, 10, 1, 25, "Ishapore");
	}

	public Vector3 getEndosition() {
		return endPosition;
	}
	
	public bool isSitLeft() {
		return _isSitLeft;
	}
	
	public bool isStand() {
		return _isStand;
	}
	
	public float GetRotationAngle() {
		return rotationAngle;
	}
}
