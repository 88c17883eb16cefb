/*
 * Holds one country's saved progress and inventory: money and coins, counts of consumables, audio
 * and sensitivity settings, the current gun, helmet and uniform with dictionaries of owned ones,
 * and the story and challenge level trees. The protected constructor, reachable only through
 * subclasses, seeds default items and then builds five main levels from SUB_LEVELS and five
 * challenge main levels. Level getters index the arrays directly, so an out-of-range number throws
 * IndexOutOfRangeException. IndiaData and PakistanData fix the name and country flag; TempData is
 * a lazily created, resettable single instance.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Data{
    public const int MAIN_LEVEL_NO = 5;
    public const int CHALLENGE_MAIN_LEVEL_NO = 5;
    /// <summary>
    /// Sub-levels per story main level, 70 in all (9 + 17 + 11 + 16 + 17).
    /// </summary>
    const int NO_OF_LEVELS_1 = 9, NO_OF_LEVELS_2 = 17, NO_OF_LEVELS_3 = 11, NO_OF_LEVELS_4 = 16, NO_OF_LEVELS_5 = 17;
    const int NO_OF_CHALLENGE_LEVELS_1 = 8, NO_OF_CHALLENGE_LEVELS_2 = 8, NO_OF_CHALLENGE_LEVELS_3 = 8, NO_OF_CHALLENGE_LEVELS_4 = 8, NO_OF_CHALLENGE_LEVELS_5 = 8;

    int headShot;
	int enemyKilled;
	int tankDestroyed;
    GunStore currentGun;
    UniformScript currentUniform;
    ArmourScript currentHelmet;
    public string name;

	bool isIndia;
	int int_coins = 3;
	int int_dollars = 500;
	int noOfGrenades = 2;
	int noOfBazookas = 2;
	int noOfMedicalKits = 2;
	int noOfAirStricks = 2;
	int noOfShields = 2;
	float sound = 0.5f;
	float music = 0.5f;
	float senstivity = 0.5f;
	Dictionary<string, GunStore> panelGunList = new Dictionary<string, GunStore>();
	Dictionary<string, GunStore> listOfEquipedGuns = new Dictionary<string, GunStore>();
	Dictionary<string, UniformScript>listOfEquipedUniforms = new Dictionary<string, UniformScript>();
    Dictionary<string, ArmourScript> listOfEquipedHelmets = new Dictionary<string, ArmourScript>();
	MainLevelData[] data = new MainLevelData[MAIN_LEVEL_NO];
	/// <summary>
	/// Each row is {number of sub-levels, medals the previous main level needs to unlock this one}.
	/// Example: row 1 gives main level 1 seventeen sub-levels, unlocked by
	/// MainLevelData.SetMainLevelData once main level 0 has at least 22 medals; row 0 needs none.
	/// </summary>
	int[,] SUB_LEVELS = new int[,]{{NO_OF_LEVELS_1, 0}, {NO_OF_LEVELS_2, 22}, {NO_OF_LEVELS_3, 45}, {NO_OF_LEVELS_4, 28}, {NO_OF_LEVELS_5,45}};
	ChallengeMainLevelData[] challengeData = new ChallengeMainLevelData[CHALLENGE_MAIN_LEVEL_NO];
	int[] CHALLENGE_SUB_LEVELS = new int[]{NO_OF_CHALLENGE_LEVELS_1, NO_OF_CHALLENGE_LEVELS_2, NO_OF_CHALLENGE_LEVELS_3, NO_OF_CHALLENGE_LEVELS_4, NO_OF_CHALLENGE_LEVELS_5};

	/// <summary>
	/// Field initializers run before this body, so the dictionaries and level arrays already exist
	/// when the loaders fill them.
	/// </summary>
	protected Data (string name,bool isIndia)
	{
        this.name = name;
		this.isIndia = isIndia;
        LoadDefaultItems();
		LoadData();
		LoadChallengeLevelData();
	}

    void LoadDefaultItems()
    {
        currentGun = new GunStore(GunType.Rifle, "Ishapore 2A1", 1, "Ishapore 2A1", "Ishapore-2A1-rifle", 0, false, 10, 10, 20, 50, 34, 12,"Ishapore");
        
        // The default gun goes into both the panel and equipped dictionaries under its item key;
        // Dictionary.Add throws ArgumentException if that key is added again.
        panelGunList.Add(currentGun.GetItemKey(), currentGun);
		AddGunsInEquipedGunList(currentGun.GetItemKey(), currentGun);
		
		PlayerCurrentHelmet = new ArmourScript(new StoreItems("HelmetA", "bb", 1, false, false, "Steel_Airborne_Troop"),"HelmetA", TypeOfHelmet.HELMET_A, 100, ItemCountryType.BOTH);
		AddHelmetInEquipedHelmetList(PlayerCurrentHelmet.GetItemKey(), PlayerCurrentHelmet);
        
		// The default uniform follows the country flag, so India and Pakistan each start with
		// their own Lieutenant uniform in the equipped list.
		if (isIndia) {
			PlayerCurrentUnifotm = new UniformScript("LIEUTENANT", "india_lieutenant", "bb", "cc", 1, false, TypeOfUniform.DEFAULT_IND,ItemCountryType.INDIA,"Lieutenant");
			AddUniformInEquipedUniformList(PlayerCurrentUnifotm.GetItemKey(), PlayerCurrentUnifotm);
		} else {
			PlayerCurrentUnifotm = new UniformScript("LIEUTENANT", "pak_lieutenant", "bb", "cc", 1, false, TypeOfUniform.DEFAULT_PAK,ItemCountryType.PAKISTAN,"Lieutenant");
			AddUniformInEquipedUniformList(PlayerCurrentUnifotm.GetItemKey(), PlayerCurrentUnifotm);
		

		}
		
        
    }

	void LoadData ()
	{
		for (int i = 0; i < MAIN_LEVEL_NO; i++) {
			// Passes the row's sub-level count and unlock threshold; MainLevelData itself unlocks
			// main level 0 and the first sub-level of each main level.
			data [i] = new MainLevelData (i, SUB_LEVELS [i,0], SUB_LEVELS [i,1]);
		}
        GetMainLevelData(0).GetData()[0].LeveUnlockStatus = true;
	}
	
	public MainLevelData GetMainLevelData (int levelNo)
	{
		return data [levelNo];
	}
	
	/// <summary>
	/// Fetches through the main level, so both indexes must be in range: levelNo 0 to 4 and
	/// subLevelNo below that level's sub-level count.
	/// </summary>
	public SubLevelData GetData (int levelNo, int subLevelNo)
	{
		return data [levelNo].GetData(subLevelNo);
	}

	public SubLevelData [] GetData (int levelNo)
	{
		return data [levelNo].GetData();
	}

	public void SetData (SubLevelData levelData, int mainLevel, int subLevelNo)
	{
		data [mainLevel].SetData (levelData, subLevelNo);
	}

	// Challenge level datas
	void LoadChallengeLevelData ()
	{
		for (int i = 0; i < CHALLENGE_MAIN_LEVEL_NO; i++) {
			challengeData [i] = new ChallengeMainLevelData (i, CHALLENGE_SUB_LEVELS[i]);
			// The first sub-level of each of the five challenge main levels starts unlocked.
			GetChallengeMainLevelData (i).GetChallengeSubLevelData() [0].LeveUnlockStatus = true;
		}
	}

	public ChallengeMainLevelData GetChallengeMainLevelData (int levelNo)
	{
		return challengeData [levelNo];
	}

	public ChallengeSubLevelData GetChallengeSubLevelData (int levelNo, int subLevelNo)
	{
		return challengeData [levelNo].GetChallengeSubLevelData (subLevelNo);
	}
	
	public ChallengeSubLevelData [] GetChallengeSubLevelData (int levelNo)
	{
		return challengeData [levelNo].GetChallengeSubLevelData ();
	}

	public void SetChallengeData (ChallengeSubLevelData subLevelData, int mainLevel, int subLevelNo)
	{
		challengeData [mainLevel].SetChallengeLevelData (subLevelData, subLevelNo);
	}
	
	public int Coins {
		get {
			return int_coins;
		}
		set {
			int_coins = value;
		}
	}
	
	public int Dollar {
		get {
			return int_dollars;
		}
		set {
			int_dollars = value;
		}
	}
	
	public int MedicalKit {
		get {
			return noOfMedicalKits;
		}
		set {
			noOfMedicalKits = value;
		}
	}
	
	public int Grenades {
		get {
            return noOfGrenades;
		}
		set {
			noOfGrenades = value;
		}
	}
	
	public int Bazookas {
		get {
			return noOfBazookas;
		}
		set {
			noOfBazookas = value;
		}
	}
	
	
	public int AirStricks {
		get {
			return noOfAirStricks;
		}
		set {
			noOfAirStricks = value;
		}
	}
	
	public int Shields {
		get {
			return noOfShields;
		}
		set {
			noOfShields = value;
		}
	}

    /// <summary>
    /// Each read refills currentNoOfBullets from getItemAmmo, so reading this property resets the
    /// stored bullet count of the current gun.
    /// </summary>
    public GunStore PlayerCurrentGun {
        get {
            currentGun.currentNoOfBullets = currentGun.getItemAmmo();
            return currentGun;
        }
        set {
            currentGun = value;
        }
    }

    public Dictionary<string, GunStore> PlayerPanelsGuns {
       get {
           return panelGunList;
       }
        set {
            panelGunList = value;
        }
    }

    /// <summary>
    /// Like the other Add methods, throws ArgumentException on a key already present.
    /// </summary>
    public void AddGunsInPanel(string name, GunStore gun) {
        this.panelGunList.Add(name, gun);
    }
    public void AddGunsInEquipedGunList(string name, GunStore gun) {
        listOfEquipedGuns.Add(name, gun);
    }
    
    public void AddUniformInEquipedUniformList(string key, UniformScript uniform) {
        listOfEquipedUniforms.Add(key, uniform);
    }

    public void AddHelmetInEquipedHelmetList(string key, ArmourScript helmet)
    {
        listOfEquipedHelmets.Add(key, helmet);
    }

    public ArmourScript PlayerCurrentHelmet {
        get {
           return currentHelmet;
        }
        set {
            currentHelmet = value;
        }
    }

	public UniformScript PlayerCurrentUnifotm {
		get {
			return currentUniform;
		}
		set {
			currentUniform = value;
		}
	}
	
	public float Music {
		get {
			return music;
		}
		set {
			music = value;
		}
	}
	
	public float Sound {
		get {
			return sound;
		}
		set {
			sound = value;
		}
	}
	
	public float Sensitivity {
		get {
			return senstivity;
		}
		set {
			senstivity = value;
		}
	}

    public Dictionary<string, GunStore> PlayerEquipedGuns {
        get {
            return listOfEquipedGuns;
        }
        set {
            listOfEquipedGuns = value;
        }
    }

	public Dictionary<string, UniformScript> PlayerEquipedUniforms {
		get {
			return listOfEquipedUniforms;
		}
		set {
			listOfEquipedUniforms = value;
		}
	}

    public Dictionary<string, ArmourScript> PlayerEquipedHelmets {
        get {
            return listOfEquipedHelmets;
        }
        set {
            listOfEquipedHelmets = value;
        }
    }

	public int HeadShot {
		get {
			return headShot;
		}
		set {
			headShot = value;
		}
	}

	public int EnemyKilled {
		get {
			return enemyKilled;
		}
		set {
			enemyKilled = value;
		}
	}

	public int TankDestroyed {
		get {
			return tankDestroyed;
		}
		set {
			tankDestroyed = value;
		}
	}

	/// <summary>
	/// Sums only the challenge trees' scores; story levels add nothing.
	/// </summary>
	public int GetTotalScore ()
	{
		int score = 0;
		for (int i = 0; i < challengeData.Length; i++) {
			score += challengeData[i].GetScore();
		}
		return score;
	}

	/// <summary>
	/// Locked main levels are skipped. Example: main level 0 unlocked with 3 completed sub-levels
	/// and main level 1 locked with 2 completed gives 3.
	/// </summary>
	public int GetTotalSubLevelCompleted ()
	{
		int subLevelComplted = 0;
		for (int i = 0; i < MAIN_LEVEL_NO; i++) {
			MainLevelData mainLevelData = data [i];
			if (mainLevelData.LeveUnlockStatus) {
				subLevelComplted += data [i].GetNoOfSublevelCompleted ();
			}
		}
		return subLevelComplted;
	}

	/// <summary>
	/// Counts main levels whose completed flag was set, which MainLevelData.SetMainLevelData does
	/// once all their sub-levels are complete.
	/// </summary>
	public int GetTotalMainevelCompleted ()
	{
		int mainLevelComplted = 0;
		for (int i = 0; i < MAIN_LEVEL_NO; i++) {
			if (data [i].LeveCompletedStatus) {
				mainLevelComplted ++;
			}
		}
		return mainLevelComplted;
	}

	/// <summary>
	/// NoOfMedalsEarned recomputes on each read from the unlocked sub-levels, so this total
	/// reflects current sub-level medals.
	/// </summary>
	public int GetTotalMedalsAchived ()
	{
		int medalsAchived = 0;
		for (int i = 0; i < MAIN_LEVEL_NO; i++) {
			MainLevelData mainLevelData = data [i];
			if (mainLevelData.LeveUnlockStatus) {
				medalsAchived += mainLevelData.NoOfMedalsEarned;
			}
		}
		
		return medalsAchived;
	}
}

[System.Serializable]
public class IndiaData:Data {
	public IndiaData ():base("India",true)
	{
	}	
}

[System.Serializable]
public class PakistanData:Data {
	public PakistanData ():base("Pakistan",false)
	{
	}	
}

/// <summary>
/// Not marked Serializable, unlike the country classes.
/// </summary>
public class TempData:Data {
	static TempData obj;

	TempData ():base("temp",true)
	{
	}

	public static TempData GetInstance ()
	{
		if (obj == null) {
			obj = new TempData ();
		}
		return obj;
	}

	/// <summary>
	/// Replaces the shared instance and returns it; the object this was called on keeps its old
	/// state, so callers must use the returned value.
	/// </summary>
	public TempData RestTemp ()
	{
		obj = null;
		obj = new TempData ();
		return obj;
	}
}
