/*
 * Holds progress for one main challenge level: an unlock flag, a completion flag and an array of
 * sub-level records that the constructor builds in order. Level 0 starts unlocked. Any later level
 * is unlocked only when SetChallengeMainLevelData finds a positive score on the last sub-level of
 * the previous level, which it fetches through CurrentData. Counts of completed sub-levels and the
 * total score are computed on demand by looping over the array, so they always reflect the
 * sub-level objects currently stored. The serializable mark lets a BinaryFormatter, such as the
 * one in PPSerialization, write its private fields.
 */
using UnityEngine;

[System.Serializable]
public class ChallengeMainLevelData
{
	private bool isLeveUnlocked=false;
	private bool isLevelCompleted=false;
	private int levelNo;
	private int noOfSubLevels;
	/// <summary>
	/// The constructor fixes the length at noOfSubLevels; SetChallengeLevelData replaces elements
	/// but never resizes the array.
	/// </summary>
	private ChallengeSubLevelData[] subLevelArray;

	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public ChallengeMainLevelData(int levelNo,int noOfSubLevels)
	{
		this.levelNo=levelNo;
		if(levelNo ==0)
		{
			isLeveUnlocked=true;
		}
		this.noOfSubLevels= noOfSubLevels;
		subLevelArray= new ChallengeSubLevelData[noOfSubLevels];
		// The level number doubles as the first leaderboard number, so with levelNo 2 and three
		// sub-levels the sub-levels get leaderboard numbers 2, 3 and 4.
		LoadSubLevelData(levelNo);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void LoadSubLevelData(int leaderboardStartCount)
	{
		for(int i=0; i<subLevelArray.Length;i++)
		{
			subLevelArray[i]= new ChallengeSubLevelData(i,leaderboardStartCount);
			// Each sub-level gets the next consecutive leaderboard number, and its array index i
			// becomes its sub-level number.
			leaderboardStartCount++;
		}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public void SetChallengeLevelData(ChallengeSubLevelData subLevelData, int subLevelNo)
	{
		// subLevelNo must lie between 0 and noOfSubLevels-1, and the given object replaces the one
		// built in the constructor.
		subLevelArray[subLevelNo]= subLevelData;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public void SetChallengeMainLevelData()
	{
		if(levelNo>0)
		{
			// The previous level must already be present in CurrentData and have at least one
			// sub-level, because its last element is indexed directly.
			ChallengeMainLevelData tempData= CurrentData.GetInstance().CurrentDataObj.GetChallengeMainLevelData(levelNo-1);
			if(tempData.subLevelArray[tempData.subLevelArray.Length-1].Score>0)
			{
				// This only ever sets the flag, and a zero score leaves it as it was, so a level
				// that is already unlocked is never locked again here.
				this.isLeveUnlocked=true;
			}
		}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public int NoOfLevelsCompleted()
	{
		int noOfLevels=0;
		for(int i=0; i<subLevelArray.Length;i++)
		{
			// Counts sub-levels whose own completed flag is set; this object's isLevelCompleted is
			// not consulted.
			if(subLevelArray[i].LeveCompletedStatus)
				noOfLevels++;
		}
		return noOfLevels;
	}
		//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public bool LeveUnlockStatus
	{
		set{isLeveUnlocked= value;}
		get{return isLeveUnlocked;}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public bool LeveCompletedStatus
	{
		set{isLevelCompleted= value;}
		get{return isLevelCompleted;}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public int GetLevelNo()
	{
		return levelNo;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public int GetNoOfSubLevels()
	{
		return noOfSubLevels;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public ChallengeSubLevelData GetChallengeSubLevelData(int subLevelNo)
	{
		return subLevelArray[subLevelNo];
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public ChallengeSubLevelData[] GetChallengeSubLevelData()
	{
		// Returns the array itself, so changes made through it alter this object's stored
		// sub-levels.
		return subLevelArray;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public int GetScore()
	{
		int score=0;
		for(int i=0; i<subLevelArray.Length;i++)
		{
			// An empty array yields a total of 0.
			score+= subLevelArray[i].Score;
		}
		return score;
	}
}
