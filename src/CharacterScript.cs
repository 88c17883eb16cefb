/*
 * Plain data object for one character, not a Unity component. It holds the spawn position, switch
 * positions, gun, health and alive flag, which a CharacterManager reads and updates. Health starts
 * at Game.INITIAL_HEALTH, and ReduceHealth subtracts with no floor, so it can go negative; callers
 * test it against zero.
 */
using UnityEngine;

public class CharacterScript {
	public const string INITIAL_POSITION = "inital_position";
	public const string SWITCH_POSITION = "switch_position";
	protected GunStore gun;
	
	//Vars
	protected Vector3 initialPosition;
	
	//Animation
	protected Animation characterAnimation;
	
	//SwitchPositions
	protected SwitchPositionScript[] switchPosition;
	
	//Health
	protected int health = Game.INITIAL_HEALTH;
	
	protected bool isAlive = true;
	
	//Constructor
	public CharacterScript(Vector3 initialPosition, SwitchPositionScript[] switchPosition) {
		this.initialPosition = initialPosition;
		this.switchPosition = switchPosition;
	}

	public GunStore getGun() {
		return gun;
	}
	
	public int int_Health { 
		get { 
			return health;
		} 
		set { 
			health = value; 
		} 
	} 
	
	public void ReduceHealth(int reduceHealth) {
		health -= reduceHealth;
	}

	public Vector3 getInitialPosition() {
		return this.initialPosition;
	}

	public SwitchPositionScript[] getSwitchPositionScript() {
		return switchPosition;
	}

	public bool CharacterAliveStatus { 
		get { 
			return isAlive;
		} 
		set { 
			isAlive = value; 
		} 
	}
}
