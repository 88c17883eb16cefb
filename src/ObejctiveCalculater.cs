/*
 * Turns the outcome of a finished level into medals and rewards and persists them. Start must run
 * first: it fetches the shared current data, serializer and leaderboard record and stamps the
 * start time and date, and every later method reads those fields. OnGameCompletionCalculateData
 * drives the rest. CalculateObjectiveData scores the level through the abstract health check and
 * the reward helpers, and the result is written into its main level. Totals are then copied to the
 * leaderboard record, everything is saved, achievements and leaderboard posts go out, and the
 * resulting JSON is sent to the server.
 */
using System;
using UnityEngine;

/// <summary>
/// This is abstract class for calculating Mission and objective reward after
/// level completion. Subclasses decide whether the health objective was achieved.
/// </summary>
public abstract class ObejctiveCalculater
{

    /// <summary>
    /// Game start time.
    /// </summary>
    private double gameStartTime;

    /// <summary>
    /// The game start date.游戏开始.
    /// </summary>
    private DateTime gameStartDate;

    /// <summary>
    /// The data saving object.数据保存对象.
    /// </summary>
    protected Data data;

    /// <summary>
    /// The serialization.序列.
    /// </summary>
    private PPSerialization serialization;

    /// <summary>
    /// Leaderboard data.计分板数据.
    /// </summary>
    protected LeaderboardData leaderboard;

    /// <summary>
    /// Initializes a new instance of the <see cref="ObejctiveCalculater"/> class.
    /// </summary>
    protected ObejctiveCalculater ()
    {
		
    }

    /// <summary>
    /// This function intialized Data saving  object and gamestart time.
    /// 这个函数的数据保存对象和游戏开始时间初始化。
    /// </summary>
    public void Start ()
    {
        data = CurrentData.GetInstance ().CurrentDataObj;
        serialization = PPSerialization.GetInstance ();
        leaderboard = CurrentData.GetInstance ().GetCurrentLeaderboardData ();
        // Stored as minutes since midnight, so it is only comparable with a reading taken on the
        // same date; gameStartDate records that date.
        gameStartTime = DateTime.Now.TimeOfDay.TotalMinutes;
        gameStartDate = DateTime.Now.Date;
    }

    /// <summary>
    /// This function used for calculating mission and objective reward after
    /// sucessfully completing mission.This function calls other function for 
    /// which calculates objective reward and target reward.
    /// 这个功能是用于成功完成任务后计算的任务和目标奖。这个函数调用其他函数的任务奖赏目标和目标计算。
    /// </summary>
    /// <param name='level'>
    /// 关卡
    /// Level.关卡.
    /// </param>
    /// <param name='maiLevelNo'>
    /// 主要的水平范围
    /// Mai level no.水平没有主要.
    /// </param>
    protected virtual SubLevelData CalculateObjectiveData (LevelBaseScript level, int maiLevelNo)
    {
        // There are three medal slots. Slot 0 is for the victory objective, slot 1 for the level
        // target when there is one, and the remaining slots for health objectives. A level with a
        // target therefore banks one medal and its reward before any objective is checked.
        SubLevelData subLevelData = new SubLevelData (level.getLevelNo ());
        bool[] medals = new bool[3];
        int medalsCount = 0;
        if (level.getTarget () != null) {
            medals [1] = true;
            medalsCount++;
            CalculateTargetReward (level.getTarget ());
        }
	
        LevelObjectivs levelObjectives = level.getObjectives ();
        Objective[] objective = levelObjectives.GetObjectives ();
        int index = 0;
	
        // i walks the three medal slots while index walks the objectives separately, because slot
        // 1 is skipped when a target owns it. With a target, i = 0 and 2 read objectives 0 and 1;
        // without one, i = 0, 1 and 2 read objectives 0, 1 and 2.
        for (int i = 0; i < 3; i++) {
		
            if (i == 1 && level.getTarget () != null) {
                continue;
            }
		
            switch (objective [index].GetObjectiveType ()) {
            case TypeOfObjective.VICTORY:
			
                // A victory objective sets slot 0 and pays its reward unconditionally.
                medals [0] = true;
                medalsCount++;
			
                CalculateObjectiveReward (objective [index]);
			
                break;
			
            case TypeOfObjective.HEALTH:
			
                // A health objective counts only when the subclass accepts its target value.
                // Otherwise neither the medal nor the reward is given, but index still advances to
                // the next objective.
                if (isTargetHealthIsAvilable (objective [index].GetTargetValue ()) == false) {
				
                    break;
                }
			
                medals [i] = true;
                medalsCount++;
			
                CalculateObjectiveReward (objective [index]);
			
                break;
			
            }
		
            index++;
        }
	
        // The sub level is returned unlocked and completed regardless of how many medals were
        // earned.
        subLevelData.StarsAcived = medals;
        subLevelData.NoOfMedalsEarned = medalsCount;
	
        subLevelData.LeveUnlockStatus = true;
        subLevelData.LeveCompletedStatus = true;
        return subLevelData;
    }

