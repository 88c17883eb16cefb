/*
 * Turns the end of a tank level into stars, medals and a coin reward, then saves the shared data.
 * Initialise must run before OnGameCompletionCalculateData because it loads the Data object and
 * the serializer. The caller must also set level, playerTank and gameTime first, since the
 * objective checks read them.
 */
using UnityEngine;

public class TankObjectiveManager : MonoBehaviour {

    private LevelBaseScript _level;
    public LevelBaseScript level
    {
        get { return _level; }
        set { _level = value; }
    }

    private PPSerialization serialization;
    private PlayerTank _playerTank;
    public PlayerTank playerTank{
        get{
            return _playerTank;
        }
        set{
            _playerTank = value;
        }
    }

    private float _gameTime;
    public float gameTime{
        get{
            return _gameTime;
        }
        set{
            _gameTime = value;
        }
    }


    #region VARIABLES
    Data data;
    #endregion
    public void Initialise(){
        data = CurrentData.GetInstance().CurrentDataObj;
        serialization = PPSerialization.GetInstance();
    }



    void OnGameCompletionCalculateData()
    {
        SubLevelData newSubLevelData = CalculateObjectiveData();
        // Adds at most one coin, and only when every star in the array is earned.
        data.Coins = data.Coins + CalculateRewardCoin(newSubLevelData.StarsAcived);
        
        SaveData();
    }

    void SaveData()
    {
        CurrentData currentData = CurrentData.GetInstance();
        serialization.Save("current_data_tag", currentData);
    }

    int CalculateRewardCoin(bool[] stars)
    {
        bool isAccomplished = false;
        int rewardCoins = 0;

        // Any false star breaks out with false, and an empty array never enters the loop and gives
        // 0. For example, {true, true, false} gives 0 and {true, true, true} gives 1.
        for (int i = 0; i < stars.Length; i++)
        {
            if (!stars[i])
            {
                isAccomplished = false;
                break;
            }
            isAccomplished = true;
        }

        if (isAccomplished)
        {
            rewardCoins = 1;
        }

        return rewardCoins;
    }

    SubLevelData CalculateObjectiveData()
    {
        
        SubLevelData subLevelData = new SubLevelData(_level.getLevelNo());

        bool[] stars = new bool[3];

        // The first star is given for finishing, and the second is also given when the level has a
        // target.
        stars[0] = true;
        
        int medalEarnedCount = 0;

        if (level.getTarget() != null){
            stars[1] = true;
        }
        
        LevelObjectivs objectives = level.getObjectives();

        Objective[] obj = objectives.GetObjectives();

        for (int i = 0; i < obj.Length; i++)
        {
            switch (obj[i].GetObjectiveType())
            {

                // HEALTH and any unlisted objective type share this branch; each met objective
                // adds a medal, so the target star at stars[1] on its own earns none.
                case  TypeOfObjective.HEALTH:
                default:
                    // Target values are cast to int, which drops any fraction.
                    if (isTargetHealthAchieved((int)obj[i].GetTargetValue()))
                    {
                        stars[1] = true;
                        medalEarnedCount++;
                    }
                    break;

                case TypeOfObjective.TIME:

                    if (isTargetTimeAchieved((int)obj[i].GetTargetValue()))
                    {
                        stars[2] = true;
                        medalEarnedCount++;
                    }
                    break;
            }
        }


        subLevelData.StarsAcived = stars;
        subLevelData.NoOfMedalsEarned = medalEarnedCount;

        subLevelData.LeveUnlockStatus = true;
        subLevelData.LeveCompletedStatus = true;

        data.GetMainLevelData(level.getMainLevelNo()).SetMainLevelData();

        return subLevelData;
    }
	
	#region COMPLETION TARGET
    bool isTargetHealthAchieved(int targetHealth)
    {
        return playerTank.tank.Health >= targetHealth;
    }

    bool isTargetTimeAchieved(int targetTime)
    {
        // Met when the time taken does not exceed the limit; for example, with a target of 120, a
        // gameTime of 95 passes and 121 fails.
        return gameTime <= targetTime;
	}
	#endregion

}
