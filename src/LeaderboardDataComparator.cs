/*
 * Merges one session's statistics, held in a TempLeaderboardData, into the stored LeaderboardData
 * that CurrentData returns, changing that object in place. CompareLeaderboardData fans out to
 * helpers for levels, kills and other statistics. Each numeric field keeps the larger of its two
 * values, so a stored best is never lowered. The completed-main-level flags are combined with a
 * logical OR. The order of the helper calls does not matter, because each field is touched by
 * exactly one helper.
 */
using UnityEngine;

public class LeaderboardDataComparator
{
	public LeaderboardDataComparator()
	{

	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	public void CompareLeaderboardData(TempLeaderboardData tempData)
	{
		// The leaderboard object is fetched fresh on every call and all helpers write straight
		// into it; nothing is returned, so callers read the merged result back through
		// CurrentData.
		LeaderboardData mainLeaderboardData= CurrentData.GetInstance().GetCurrentLeaderboardData();
		CompareLevelData(tempData , mainLeaderboardData);
		CompairEnemyKillData(tempData,mainLeaderboardData);
		CompairOtherData(tempData,mainLeaderboardData);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void CompareLevelData(TempLeaderboardData tempData, LeaderboardData data)
	{
		CompareMainLevelData(tempData, data);
		CompareSubLevelData(tempData, data);
		CompareWaves(tempData, data);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void CompareMainLevelData(TempLeaderboardData tempData, LeaderboardData data)
	{
		// A true flag from the session sets the stored flag, but a false never clears one, so
		// completion is sticky. Example: stored [T,F,F] and session [F,T,F] give [T,T,F]. The loop
		// runs over the session array's length, so that array must not be longer than the stored
		// one or indexing throws.
		bool[] tempCompletedLevels= tempData.CompletedMainLevels;
		bool[] completedLevels= data.CompletedMainLevels;
		for(int i=0 ; i<tempCompletedLevels.Length; i++)
		{
			if(tempCompletedLevels[i]) completedLevels[i]=true;
		}
		data.CompletedMainLevels= completedLevels;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void CompareSubLevelData(TempLeaderboardData tempData, LeaderboardData data)
	{
		// Only a strictly greater value replaces the stored one, so this is a running maximum, not
		// a sum. Example: stored 12 with session 9 keeps 12; session 15 stores 15.
		if(tempData.CompletedSubLevels >data.CompletedSubLevels)
			data.CompletedSubLevels= tempData.CompletedSubLevels;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void CompareWaves(TempLeaderboardData tempData, LeaderboardData data)
	{
		if(tempData.CompletedWaves>data.CompletedWaves)
			data.CompletedWaves= tempData.CompletedWaves;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void CompairEnemyKillData(TempLeaderboardData tempData, LeaderboardData data)
	{
		// Each kill field is compared on its own, so after several sessions the stored fields can
		// come from different sessions.
		CompairTotalEnemiesKill(tempData, data);
		CompairAntiTankKillData(tempData, data);
		CompairGunKillData(tempData, data);
		CompairStoneKillData(tempData, data);
		CompairTypeOfEnemiesKillData(tempData, data);
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void CompairTotalEnemiesKill(TempLeaderboardData tempData, LeaderboardData data)
	{
		// Headshots, kills and tanks are compared separately; a session with more kills but fewer
		// headshots updates only the kill count.
		if(tempData.HeadShots >data.HeadShots)
			data.HeadShots= tempData.HeadShots;
		if(tempData.KilledEnemies >data.KilledEnemies)
			data.KilledEnemies= tempData.KilledEnemies;
		if(tempData.DestroyedTanks >data.DestroyedTanks)
			data.DestroyedTanks= tempData.DestroyedTanks;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void CompairAntiTankKillData(TempLeaderboardData tempData, LeaderboardData data)
	{
		if(tempData.GrenadeKill >data.GrenadeKill)
			data.GrenadeKill= tempData.GrenadeKill;
		if(tempData.BazookaKill >data.BazookaKill)
			data.BazookaKill= tempData.BazookaKill;
		if(tempData.AirStrikeKill >data.AirStrikeKill)
			data.AirStrikeKill= tempData.AirStrikeKill;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void CompairGunKillData(TempLeaderboardData tempData, LeaderboardData data)
	{
		if(tempData.EnemiesKilledBuySnipper >data.EnemiesKilledBuySnipper)
			data.EnemiesKilledBuySnipper= tempData.EnemiesKilledBuySnipper;
		if(tempData.EnemiesKilledBuyBaseGun >data.EnemiesKilledBuyBaseGun)
			data.EnemiesKilledBuyBaseGun= tempData.EnemiesKilledBuyBaseGun;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void CompairStoneKillData(TempLeaderboardData tempData, LeaderboardData data)
	{

	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void CompairTypeOfEnemiesKillData(TempLeaderboardData tempData, LeaderboardData data)
	{
		if(tempData.KilledNaik >data.KilledNaik)
			data.KilledNaik= tempData.KilledNaik;
		if(tempData.KilledHavialdar >data.KilledHavialdar)
			data.KilledHavialdar= tempData.KilledHavialdar;
		if(tempData.KilledCommando >data.KilledCommando)
			data.KilledCommando= tempData.KilledCommando;
	}
	//------------------------------------------------------------------------------
	//------------------------------------------------------------------------------
	private void CompairOtherData(TempLeaderboardData tempData, LeaderboardData data)
	{
		// Consumable use and earnings follow the same maximum rule, so stored coins or dollars
		// hold the highest single-session value seen, not a running total.
		if(tempData.UsedMiedicalKit >data.UsedMiedicalKit)
			data.UsedMiedicalKit= tempData.UsedMiedicalKit;
		if(tempData.UsedShields >data.UsedShields)
			data.UsedShields= tempData.UsedShields;
		if(tempData.EarnMedals >data.EarnMedals)
			data.EarnMedals= tempData.EarnMedals;
		if(tempData.EarnDollors >data.EarnDollors)
			data.EarnDollors= tempData.EarnDollors;
		if(tempData.EarnCoins >data.EarnCoins)
			data.EarnCoins= tempData.EarnCoins;

	}
}
