/*
 * Stored state of one sub-level: its number, unlock and completed flags, a medal count and three
 * per-star flags. MainLevelData sums NoOfMedalsEarned over unlocked sub-levels; nothing here keeps
 * the medal count and star flags in step.
 */
using UnityEngine;

[System.Serializable]
public class SubLevelData
{
	int levelNo;
	bool isLevelCompleted;
	bool isLeveUnlocked;
	int int_stars;
	bool[] stars = new bool[3];

	public SubLevelData (int levelNo)
	{
		this.levelNo = levelNo;
	}

	public int GetLevelNo ()
	{
		return levelNo;
	}

	public int NoOfMedalsEarned {
		get{
			return int_stars;
		}
		set {
			int_stars = value;
		}
	}

	public bool[] StarsAcived {
		get {
			return stars;
		}
		set {
			stars = value;
		}
	}

	public bool LeveCompletedStatus {
		get {
			return isLevelCompleted;
		}
		set {
			isLevelCompleted = value;
		}
	}
	
	public bool LeveUnlockStatus {
		get {
			return isLeveUnlocked;
		}
		set {
			isLeveUnlocked = value;
		}
	}
}