    /// <summary>
    /// Determines whether this instance is target health is avilable the specified health.
    /// 这个实例是目标健康是里卡多的指定的健康。
    /// </summary>
    /// <returns>
    /// <c>true</c> if this instance is target health is avilable the specified health; otherwise, <c>false</c>.
    /// 如果这个实例是指定的健康目标健康里卡多；否则，<c> false</c>。
    /// </returns>
    /// <param name='health'>
    /// 成效卫生
    /// Health.卫生.
    /// </param>
    public abstract bool isTargetHealthIsAvilable (int health);

    /// <summary>
    /// This function is to be called after level completion. It stores the level
    /// result, unlocks the next sub level, saves the current data, posts achievements
    /// and leaderboard data and uploads the data to the server.
    /// </summary>
    /// <param name='level'>关卡</param>
    /// <param name='mainLevelNo'>Main level no.</param>
    /// <param name='subLevelNo'>Sub level no.</param>
    public void OnGameCompletionCalculateData (LevelBaseScript level, int mainLevelNo, int subLevelNo)
    {
        // Precondition: Start has run, otherwise data is null here.
        MainLevelData mainLevel = data.GetMainLevelData (mainLevelNo);
        SubLevelData subLevel = CalculateObjectiveData (level, mainLevelNo);
	
        //保存基地防守子等级数据
        mainLevel.SetData (subLevel, subLevelNo);
        mainLevel.SetMainLevelData ();
	
        // Unlock the following sub level unless this was the last one. With five sub levels,
        // completing number 4 fails 4 < 4 and unlocks nothing.
        if (subLevelNo < mainLevel.GetNoOfSubLevels () - 1) {
		
            SubLevelData nextSubLevelData = mainLevel.GetData () [subLevelNo + 1];
            nextSubLevelData.LeveUnlockStatus = true;
		
            mainLevel.SetData (nextSubLevelData, subLevelNo + 1);
        }
	
        // The totals are recomputed over all main levels after this level's data has been written,
        // so they include the result just stored.
        leaderboard.CompletedMainLevels = GetMainLevelsCompleted ();
        leaderboard.CompletedSubLevels = GetNoOfSubLevelsCompleted ();
        leaderboard.EarnMedals = GetNoOfMedalsEarned ();
        leaderboard.EarnCoins = data.Coins;
        leaderboard.EarnDollors = data.Dollar;
	
        // Saving comes after every change above to data and the leaderboard record, so the stored
        // state holds this level's rewards and unlocks.
        serialization.Save ("current_data_tag", CurrentData.GetInstance ());
	
        PostAchivements.PostBaseDefenceAchivements ();
        PostAchivements.PostMedalsAchivements (subLevel.NoOfMedalsEarned);
        PostAchivements.PostSubLevelsCompleted ();
	
        PostLeaderboardDatas.PostHeadShotsDataOnLeaderboard (data);
        PostLeaderboardDatas.PostCoinsDataOnLeadeeboard (data);
        PostLeaderboardDatas.PostDollorsDataOnLeadeeboard (data);
        PostLeaderboardDatas.PostMedalsDataOnLeadeeboard (GetNoOfMedalsEarned ());
	
        UploadData (SaveChangesInJsonFile.GetInstance ().MakeChangesInJsonFile ());
    }

    /// <summary>
    /// This function is called to upload data to server.服务器数据上传
    /// </summary>
    /// <param name='data'>上传数据
    /// Data to be uploaded.
    /// </param>
    void UploadData (String data)
    {
        string URL = "http://websrv.game-server.example/setdata.php";
        WWWForm form = new WWWForm ();
        form.AddField ("data", data);
        WWW w = new WWW (URL, form);
    }

