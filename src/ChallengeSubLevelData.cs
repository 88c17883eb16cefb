/*
 * Stores one sub-level's number, its score, its completion and unlock flags, and the leaderboard
 * number assigned to it. ChallengeMainLevelData creates these with consecutive leaderboard
 * numbers, sums their Score values, counts their completed flags and reads the last one's score to
 * decide whether the next main level unlocks.
 */
using UnityEngine;
[System.Serializable]
public class ChallengeSubLevelData
{
	private int levelNo;
	private int score;
	/// <summary>
	/// Both flags start false and change only through the public properties below.
	/// </summary>
	private bool isLevelCompleted=false;
	private bool isLeveUnlocked=false;
	private int leaderboardNo;

	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public ChallengeSubLevelData(int levelNo,int leaderboardNo)
	{
		this.levelNo=levelNo;
		// Both values are fixed here, since neither levelNo nor leaderboardNo has a setter.
		this.leaderboardNo= leaderboardNo;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public int Score
	{
		set{score= value;}
		get{return score;}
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
	public bool LeveUnlockStatus
	{
		set{isLeveUnlocked= value;}
		get{return isLeveUnlocked;}
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public int GetLevelNo()
	{
		return levelNo;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public int GetLeaderboardNo()
	{
		return leaderboardNo;
	}
}
