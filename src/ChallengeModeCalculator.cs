/*
 * Records a finished challenge sub-level in the current Data: it marks the sub-level unlocked and
 * completed, keeps the better score, unlocks the next sub-level and saves the whole CurrentData.
 */
#region Header
using UnityEngine;
#endregion
#region Class
public class ChallengeModeCalculator
{
	private Data data;
	private PPSerialization serialization;
	
	public ChallengeModeCalculator()
	{
		data = CurrentData.GetInstance().CurrentDataObj;
		serialization = PPSerialization.GetInstance();
	}

	private ChallengeSubLevelData CalculateSubLevelData(ChallengeLevelScript challengeLevel)
	{
		int existingScore = data.GetChallengeSubLevelData(challengeLevel.getMainLevelNo(), challengeLevel.getSubLevelNo()).Score;	
		ChallengeSubLevelData newScore = new ChallengeSubLevelData(challengeLevel.getSubLevelNo(), data.GetChallengeSubLevelData(challengeLevel.getMainLevelNo(), challengeLevel.getSubLevelNo()).GetLeaderboardNo());
		// Status
		newScore.LeveUnlockStatus = true;
		newScore.LeveCompletedStatus = true;
		 
		// Keeps the higher of the stored and new scores: stored 500 against a new 300 keeps 500,
		// added to the fresh record's initial Score.
		if(existingScore >= challengeLevel.Score)
			newScore.Score = newScore.Score + existingScore;
		else
			newScore.Score = newScore.Score + challengeLevel.Score;
	
		return newScore;
	}
	
	public void OnGameCompletionCalculateData(ChallengeLevelScript challengeLevel, int mainLevelNo, int subLevelNo)
	{
		ChallengeMainLevelData mainLevelData = data.GetChallengeMainLevelData(mainLevelNo);
		ChallengeSubLevelData completedSubLevel = CalculateSubLevelData(challengeLevel);
		mainLevelData.SetChallengeLevelData(completedSubLevel, subLevelNo);
		mainLevelData.SetChallengeMainLevelData();
		
		// subLevelNo is zero-based: with three sub-levels, finishing 1 unlocks 2, while finishing
		// 2 unlocks nothing.
		if(subLevelNo < mainLevelData.GetNoOfSubLevels()-1)
		{
			ChallengeSubLevelData subLevelData = mainLevelData.GetChallengeSubLevelData()[subLevelNo+1];
			subLevelData.LeveUnlockStatus = true;
			mainLevelData.SetChallengeLevelData(subLevelData, subLevelNo+1);
		}
		
		// Saving after both updates persists the unlock together with the score.
		serialization.Save("current_data_tag", CurrentData.GetInstance());
	}
}
#endregion
