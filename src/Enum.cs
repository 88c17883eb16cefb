/// <summary>
/// Shared game enums covering menu screens, character and animation states, sounds, weapons, items,
/// mission targets and objectives, rewards, helmets and uniforms. Several of them start at 1, so
/// their default value of 0 is not a named member.
/// </summary>
public enum TypeOfScreen
{
	INDIA_MENU_SCREEN,
	PAKISTAN_MENU_SCREEN,
	LEVEL,
	SUB_LEVEL1,
	SUB_LEVEL2,
	SUB_LEVEL3,
	SUB_LEVEL4,
	SUB_LEVEL5,
	SETTING,
	CHALLENGE_LEVEL,
	CHALLENGE_SUB_LEVEL1,
	CHALLENGE_SUB_LEVEL2,
	CHALLENGE_SUB_LEVEL3,
	CHALLENGE_SUB_LEVEL4,
	CHALLENGE_SUB_LEVEL5,
}

public enum CharacterState
{
	Idle,
	MoveTowardsHoldPosition,
	HoldCurrentPosition,
	Shoot,
	SwitchPosition,
	Reload,
	Hit,
	Die,
	GameOver
}

public enum EnemyType
{
	/// <summary>
	/// The values 1 to 3 count the pieces of protective gear.
	/// </summary>
	NoHelemtNoJacket = 1,
	WithHelmetNoJacket = 2,
	WithHelmetWithJacket = 3
}

public enum Sound
{
	RifleShoot,
	MachineGunShoot,
	EnvironmentMachineGunShoot,
	BazookaShoot,
	RifleReload,
	MachineGunReload,
	Slide,
	Jump,
	RunGround,
	RunWater,
	DieBullet,
	DieBomb,
	LetsGo,
	Talking,
	MissionAccompalished

}

public enum WeaponAnimation
{
	Gun,
	Grenade,
	Bazooka
}

public enum GunType
{
	Rifle,
	MachineGun
}

public enum TypeOfSlider
{
	MUSIC = 1,
	SOUND = 2,
	SENSITIVITY = 3,
}

public enum TypeOfTarget
{
	DESTROY_CANNON = 1,
	DIFFUSE_BOMB = 2,
	SAVE_HOSTAGES = 3,
	/// <summary>
	/// No member has the value 4.
	/// </summary>
	NO_SHIELD = 5,
	NO_MEDICALKIT = 6,
	NO_AIRSTRIKE = 7,
	TIME = 8
}

public enum TypeOfAntiTank
{
	/// <summary>
	/// Missile sends default(TypeOfAntiTank), which is 0 and matches none of these members.
	/// </summary>
	HAND_GRENADE = 1,
	BAZOOKA = 2,
	AIR_STRIKE = 3,
	SHILED = 4
}

public enum TypeOfPost
{
	LUITENENT = 1,
	COMMANDO= 2,
	MAJOR = 3,
}

public enum TypeOfWeapon
{
	GUN = 1,
	GRENADE = 2,
	BAZOOKA = 3,
}

public enum TypeOfItem
{
	MEDICAL_KIT = 1,
	RIFEL = 2,
	MACHINE_GUN = 3,
	PACKS = 4,
	ANTI_TANK = 5,
	ARMOUR = 6,
	BANK = 7,
	/// <summary>
	/// Takes the implicit value 8, one more than BANK.
	/// </summary>
	UNIFORM
}


public enum TypeOfObjective
{
	VICTORY = 1,
	TIME = 2,
	HEALTH = 3,
	HEAD_SHOTS = 4,
	GRENADE = 5,
	BAZOOKA = 6,
	USE_RIFEL_ONLY = 7
}

public enum TypeOfGame
{
	SHOOTING = 1,
	TANK = 2
}

public enum DeviceType
{
	LowEnd,
	HighEnd
}

public enum ItemCountryType
{
	INDIA = 1,
	/// <summary>
	/// Takes the implicit value 2, and BOTH takes 3.
	/// </summary>
	PAKISTAN,
	BOTH
}

public enum TypeOfHelmet
{
	GREEN_HAT = 1,
    RED_HAT = 2,
    HELMET_A = 3,
    HELMET_B = 4,
    HELMET_C = 5,
	TURBAN = 6
}


public enum TypeOfReward
{
	/// <summary>
	/// Unlike most enums here, this one starts at 0, so its members run from 0 to 5.
	/// </summary>
	GRENADE = 0,
	BAZOOKA,
	AIR_STRIKE,
	SHILED,
	MEDICAL_KIT,
	COIN
}

public enum TypeOfUniform
{
	DEFAULT_IND = 1,
	MAJOR_IND = 2,
	CAPTAIN_IND = 3,
	LIEUTENANT_COLONEL_IND = 4,
	COLONEL_IND = 5,

	/// <summary>
	/// Each Pakistan uniform equals its India counterpart plus 5. For example, MAJOR_IND is 2 and
	/// MAJOR_PAK is 7.
	/// </summary>
	DEFAULT_PAK = 6,
	MAJOR_PAK = 7,
	CAPTAIN_PAK = 8,
	LIEUTENANT_COLONEL_PAK = 9,
	COLONEL_PAK = 10
}

public enum InGameItemsType
{
	BAZOOKA = 1,
	GRENADE = 2,
	MEDICAL = 3
}

public enum CharacterAnimationState
{
	Idle,
	Run,
	ShootSitPos,
	ShootSitShake,
	ShootStandPos,
	ShootStandShake,
	StandToSit,
	Reload,
	Defend,
	Hit,
	Die
}
