/*
 * Subclass of LeaderboardData with its own shared instance, created on first use by GetInstance1
 * and kept apart from the one that LeaderboardData.GetInstance returns.
 */
using UnityEngine;

public class TempLeaderboardData : LeaderboardData
{
	private static TempLeaderboardData obj;
	public TempLeaderboardData()
	{
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public static TempLeaderboardData GetInstance1()
	{
		if(obj == null)
		{
			obj= new TempLeaderboardData();
		}
		return obj;
	}
}
