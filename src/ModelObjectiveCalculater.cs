/*
 * Extends the base objective calculation with per-level counters. Head shots arrive through the
 * static PlayerBullet.OnHeadShot event, while grenade, bazooka, air strike and medical kit uses
 * arrive by direct calls that also reduce stock in the shared Data and save it at once. At level
 * end CalculateObjectiveData turns these counters into stars and medals for up to three
 * objectives, then writes the sub-level back into its main level.
 */
#region Header
using UnityEngine;
#endregion

public class ModelObjectiveCalculater : ObejctiveCalculater 
{
	#region Propeties
	public PlayerControlerScript playerControler;
	
	private PPSerialization serialization;
	private LeaderboardData leaderboardData;
	private int noOfHeadShots;
	private int grenadeUsed;
	private int bazookaUsed;
	private int airstrikeUsed;
	private int medicalUsed;
	private CurrentData currentData;
	/// <summary>
	/// Starts true and is never changed in this class; IsOnlyRifleUsed just returns it.
	/// </summary>
	public bool isOnlyRifleUsed = true;
	#endregion

	#region constructor
	public ModelObjectiveCalculater(PlayerControlerScript playerControler):base()
	{
		this.playerControler = playerControler;
		serialization = PPSerialization.GetInstance();
		currentData = CurrentData.GetInstance();
		leaderboardData = currentData.GetCurrentLeaderboardData();
	}
	#endregion
	
	#region Base Class Methods

	/// <summary>
	/// Each call adds another handler, so OnEnable and OnDisable need to be called in pairs or head
	/// shots are counted more than once.
	/// </summary>
	public void OnEnable()
	{
		PlayerBullet.OnHeadShot += CalculateForHeadShot;
	}

	public void OnDisable()
	{
		PlayerBullet.OnHeadShot -= CalculateForHeadShot;
	}
	
	protected override SubLevelData CalculateObjectiveData(LevelBaseScript level, int mainLevelNo)
	{	
		SubLevelData subLevelData = base.CalculateObjectiveData(level, mainLevelNo);
		
		bool[] stars = subLevelData.StarsAcived;
		int noOfMedalsEarned = subLevelData.NoOfMedalsEarned;
		
		LevelObjectivs objectivs = level.getObjectives();
		Objective[] objectives = objectivs.GetObjectives();
		
		int j = 0;
		// i walks the three star slots while j walks the objectives array. When the level has a
		// target, slot 1 is skipped without advancing j, so objectives[0] fills slot 0 and
		// objectives[1] fills slot 2. Types not listed leave the star and medal count as the base
		// set them.
		for(int i=0; i<3; i++)
		{
			if(i==1 && level.getTarget() != null)
				continue;
			
			TypeOfObjective type = objectives[j].GetObjectiveType();
			
			switch(type)
			{
			case TypeOfObjective.HEAD_SHOTS:
				if(isTargetHeadShotAchived(objectives[j].GetTargetValue()))
				{
					stars[i] = true;
					noOfMedalsEarned++;
					CalculateObjectiveReward(objectives[j]);
					
				}
				break;
			case TypeOfObjective.GRENADE:
				if(IsGrenadeObjectiveCompleted(objectives[j].GetTargetValue()))
				{
					stars[i] = true;
					noOfMedalsEarned++;
					CalculateObjectiveReward(objectives[j]);
				}
				break;
			case TypeOfObjective.BAZOOKA:
				if(IsBazookaObjectiveCompleted(objectives[j].GetTargetValue()))
				{
					stars[i] = true;
					noOfMedalsEarned++;
					CalculateObjectiveReward(objectives[j]);
				}
				break;
			case TypeOfObjective.USE_RIFEL_ONLY:
				if(IsOnlyRifleUsed())
				{
					stars[i] = true;
					noOfMedalsEarned++;
					CalculateObjectiveReward(objectives[j]);
				}
				break;
			case TypeOfObjective.TIME: 
				if(IsGameCompletedInAchivementTime(objectives[j].GetTargetValue()))
				{
					stars[i] = true;
					noOfMedalsEarned++;
					CalculateObjectiveReward(objectives[j]);
				}
				break;
			}
			j++;
		}
		subLevelData.StarsAcived = stars;
		subLevelData.LeveCompletedStatus = true;
		subLevelData.NoOfMedalsEarned = noOfMedalsEarned;
		
		// data is the inherited Data; the updated sub-level is stored under its own level number
		// within the main level.
		MainLevelData mainData = data.GetMainLevelData(mainLevelNo);
		mainData.SetData(subLevelData,subLevelData.GetLevelNo());
		mainData.SetMainLevelData();
		
		return subLevelData;
	}
	
	public override bool isTargetHealthIsAvilable(int health)
	{
		// True when current health is at least the required value, for example 40 against 40.
		return (playerControler.playerScript.int_Health >= health)? true:false;
	}
	#endregion
	
	#region Custom Methods

	public bool isTargetHeadShotAchived(int targetHeadShot)
	{
		return (noOfHeadShots >= targetHeadShot)? true : false;
	}

	private void CalculateForHeadShot()
	{
		noOfHeadShots++;
		data.HeadShot++;
	}
	
	/// <summary>
	/// Met when fewer were used than the target: with a target of 2, one grenade used passes and
	/// two fail; the bazooka check works the same way.
	/// </summary>
	private bool IsGrenadeObjectiveCompleted(int targetGrenade)
	{
		return(grenadeUsed < targetGrenade)?true:false;
	}
	
	private bool IsBazookaObjectiveCompleted(int targetBazooka)
	{
		return(bazookaUsed < targetBazooka)?true:false;
	}
	
	public void GrenadeUsed()
	{
		grenadeUsed++;
		// Also spends one from the persistent stock and saves at once, so the count survives
		// leaving the level.
		data.Grenades--;
		SaveData();
	}
	
	public void BazookaUsed()
	{
		bazookaUsed++;
		data.Bazookas--;
		SaveData();
	}
	
	public void AirStrickUsed()
	{
		airstrikeUsed++;
		data.AirStricks--;
		SaveData();
	}
	
	public void MedicalUsed()
	{
		medicalUsed++;
		data.MedicalKit--;
		// Medical use is also counted in the current leaderboard data before saving.
		leaderboardData.UsedMiedicalKit++;
		SaveData();
	}
	
	public bool IsOnlyRifleUsed()
	{
		return isOnlyRifleUsed;
	}
	
	private void SaveData()
	{
		// Writes the whole CurrentData under the same tag the challenge calculator uses.
		serialization.Save("current_data_tag", currentData);
	}
	#endregion
}
