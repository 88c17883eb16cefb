/*
 * Merges a TempData snapshot into one of the two locally held Data objects, changing the local
 * object in place. CompareIndiaData and ComparePakData pick the target object and run the same two
 * passes. In the level pass, a sub level from the snapshot replaces the local one only when it is
 * newly unlocked or better. In the store pass, each counter keeps the larger value and item
 * dictionaries gain the keys they lack. Counters are never lowered and dictionary keys are never
 * removed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This class compares the player data loaded from the server with the
/// local Pakistan or India data and keeps the better progress, store items and currency.
/// </summary> 
public class PlayerDataComparator
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PlayerDataComparator"/> class.
    /// </summary>
    public PlayerDataComparator ()
    {
		
    }

    /// <summary>
    /// Compare India data with temp data.
    /// </summary>
    /// <param name="tempData">Temp data.</param>
    public void CompareIndiaData (TempData tempData)
    {
        IndiaData indiaData = CurrentData.GetInstance ().IndiaDataObj;
        CompareLevelData (tempData, indiaData);
        CompareStoreData (tempData, indiaData);
    }

    /// <summary>
    /// Compare Pakistan data with temp data.
    /// </summary>
    /// <param name="tempData">临时数据</param>
    public void ComparePakData (TempData tempData)
    {
        PakistanData pakData = CurrentData.GetInstance ().PakDataObj;
        CompareLevelData (tempData, pakData);
        CompareStoreData (tempData, pakData);
    }

    /// <summary>
    /// Compares the level data.
    /// </summary>
    /// <param name='tempData'>临时数据
    /// Temp data.</param>
    /// <param name='data'>数据
    /// Data.</param>
    /// 
    void CompareLevelData (TempData tempData, Data data)
    {
	
        // Main levels still locked in the snapshot are skipped entirely, so they cannot overwrite
        // local progress.
        for (int i=0; i<Data.MAIN_LEVEL_NO; i++) {
		
            MainLevelData tempMainLevel = tempData.GetMainLevelData (i);
		
            if (tempMainLevel.LeveUnlockStatus) {
                CompareBaseDefenceMainLevelData (tempData.GetMainLevelData (i), data.GetMainLevelData (i));
            }
		 
        }
	
        // Challenge levels follow the same rule with their own count and data types.
        for (int i = 0; i < Data.CHALLENGE_MAIN_LEVEL_NO; i ++) {
		
            ChallengeMainLevelData tempMainLevel = tempData.GetChallengeMainLevelData (i);
		
            if (tempMainLevel.LeveUnlockStatus) {
                CompareChallengeMainLevelData (tempData.GetChallengeMainLevelData (i), data.GetChallengeMainLevelData (i));
            }
		 
        }
    }

    /// <summary>
    /// Compares the base defence main level data.
    /// </summary>
    /// <param name='tempMainLevel'>临时关卡</param>
    /// <param name='dataMainLevel'>资料关卡</param>
    void CompareBaseDefenceMainLevelData (MainLevelData tempMainLevel, MainLevelData dataMainLevel)
    {
	
        // The loop runs over the local sub level count and indexes the snapshot with the same i,
        // so the snapshot needs at least as many sub levels.
        for (int i=0; i<dataMainLevel.GetNoOfSubLevels (); i++) {
		
            SubLevelData subLevelData = CompareBaseDefenceSubLevelData (tempMainLevel.GetData () [i], dataMainLevel.GetData () [i]);
		
            // The main level is marked unlocked on each pass. With zero sub levels the loop body
            // never runs and the flag is left as it was.
            dataMainLevel.LeveUnlockStatus = true;
            dataMainLevel.SetData (subLevelData, i);
		
        }
	
        // Called once, after every sub level has been written back.
        dataMainLevel.SetMainLevelData ();
    }

    /// <summary>
    /// Compares the base defence sub level data.
    /// </summary>
    /// <returns>The base defence sub level data.</returns>
    /// <param name='tempSubLevel'>Temp sub level.</param>
    /// <param name='dataSubLevel'>Data sub level.</param>
    SubLevelData CompareBaseDefenceSubLevelData (SubLevelData tempSubLevel, SubLevelData dataSubLevel)
    {
        // The snapshot wins when it unlocks a sub level that is locked locally, or when both are
        // unlocked and it has strictly more stars; a tie keeps the local entry. Example: snapshot
        // {true,true,false} against local {true,false,false} gives 2 > 1, so the snapshot is taken
        // with NoOfMedalsEarned set to 2.
        if (tempSubLevel.LeveUnlockStatus && !dataSubLevel.LeveUnlockStatus) {
            tempSubLevel.NoOfMedalsEarned = GetNoOfBatches (tempSubLevel.StarsAcived);
            return tempSubLevel;
        }
        if (tempSubLevel.LeveUnlockStatus && dataSubLevel.LeveUnlockStatus && GetNoOfBatches (tempSubLevel.StarsAcived) > GetNoOfBatches (dataSubLevel.StarsAcived)) {
            tempSubLevel.NoOfMedalsEarned = GetNoOfBatches (tempSubLevel.StarsAcived);
            return tempSubLevel;
        }
        return dataSubLevel;
    }

    /// <summary>
    /// Gets the no of batches.
    /// </summary>
    /// <returns>The no of batches.</returns>
    /// <param name='array'>Array.</param>

    int GetNoOfBatches (bool[] array)
    {
        // Counts true entries, so {true,false,true} gives 2 and an empty array gives 0.
        int count = 0;
        for (int i=0; i<array.Length; i++) {
            if (array [i]) {
                count ++;
            }
        }
    
        return count;
    }

    /// <summary>
    /// Compares the challenge main level data.
    /// </summary>
    /// <param name='tempMainLevel'>Temp main level.</param>
    /// <param name='dataMainLevel'>Data main level.</param>
    void CompareChallengeMainLevelData (ChallengeMainLevelData tempMainLevel, ChallengeMainLevelData dataMainLevel)
    {
        for (int i=0; i<dataMainLevel.GetNoOfSubLevels (); i++) {
		
            ChallengeSubLevelData subLevelData = CompareChallangeSubLevelData (tempMainLevel.GetChallengeSubLevelData () [i], dataMainLevel.GetChallengeSubLevelData () [i]);
		
            dataMainLevel.LeveUnlockStatus = true;
            dataMainLevel.SetChallengeLevelData (subLevelData, i);
		
        }
	
        dataMainLevel.SetChallengeMainLevelData ();
    }

    /// <summary>
    /// Compares the challange sub level data.
    /// </summary>
    /// <returns>The challange sub level data.</returns>
    /// <param name='tempSubLevel'>Temp sub level.</param>
    /// <param name='dataSubLevel'>Data sub level.</param>
    ChallengeSubLevelData CompareChallangeSubLevelData (ChallengeSubLevelData tempSubLevel, ChallengeSubLevelData dataSubLevel)
    {
        // Same rule as the base defence version but ranked by Score; equal scores keep the local
        // entry.
        if (tempSubLevel.LeveUnlockStatus && !dataSubLevel.LeveUnlockStatus) {
            return tempSubLevel;
        }
        if (tempSubLevel.LeveUnlockStatus && dataSubLevel.LeveUnlockStatus && tempSubLevel.Score > dataSubLevel.Score) {
            return tempSubLevel;
        }
        return dataSubLevel;
    }

    void CompareStoreData (TempData tempData, Data data)
    {
        // Each counter takes the larger of the two values, not their sum. Snapshot coins 500
        // against local 300 leaves 500, while a local 800 stays 800.
        if (tempData.Grenades > data.Grenades) {
            data.Grenades = tempData.Grenades;
        }
        if (tempData.Bazookas > data.Bazookas) {
            data.Bazookas = tempData.Bazookas;
        }
        if (tempData.AirStricks > data.AirStricks) {
            data.AirStricks = tempData.AirStricks;
        }
        if (tempData.Coins > data.Coins) {
            data.Coins = tempData.Coins;
        }
        if (tempData.Dollar > data.Dollar) {
            data.Dollar = tempData.Dollar;
        }
        
        ComparePanelGuns (tempData, data);
        ComparePurchasedGuns (tempData, data);
        ComparePurchasedHelmets (tempData, data);
        ComparePurchasedUniform (tempData, data);
    }

    void ComparePanelGuns (TempData tempData, Data data)
    {
        Dictionary<string,GunStore> tempPanelGuns = tempData.PlayerPanelsGuns;
        Dictionary<string,GunStore> dataPanelGuns = data.PlayerPanelsGuns;
	
        foreach (string key in tempPanelGuns.Keys) {
		
            // Panel guns from the snapshot are added only while the local panel is below
            // Game.PLAYER_MAX_NO_GUNS; once it is full the rest are dropped. Guns already present
            // keep their local value.
            if (dataPanelGuns.Count >= Game.PLAYER_MAX_NO_GUNS) {
                break;
            }
		
            if (!dataPanelGuns.ContainsKey (key)) {
                dataPanelGuns.Add (key, tempPanelGuns [key]);
            }
		
        }
	
        data.PlayerPanelsGuns = dataPanelGuns;
    }

    void ComparePurchasedGuns (TempData tempData, Data data)
    {
        Dictionary<string,GunStore> tempPurchasedGuns = tempData.PlayerEquipedGuns;
        Dictionary<string,GunStore> dataPurchasedGuns = data.PlayerEquipedGuns;
        
        // Purchased items are merged as a union with no cap; where both sides have a key, the
        // local value is kept. Helmets and uniforms below follow the same rule.
        foreach (string key in tempPurchasedGuns.Keys) {		
            if (dataPurchasedGuns.ContainsKey (key)) {
                continue;
            }
            dataPurchasedGuns.Add (key, tempPurchasedGuns [key]);		
        }
      
    }

    void ComparePurchasedHelmets (TempData tempData, Data data)
    {
        Dictionary<string,ArmourScript> tempPurchasedHelmets = tempData.PlayerEquipedHelmets;
        Dictionary<string,ArmourScript> dataPurchasedHelmets = data.PlayerEquipedHelmets;
		
        foreach (string key in tempPurchasedHelmets.Keys) {
			
            if (dataPurchasedHelmets.ContainsKey (key)) {
                continue;
            }
			
            dataPurchasedHelmets.Add (key, tempPurchasedHelmets [key]);		
        }     
       
    }

    void ComparePurchasedUniform (TempData tempData, Data data)
    {
        Dictionary<string,UniformScript> tempPurchasedUniform = tempData.PlayerEquipedUniforms;
        Dictionary<string,UniformScript> dataPurchasedUniform = data.PlayerEquipedUniforms;
		
        foreach (string key in tempPurchasedUniform.Keys) {
			
            if (dataPurchasedUniform.ContainsKey (key)) {
                continue;
            }
			
            dataPurchasedUniform.Add (key, tempPurchasedUniform [key]);		
        }    
       
    }
	
}
