/*
 * Builds the JSON string that is uploaded to the server from the player's in-memory state.
 * MakeChangesInJsonFile loads a template from Resources, parses it with SimpleJSON and overwrites
 * it in three passes. Identity fields and leaderboard statistics go at the root, and per-country
 * level and store data go under "json_data". Every array section is emptied first and then
 * refilled with dense indices, so template entries never survive and only unlocked levels or
 * equipped items appear. All values come from the CurrentData singleton, which must be populated
 * before a call; this class is a lazily created singleton that keeps no state between calls.
 */
using UnityEngine;
using System.Collections.Generic;
public class SaveChangesInJsonFile
{
	/// <summary>
	/// Created on the first GetInstance call; the private constructor stops other code from making
	/// more instances. The null check has no lock, so it assumes calls from a single thread.
	/// </summary>
	private static SaveChangesInJsonFile obj= null;
	private SaveChangesInJsonFile()
	{
	}
	public static SaveChangesInJsonFile GetInstance()
	{
		if(obj==null)
		{
			obj= new SaveChangesInJsonFile();
		}
		return obj;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private string ParsJson(string fileName)
	{
		// Resources.Load returns null when the asset is missing or not a TextAsset, the as-cast
		// then yields null, and reading .text throws a NullReferenceException.
		TextAsset textAsset = Resources.Load(fileName) as TextAsset;
		return textAsset.text;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public string MakeChangesInJsonFile()
	{
		// The template is reloaded and reparsed on every call, so each result starts from the same
		// base and edits from an earlier call never pile up.
		SimpleJSON.JSONNode tempNode = SimpleJSON.JSON.Parse(ParsJson("JSONFile/PlayerData/PlayerServerData"));
		//Save PlayerIDS
		SavePlayerIDs(tempNode);
		//Save Leaderboard data;
		SaveLeaderboardData(tempNode);
		//Save Player land/push/datas
		SavePlayerGamePlayData(tempNode["json_data"]);
		// The returned string is the whole tree serialized: the root fields and the nested
		// "json_data" section together.
		return tempNode.ToString();
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SavePlayerIDs(SimpleJSON.JSONNode node)
	{
		// These five root fields are overwritten on each call, so the output carries whatever
		// identifiers CurrentData holds at that moment, including a device ID that
		// ServerDataManager.GetURL may have just stored.
		CurrentData currentData= CurrentData.GetInstance();

		node["did"]= currentData.PlayerDeviceID;
		node["facebook"]= currentData.PlayerFacebookID;
		node["gplus"]= currentData.GPlusID;
		node["gcm_id"]= currentData.GCMID;
		node["auth_token"]= currentData.AuthToken;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void PushAndAuth(SimpleJSON.JSONNode node)
	{
		CurrentData currentData= CurrentData.GetInstance();
		// Writes only the push-notification flag onto the given node.
		node["push_notification"].AsBool=currentData.PushNotification;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SavePlayerGamePlayData(SimpleJSON.JSONNode node)
	{
		// Both countries share one layout, so each sub-node goes to the same level and store
		// writers along with that country's data object.
		SaveIndiaData(node["india_json_data"]);
		SavePakistanData(node["pakistan_json_data"]);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveIndiaData(SimpleJSON.JSONNode node)
	{
		IndiaData data= CurrentData.GetInstance().IndiaDataObj;
		//Level Unlock Data
		SaveLevelData(node["level"],data);
		//Player Store Data
		SaveStoreData(node["store"],data);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SavePakistanData(SimpleJSON.JSONNode node)
	{
		PakistanData data= CurrentData.GetInstance().PakDataObj;
		//Level Unlock Data
		SaveLevelData(node["level"],data);
		//Player Store Data
		SaveStoreData(node["store"],data);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SavePlayerPushData(	Data data,SimpleJSON.JSONNode node)
	{
		// Medals and completed sub-levels are summed only over unlocked main levels, while
		// completed main levels are counted over all levels. Example: levels 0 and 1 unlocked with
		// 3 and 2 medals, and only level 0 completed, give medels 5 and leve_completed 1.
		int levelCompleted=0,subLevelCompleted=0,medels=0;
		for(int i=0; i<Data.MAIN_LEVEL_NO;i++)
		{
			MainLevelData tempdata= data.GetMainLevelData(i);
			if(tempdata.LeveUnlockStatus) 
			{
				medels+= tempdata.NoOfMedalsEarned; 
				subLevelCompleted+= tempdata.GetNoOfSublevelCompleted(); 
			}
			if(tempdata.LeveCompletedStatus)  levelCompleted++;
		}
		node["leve_completed"].AsInt= levelCompleted;
		node["medels"].AsInt= medels;
		node["subleve_completed"].AsInt= subLevelCompleted;
		node["head_shot"].AsInt= data.HeadShot;
		node["tank_destroyed"].AsInt= data.TankDestroyed;
		node["enemy_killed"].AsInt= data.EnemyKilled;
		node["score"].AsInt= data.GetTotalScore();

	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private int MedalsAchived(Data data)
	{
		// Adds one for each main level whose completed flag is set, over Data.MAIN_LEVEL_NO
		// levels.
		int medels=0;
		for(int i=0; i<Data.MAIN_LEVEL_NO;i++)
		{
			MainLevelData mainLevelData= data.GetMainLevelData(i);
			if(mainLevelData.LeveCompletedStatus)  medels++;
		}
		return medels;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private int SubLevelCompleted(Data data)
	{
		int noOfCompletedSubLevel=0;
		for(int i=0; i<Data.MAIN_LEVEL_NO;i++)
		{
			MainLevelData tempData= data.GetMainLevelData(i);
			if(tempData.LeveUnlockStatus)
			{
				for(int j=0; j<tempData.GetNoOfSubLevels();j++)
				{
				}
			noOfCompletedSubLevel++;
			}
		}
		return noOfCompletedSubLevel;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveLevelData(SimpleJSON.JSONNode node,Data data)
	{
		// Base-defence and challenge levels go into separate arrays under the level node, and each
		// array is rebuilt from the data object.
		SaveBaseDefenceLevelData(node["unlocked_base_defence_main_level"].AsArray,data);
		SaveChallangeLevelData(node["unlocked_challenge_main_level"].AsArray,data);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveBaseDefenceLevelData(SimpleJSON.JSONArray array,Data data)
	{
		// Emptying the array first lets the loop write from index 0 upward. currentIndex advances
		// only for unlocked levels, so the array is dense. Example: with only main levels 0 and 2
		// unlocked, they land at indices 0 and 1, and each entry's level_no keeps the real level
		// number.
		RemoveElementsOfArray(array);
		int currentIndex=0;
		for(int i=0; i<Data.MAIN_LEVEL_NO; i++)// LOOP THROUGH MAIN LEVELS
		{
			MainLevelData tempData= data.GetMainLevelData(i);
			if(tempData.LeveUnlockStatus)
			{
				SaveUnlockBaseDefenceMainLevelData(array,tempData,currentIndex);
				currentIndex++;
			}
		}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveUnlockBaseDefenceMainLevelData(SimpleJSON.JSONArray array,MainLevelData mainLevel,int index)
	{
		array[index]["level_no"].AsInt= mainLevel.GetLevelNo();
		// This sub-level array belongs to the entry just written and is itself emptied before it
		// is filled.
		SimpleJSON.JSONArray arrayUnlockSubLevel= array[index]["unlocked_sub_level"].AsArray;
		SaveUnlockBaseDefenceSubLevelData(arrayUnlockSubLevel,mainLevel);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveUnlockBaseDefenceSubLevelData(SimpleJSON.JSONArray array,MainLevelData mainLevel)
	{
		RemoveElementsOfArray(array);
		int currentIndex=0;
		// Uses the same compaction as for main levels: locked sub-levels are skipped and the rest
		// fill consecutive indices.
		for (int i=0; i<mainLevel.GetNoOfSubLevels(); i++)// LOOP THROUGH SUB LEVELS
		{
			SubLevelData unlockSubData= mainLevel.GetData()[i];
			if(unlockSubData.LeveUnlockStatus)
			{
				BaseDefenceSubLevel(array, unlockSubData, currentIndex);
				currentIndex++;
			}
		}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void BaseDefenceSubLevel(SimpleJSON.JSONArray array,SubLevelData subLevel, int index)
	{
		array[index]["level_no"].AsInt= subLevel.GetLevelNo();
		// no_of_batches takes the sub-level's earned-medal count, while the batches array gets one
		// flag per entry of StarsAcived.
		array[index]["no_of_batches"].AsInt=subLevel.NoOfMedalsEarned;
		SimpleJSON.JSONArray achievedBatch= array[index]["batches"].AsArray;
		AchivedBatches(achievedBatch,subLevel);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void AchivedBatches(SimpleJSON.JSONArray array,SubLevelData sublevel)
	{
		bool[] batches= sublevel.StarsAcived;
		// Flags are written in index order; the enclosing sub-level array was just emptied, so
		// this array starts without template entries.
		for(int i=0; i<batches.Length; i++ ) array[i].AsBool= batches[i];
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveChallangeLevelData(SimpleJSON.JSONArray array,Data data)
	{
		// Challenge levels are bounded by Data.CHALLENGE_MAIN_LEVEL_NO and use the same
		// empty-then-compact scheme as the base-defence writer.
		RemoveElementsOfArray(array);
		int currentIndex=0;
		for(int i=0; i<Data.CHALLENGE_MAIN_LEVEL_NO; i++)// LOOP THROUGH CHALLANGE MAIN LEVELS
		{
			ChallengeMainLevelData tempData= data.GetChallengeMainLevelData(i);
			if(tempData.LeveUnlockStatus)
			{
				SaveUnlockChallengeMainLevelData(array,tempData,currentIndex);
				currentIndex++;
			}
		}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveUnlockChallengeMainLevelData(SimpleJSON.JSONArray array,ChallengeMainLevelData challengeMainLevel,int index)
	{
		array[index]["level_no"].AsInt= challengeMainLevel.GetLevelNo();
		SimpleJSON.JSONArray arrayUnlockSubLevel= array[index]["unlocked_sub_level"].AsArray;
		SaveUnlockChallengeSubLevelData(arrayUnlockSubLevel,challengeMainLevel);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveUnlockChallengeSubLevelData(SimpleJSON.JSONArray array,ChallengeMainLevelData ChallangeMainLevel)
	{
		RemoveElementsOfArray(array);
		int currentIndex=0;
		for (int i=0; i<ChallangeMainLevel.GetNoOfSubLevels(); i++)// LOOP THROUGH SUB LEVELS
		{
			ChallengeSubLevelData unlockSubData= ChallangeMainLevel.GetChallengeSubLevelData()[i];
			if(unlockSubData.LeveUnlockStatus)
			{
				ChallangeSubLevel(array, unlockSubData, currentIndex);
				currentIndex++;
			}
		}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void ChallangeSubLevel(SimpleJSON.JSONArray array, ChallengeSubLevelData challangeSubLevel, int index)
	{
		// Challenge sub-levels record only their level number and score, with no medal or star
		// flags.
		array[index]["level_no"].AsInt=challangeSubLevel.GetLevelNo();
		array[index]["score"].AsInt=challangeSubLevel.Score;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveStoreData(SimpleJSON.JSONNode node,Data data)
	{
		//WEAPON DATA
		SaveWeaponsData(node["weapon"],data);
		// OTHER DATA
		SaveStoreOtherItems(node["other"],data);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveWeaponsData(SimpleJSON.JSONNode node,Data data)
	{
		//NO OF REMAINING ITEMS FOR WEAPONS
		node["grenade"].AsInt=data.Grenades;
		node["bazooka"].AsInt=data.Bazookas;
		node["air_strike"].AsInt= data.AirStricks;

		// SAVE GUN DATA SEPARATLEY
		SaveGunsData(node["guns"].AsArray,data);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveGunsData(SimpleJSON.JSONArray array,Data data)
	{
		// One entry is written for every key in the equipped-gun dictionary. A gun is marked
		// active only when its key also appears in the panel-gun dictionary; keys found only in
		// the panel dictionary are not written. Array order follows the dictionary's enumeration
		// order.
		Dictionary<string,GunStore> guns= data.PlayerPanelsGuns;
		Dictionary<string,GunStore> equipedGuns= data.PlayerEquipedGuns;
		RemoveElementsOfArray(array);
		int index=0;
		foreach (string key in equipedGuns.Keys)
		{
			if(guns.ContainsKey(key))
			{
				StoreItemData(array,key,true,index);
			}
			else 
			{
				StoreItemData(array,key,false,index);
			}
			index++;
		}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void RemoveElementsOfArray(SimpleJSON.JSONArray array)
	{
		// The count is taken once, and removal runs from the last index down, so each index read
		// is still in range after the previous removal shrinks the array.
		int arrayCount=array.Count;
		for(int i=arrayCount-1; i>=0; i--)
		{
			SimpleJSON.JSONNode element= array[i];
			array.Remove(element);
		}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void StoreItemData(SimpleJSON.JSONArray array,string key,bool isActive,int index)
	{
		// Each store entry is a pair of the item key and an active flag, written at the given
		// index.
		array[index]["key"]= key;
		array[index]["active"].AsBool=isActive;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveStoreOtherItems(SimpleJSON.JSONNode node,Data data)
	{
		// Medical kits, coins and dollars are written as plain counts beside the helmet and
		// uniform arrays.
		node["medical"].AsInt= data.MedicalKit;
		node["coins"].AsInt=data.Coins;
		node["dollars"].AsInt=data.Dollar;

		SaveHelmetData(node["helmets"].AsArray,data);
		SaveUniformData(node["uniforms"].AsArray,data);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveHelmetData(SimpleJSON.JSONArray array,Data data)
	{
		// Every equipped helmet is listed, and only the one whose key matches the current helmet
		// is marked active; if no key matches, all are inactive.
		Dictionary<string,ArmourScript> helmets= data.PlayerEquipedHelmets;
		ArmourScript currentHelmet= data.PlayerCurrentHelmet;
		RemoveElementsOfArray(array);
		int index=0;
		foreach(string key in helmets.Keys)
		{
			// The current helmet is dereferenced only inside the loop, so a null current helmet is
			// reached, and throws, only when at least one helmet is equipped.
			if(currentHelmet.GetItemKey()== key)
			{
				StoreItemData(array,key,true,index);
			}
			else
			{
				StoreItemData(array,key,false,index);
			}
			index++;
		}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveUniformData(SimpleJSON.JSONArray array,Data data)
	{
		// Uniforms follow the same rule as helmets: one entry per equipped uniform, active only
		// for the current uniform's key.
		Dictionary<string,UniformScript> Uniforms= data.PlayerEquipedUniforms;
		UniformScript currentUniform= data.PlayerCurrentUnifotm;
		RemoveElementsOfArray(array);
		int index=0;
		foreach(string key in Uniforms.Keys)
		{
			if(currentUniform.GetItemKey() == key)
			{
				StoreItemData(array,key,true,index);
			}
			else 
			{
				StoreItemData(array,key,false,index);
			}
			index++;
		}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveLeaderboardData(SimpleJSON.JSONNode node)
	{
		CurrentData currentData= CurrentData.GetInstance();
		LeaderboardData leaderboardData= currentData.GetCurrentLeaderboardData();
		// These values are copied from the current data object into the shared leaderboard object
		// before anything is written, overwriting what it held. So this call changes the in-memory
		// leaderboard as well as the JSON.
		leaderboardData.EarnCoins= currentData.CurrentDataObj.Coins;
		leaderboardData.EarnDollors=currentData.CurrentDataObj.Dollar;
		leaderboardData.CompletedSubLevels= currentData.CurrentDataObj.GetTotalSubLevelCompleted();
		leaderboardData.Score= currentData.CurrentDataObj.GetTotalScore();
		leaderboardData.NoOfCompletedMainLevels=currentData.CurrentDataObj.GetTotalMainevelCompleted();
		leaderboardData.SelectCountryIndia=currentData.SelectedCountryIndia;
		// All four writers target the root node, so their keys sit beside the identity fields.
		SaveAchivements(node,leaderboardData);
		SaveLeaderboardLevelData(node,leaderboardData);
		SaveEnemyKilled(node,leaderboardData);
		SaveEnemyKilledByAntiTank(node,leaderboardData);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveLeaderboardLevelData(SimpleJSON.JSONNode node,LeaderboardData data)
	{
		node["no_of_completed_sub_levels"].AsInt= data.CompletedSubLevels;
		node["no_of_completed_main_levels"].AsInt= data.NoOfCompletedMainLevels;
		// The waves value comes from WavesCompleted on the leaderboard object.
		node["waves"].AsInt= data.WavesCompleted;
		node["score"].AsInt=data.Score;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveMainLevelData(SimpleJSON.JSONArray array,LeaderboardData data)
	{
		// Rebuilds the array with one flag per main level, in index order.
		RemoveElementsOfArray(array);
		for(int i=0; i<data.CompletedMainLevels.Length;i++)
		{
			array[i].AsBool=data.CompletedMainLevels[i];
		}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveAchivements(SimpleJSON.JSONNode node,LeaderboardData data)
	{
		node["is_selected_country_india"].AsBool=data.SelectCountryIndia;
		node["use_medicalkit"].AsInt=data.UsedMiedicalKit;
		node["use_shield"].AsInt=data.UsedShields;
		node["earn_medal"].AsInt=data.EarnMedals;
		node["earn_dollar"].AsInt=data.EarnDollors;
		node["earn_coin"].AsInt=data.EarnCoins;
		node["headshot"].AsInt=data.HeadShots;

	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SavePost(SimpleJSON.JSONNode node,LeaderboardData data)
	{
		// The Post value is stored as its integer value under the "rank" key.
		node["rank"].AsInt= (int)data.Post;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveEnemyKilled(SimpleJSON.JSONNode node,LeaderboardData data)
	{
		// Kill totals and per-enemy-type counts are written as integers; headshots are written by
		// SaveAchivements instead.
		node["no_of_enemies_tank_destroyed"].AsInt= data.DestroyedTanks;
		node["no_of_enemies_killed"].AsInt= data.KilledEnemies;
		node["no_of_enemies_killed_by_sniper"].AsInt= data.EnemiesKilledBuySnipper;
		node["no_of_enemies_killed_by_base_gun"].AsInt= data.EnemiesKilledBuyBaseGun;
		node["no_of_naik_killed"].AsInt= data.KilledNaik;
		node["no_of_havildar_killed"].AsInt= data.KilledHavialdar;
		node["no_of_commando_killed"].AsInt= data.KilledCommando;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void SaveEnemyKilledByAntiTank(SimpleJSON.JSONNode node,LeaderboardData data)
	{
		node["grenade_kill"].AsInt=data.GrenadeKill;
		node["bazooka_kill"].AsInt=data.BazookaKill;
		node["airstrike_kill"].AsInt=data.AirStrikeKill;
		node["stone_kill"].AsInt=data.StoneKill;
	}
}
