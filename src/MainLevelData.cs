/*
 * One story main level: its sub-level array, unlock and completed flags, and the medal count
 * needed from the previous main level. The constructor unlocks main level 0 and sub-level 0 of
 * every main level. SetMainLevelData, run after progress changes, unlocks the level and marks it
 * completed as the rules below allow.
 */
using UnityEngine;

[System.Serializable]
public class MainLevelData
{
	private bool isLeveUnlocked;
	private bool isLevelCompleted;
	private int levelNo;
	private int starsToUnlock;
	private int int_stars;
	private int noOfSubLevels;
	SubLevelData[] data;

	public MainLevelData (int levelNo, int noOfSubLevels, int starsToUnlock)
	{
		this.levelNo = levelNo;
		if (levelNo == 0) {		//all lvl 1's would be unlocked
			isLeveUnlocked = true;
		}
		this.noOfSubLevels = noOfSubLevels;
		this.starsToUnlock = starsToUnlock;

		data = new SubLevelData[noOfSubLevels];
		LoadData ();	
	}

	void LoadData ()
	{
		for (int i = 0; i < data.Length; i++) {
			data[i] = new SubLevelData (i);

			if (i == 0) {
				data [i].LeveUnlockStatus = true;
			}
		}
	}

	/// <summary>
	/// The getter recomputes from the sub-levels on every read, so a value assigned here is not
	/// what is read back.
	/// </summary>
	public int NoOfMedalsEarned {
		get{
			return MedalAchivedCalculation ();
		}
		set {
			int_stars = value;
		}
	}

	public int GetNoOfSublevelCompleted ()
	{
		int completeSubLevels = 0;
		for (int i = 0; i < noOfSubLevels; i++) {
			SubLevelData subLevelData = data [i];
			if (subLevelData.LeveCompletedStatus) {
				completeSubLevels ++;
			}
		}
		return completeSubLevels;
	}

	public bool LeveCompletedStatus {
		get {
			return isLevelCompleted;
		}
		set {
			isLevelCompleted = value;
		}
	}
	public int GetLevelNo ()
	{
		return this.levelNo;
	}

	public int GetNoOfSubLevels ()
	{
		return this.noOfSubLevels;
	}

	public SubLevelData GetData (int subLevelNo)
	{
		return data [subLevelNo];
	}

	public SubLevelData[] GetData(){
		return data;
	}

	public void SetData (SubLevelData levelData, int subLevelNo)
	{
		data [subLevelNo] = levelData;
	}

	public bool LeveUnlockStatus {
		get {
			return isLeveUnlocked;
		}
		set {
			isLeveUnlocked = value;
		}
	}


	public void SetMainLevelData ()
	{
		NoOfMedalsEarned = MedalAchivedCalculation ();
		if (levelNo > 0) {
			// The previous level comes from the active country's Data in CurrentData.
			MainLevelData prevLevelData = CurrentData.GetInstance ().CurrentDataObj.GetMainLevelData (levelNo - 1);
			// Example: with starsToUnlock 22, a previous level at 21 medals leaves this one locked
			// and 22 unlocks it; nothing here locks it again.
			if (prevLevelData.NoOfMedalsEarned >= starsToUnlock) {
				isLeveUnlocked = true;
			}
		}
		// Each call made while all sub-levels are complete posts the achievement again.
		if (GetNoOfSublevelCompleted () == data.Length) {
			isLevelCompleted = true;
			PostAchivements.PostBaseDefenceAchivements();		
		}
	}




	int MedalAchivedCalculation ()
	{
		int medalRecived = 0;
		for (int i = 0; i < data.Length; i++) {
			if (data [i].LeveUnlockStatus) {
				medalRecived += data [i].NoOfMedalsEarned;
			}
		}
		
		return medalRecived;
	}

	public int GetStarsToUnlock ()
	{
		return starsToUnlock;
	}

}