    /// <summary>
    /// Determines whether this instance is game completed in achivement time the specified time.
    /// 确定该实例的游戏在成绩的特定时间完成。
    /// </summary>
    /// <returns>
    /// <c>true</c> if this instance is game completed in achivement time the specified time; otherwise, <c>false</c>.
    /// 如果本实例的游戏在成绩的特定时间完成,  <c> true </ c>其他，<C> FALSE </ C>。
    ///
    /// </returns>
    /// <param name='time'>
    /// Time.时间.
    /// </param>
    protected bool IsGameCompletedInAchivementTime (float time)
    {
        // TimeOfDay restarts at midnight, so a run that crosses into a new date is refused before
        // any subtraction, rather than giving a wrapped difference.
        if (!IsGameCompletedOnSameDay ()) {
            return false;
        }
        // time is in minutes. Example: started at 600 (10:00), now 630, time 45 gives 30 <= 45, so
        // true.
        if ((DateTime.Now.TimeOfDay.TotalMinutes - gameStartTime) <= time) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Calculates the objective reward.计算目标的奖
    /// </summary>
    /// <param name='obj'>对象
    /// Object.对象.</param>
    protected void CalculateObjectiveReward (Objective obj)
    {
        // The reward goes to coins or dollars, never both; grenades are added in either case.
        if (obj.GetIsRewardInCoin ()) {
            data.Coins += obj.GetRewardValue ();
        } else {
            data.Dollar += obj.GetRewardValue ();
        }
        data.Grenades += obj.GetNoOfGrenades ();
    }

    /// <summary>
    /// Calculates the target reward.计算目标的奖
    /// </summary>
    /// <param name='target'>目标
    /// Target.目标.</param>
    protected void CalculateTargetReward (Target target)
    {
        // Same split as CalculateObjectiveReward, applied to the level target.
        if (target.GetIsRewardInCoin ()) {
            data.Coins += target.GetRewardValue ();
        } else {
            data.Dollar += target.GetRewardValue ();
        }
        data.Grenades += target.GetNoOfGrenades ();
    }
	
    /// <summary>
    /// Gets the no of sub levels completed.得到没有成功完成替补关卡
    /// </summary>
    /// <returns>返回
    /// The no of sub levels completed.返回没有成功完成替补关卡.
    /// </returns>
    int GetNoOfSubLevelsCompleted ()
    {
        int count = 0;
        // The main level count is fixed at five here and in the two helpers below, each level read
        // from data through GetMainLevelData.
        for (int i = 0; i < 5; i++) {
            MainLevelData mainLevel = data.GetMainLevelData (i);
            count += mainLevel.GetNoOfSublevelCompleted ();
        }
        return count;
    }
	
    /// <summary>
    /// Gets the main levels completed.得到主要关卡完成
    /// </summary>
    /// <returns>返回
    /// The main levels completed.返回主要关卡完成.
    /// </returns>
    bool[] GetMainLevelsCompleted ()
    {
        // Entries stay false for main levels not marked completed.
        bool[] completedLevels = new bool[5];
        for (int i = 0; i < 5; i++) {
            if (data.GetMainLevelData (i).LeveCompletedStatus) {
                completedLevels [i] = true;
            }
        }
        return completedLevels;
    }
	
    /// <summary>
    /// Gets the no of medals earned.得到没有获得的勋章
    /// </summary>
    /// <returns>返回
    /// The no of medals earned.返回没有获得的勋章.
    /// </returns>
    int GetNoOfMedalsEarned ()
    {
        int noOfMedals = 0;
        for (int i = 0; i < 5; i++) {
            MainLevelData mainLevel = data.GetMainLevelData (i);
            noOfMedals += mainLevel.NoOfMedalsEarned;
        }
        return noOfMedals;
    }

    /// <summary>
    /// Determines whether this instance is game completed on same day.确定该实例完成游戏在同一天
    /// </summary>
    /// <returns><c>true</c>如果这个实例是在同一天游戏完成;否则，<c> false</c>如果这个实例是在同一天游戏完成;否则，<c> false</c>.</returns>
    bool IsGameCompletedOnSameDay ()
    {
        if (DateTime.Now.Date == gameStartDate) {
            return true;
        }
        return false;
    }
	
}
