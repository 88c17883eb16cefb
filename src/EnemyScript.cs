/*
 * Holds one enemy's setup data. The constructor maps a numeric type of 1 to 3 to EnemyType, and
 * any other value becomes NoHelemtNoJacket. It then stores subtype, target and roof flags and
 * calls setAIPower, which picks damage power and shot count by type. setAIPower also builds the
 * gun: subtype 2 gets a machine gun, and every other subtype gets a rifle whose damage value is
 * damagePower.
 */
using UnityEngine;

public class EnemyScript : CharacterScript 
{
    public const string ENEMY = "enemy";
    public const string ENEMY_TYPE = "type";
    public const string SUB_TYPE = "subtype";
    public const string PLAYER_TARGET = "isPlayerTarget";
    public const string ROOF = "isRoofEnemy";

    private EnemyType enemyType;
    private int subType;
	private int damagePower;
	private int shootCount;
    private bool isDeadByHeadShot;
    private bool _isPlayerTarget;
    private bool _isRoofEnemy;

    public EnemyScript(int enemyType, int subType, Vector3 initialPosition, bool isPlayerTarget, bool isRoofEnemy, SwitchPositionScript[] switchPositions) : base(initialPosition, switchPositions)
    {
        this.enemyType = getEnemyType(enemyType);
        this.subType = subType;
        _isPlayerTarget = isPlayerTarget;
        _isRoofEnemy = isRoofEnemy;
		setAIPower(this.enemyType);
    }

	private void setAIPower(EnemyType type)
	{
		switch(type)
		{
		case EnemyType.NoHelemtNoJacket:
		default:
			damagePower = 5; 
			shootCount = 15; 
			break;

		case EnemyType.WithHelmetNoJacket:
			damagePower = 10; 
			shootCount = 10; 
			break;

		case EnemyType.WithHelmetWithJacket:
			damagePower = 15; 
			shootCount = 5; 
			break;
		}
		if(getEnemySubType() == 2)
			gun = new GunStore(GunType.MachineGun, "MAC 10", 1, "MAC 10", "MAC 10", 0, false, 33, 30, 41, 10, 1, 10, "MAC");
		else
			gun = new GunStore(GunType.Rifle, "Ishapore 2A1", 1, "Ishapore 2A1", "Ishapore 2A1", 0, false, damagePower, 10, 20, 10, 1, 25, "Ishapore");
	}

	public EnemyType GetEnemyType()
	{
		return enemyType;
	}

	public int getEnemySubType()
	{
		return subType;
	}

	public int getDamagePower()
	{
		return damagePower;
	}

	public int getShootCount()
	{
		return shootCount;
	}

    public bool isTargetPlayer
    {
        get { return _isPlayerTarget; }
        set { _isPlayerTarget = value; }
    }

    public bool getIsRoofEnemy()
    {
        return _isRoofEnemy;
    }

	private EnemyType getEnemyType(int type)
	{
		switch(type)
		{
		case 1:
			return EnemyType.NoHelemtNoJacket;

		case 2:
			return EnemyType.WithHelmetNoJacket;

		case 3:
			return EnemyType.WithHelmetWithJacket;

		default:
			return EnemyType.NoHelemtNoJacket;
		}
	}

    /// <summary>
    /// EnemyManager sets this on every head hit, not only fatal ones.
    /// </summary>
    public bool HeadShot 
    { 
        get { return isDeadByHeadShot; }
        set { isDeadByHeadShot = value; }
    }
}
