/*
 * Describes one challenge level: main and sub level numbers, map type, wave count, reward value
 * and checkpoints, all fixed by the constructor. It also holds per-run counters for head shots,
 * three kinds of enemy kill and score, which callers update through properties. Building an
 * instance also switches Game into ground-map and challenge-map mode through two static flags, so
 * construction has a global side effect.
 */
using UnityEngine;

public class ChallengeLevelScript  {

    public const string MAIN_LEVEL_NO = "main_level_no";
    public const string LEVEL_NO = "level_no";
    public const string MAP_TYPE = "map_type";
    public const string NO_OF_WAVES = "no_of_waves";
    public const string REWARD_VALUE = "reward_value";



	private int mainLevelNo;
	private int subLevelNo;
	private int mapType;
	private int noOfWaves;
	private int rewardValue;
	private CheckPointScript[] checkPoints;


    /// <summary>
    /// These counters start at zero and change only through the properties below, which store any
    /// value without range checks.
    /// </summary>
    private int _noOfHeadShots;
    private int _noOfEnemy_1_Killed;
    private int _noOfEnemy_2_Killed;
    private int _noOfEnemy_3_Killed;

    private int _score;
	
	public ChallengeLevelScript (int mainLevelNo, int subLevelNo, int mapType, int noOfWaves, int rewardValue, CheckPointScript[] checkPoints){
		this.mainLevelNo = mainLevelNo;
		this.subLevelNo = subLevelNo;
		this.mapType = mapType;
		this.noOfWaves = noOfWaves;
		this.rewardValue = rewardValue;
		this.checkPoints = checkPoints;
        // Both flags are set on every construction and never cleared in this class, so they stay
        // true after the object is dropped.
        Game.isGroundMap = true;
        Game.isChallengeMap = true;
	}
	
	public int getMainLevelNo(){
		return mainLevelNo;
	}

	public int getSubLevelNo(){
		return subLevelNo;
	}
	
	public int getMapType(){
		return mapType;
	}
	
	public int getNoOfWaves(){
		return noOfWaves;
	}
	
	public int getRewardValue(){
		return rewardValue;
	}

	public CheckPointScript[] getCheckPoints(){
		return checkPoints;
	}

    public int NoOfHeadShots
    {
        get { return _noOfHeadShots; }
        set { _noOfHeadShots = value; }
    }

    public int NoOfEnemy_1_Killed
    {
        get { return _noOfEnemy_1_Killed; }
        set { _noOfEnemy_1_Killed = value; }
    }

    public int NoOfEnemy_2_Killed
    {
        get { return _noOfEnemy_2_Killed; }
        set { _noOfEnemy_2_Killed = value; }
    }

    public int NoOfEnemy_3_Killed
    {
        get { return _noOfEnemy_3_Killed; }
        set { _noOfEnemy_3_Killed = value; }
    }

    public int Score
    {
        get { return _score; }
        set { _score = value; }
    }
}
