/*
 * Keeps the player's running statistics behind plain get/set properties: kill counts per weapon
 * and enemy type, earned currencies, rank, helmet, completed waves and levels, and score.
 * GetInstance creates one shared instance on its first call and returns it after that. The
 * constructor is protected so that TempLeaderboardData can derive from this class and build its
 * own instances. No property checks or derives anything, so every counter holds exactly what
 * callers last assigned. The serializable mark lets a BinaryFormatter write the whole object,
 * including the completed-levels array.
 */
using UnityEngine;

[System.Serializable]
public class LeaderboardData
{
	protected bool isSelectedCountryIndia;
	protected int grenadeKill;
	protected int bazookaKill;
	protected int airstrikeKill;
	protected int stoneKill;
	protected int usedMedicalKit;
	protected int usedNoOfShields;
	protected int medals;
	protected int dollors;
	protected int coins;
	protected int noOfGunsCollected;
	protected int headShots;
	protected TypeOfPost post;
	protected TypeOfHelmet helmet;
	protected int wavesCompleted;
	protected int subLevelsCompleted;
	/// <summary>
	/// The array is sized for five main levels, but CompletedMainLevels can swap in an array of
	/// another length.
	/// </summary>
	protected bool[] mainLevelCompleted = new bool[5];
	/// <summary>
	/// Callers set this on its own; it is not computed from the mainLevelCompleted array.
	/// </summary>
	protected int noOfMainLevelCompleted;
	protected int destroyedTanks;
	protected int killedEnemies;
	protected int killedNaik;
	protected int killedHavialdar;
	protected int killedCommando;
	protected int enemiesKilledBuySnipper;
	protected int enemiesKilledBuyBaseGun;
	protected int score;
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private static LeaderboardData obj;
	protected LeaderboardData()
	{

	}
	/// <summary>
	/// The shared instance is created on the first call and reused afterwards; a
	/// TempLeaderboardData built elsewhere is a separate object, not this one.
	/// </summary>
	public static LeaderboardData GetInstance()
	{
		if(obj == null)
		{
			obj= new LeaderboardData();
		}
		return obj;
	}

	public bool SelectCountryIndia
	{
		set{ isSelectedCountryIndia = value;}
		get{return isSelectedCountryIndia;}
	}
	public int GrenadeKill
	{
		set{ grenadeKill = value;}
		get{return grenadeKill;}
	}
	public int BazookaKill
	{
		set{ bazookaKill = value;}
		get{return bazookaKill;}
	}
	public int AirStrikeKill
	{
		set{ airstrikeKill = value;}
		get{return airstrikeKill;}
	}
	public int StoneKill
	{
		set{ stoneKill = value;}
		get{return stoneKill;}
	}
	public int UsedMiedicalKit
	{
		set{ usedMedicalKit = value;}
		get{return usedMedicalKit;}
	}
	public int UsedShields
	{
		set{ usedNoOfShields = value;}
		get{return usedNoOfShields;}
	}
	public int EarnMedals
	{
		set{ medals = value;}
		get{return medals;}
	}
	public int EarnDollors
	{
		set{ dollors = value;}
		get{return dollors;}
	}
	public int EarnCoins
	{
		set{ coins = value;}
		get{return coins;}
	}
	public int WavesCompleted
	{
		set{ wavesCompleted = value;}
		get{return wavesCompleted;}
	}
		
	public int HeadShots
	{
		set{ headShots = value;}
		get{return headShots;}
	}
		
	public TypeOfPost Post
	{
		set{ post = value;}
		get{return post;}
	}
	public TypeOfHelmet Helmet
	{	
		set{ helmet = value;}
		get{return helmet;}
	}
	public int DestroyedTanks
	{
		set{ destroyedTanks= value;}
		get{return destroyedTanks;}
	}
	public int KilledEnemies
	{
		set{ killedEnemies = value;}
		get{return killedEnemies;}
	}
	public int KilledNaik
	{
		set{ killedNaik = value;}
		get{return killedNaik;}
	}
	public int KilledHavialdar
	{
		set{ killedHavialdar = value;}
		get{return killedHavialdar;}
	}
	public int KilledCommando
	{
		set{ killedCommando= value;}
		get{return killedCommando;}
	}
		
	public int EnemiesKilledBuySnipper
	{
		set{ enemiesKilledBuySnipper = value;}
		get{return enemiesKilledBuySnipper;}
	}

	public int EnemiesKilledBuyBaseGun
	{
		set{ enemiesKilledBuyBaseGun = value;}
		get{return enemiesKilledBuyBaseGun;}
	}
	public bool[] CompletedMainLevels
	{
		set{ mainLevelCompleted = value;}
		// The getter returns the array itself, so setting an element through it changes the stored
		// flags.
		get{return mainLevelCompleted;}
	}
	public int NoOfCompletedMainLevels
	{
		set{ noOfMainLevelCompleted = value;}
		get{return noOfMainLevelCompleted;}
	}
	public int CompletedSubLevels
	{
		set{ subLevelsCompleted = value;}
		get{return subLevelsCompleted;}
	}
	/// <summary>
	/// This reads and writes the same wavesCompleted field as WavesCompleted, so the two properties
	/// always agree.
	/// </summary>
	public int CompletedWaves
	{
		set{ wavesCompleted = value;}
		get{return wavesCompleted;}
	}
	public int GunsCollected
	{
		set{ noOfGunsCollected = value;}
		get{return noOfGunsCollected;}
	}
	public int Score
	{
		set{ score = value;}
		get{return score;}
	}
}
