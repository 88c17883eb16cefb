/*
 * Shows the lock or play state and the score for the challenge main level chosen by mainLevelNo.
 * Each OnEnable re-reads the current data object and asks that level's data to recompute through
 * SetChallengeMainLevelData. It then shows lockSprite or playLable, never both, and writes
 * GetScore to the label.
 */
using UnityEngine;

public class ChallengeMainLevelButton : MonoBehaviour
{
	public GameObject lockSprite = null;
	public GameObject playLable = null;
	public UILabel scoreLable = null;
	public int mainLevelNo;
	private Data data;
	private ChallengeMainLevelData challengeMainLevel;
	void Awake ()
	{
		
	}

	void OnEnable ()
	{
		data = CurrentData.GetInstance ().CurrentDataObj;
		challengeMainLevel = data.GetChallengeMainLevelData(mainLevelNo);
		SetChallengeMainLevelButtonData();
	}

	void SetChallengeMainLevelButtonData ()
	{
		challengeMainLevel.SetChallengeMainLevelData ();
		if (challengeMainLevel.LeveUnlockStatus) {
			lockSprite.SetActive(false);
			playLable.SetActive(true);
		}else {
			lockSprite.SetActive(true);
			playLable.SetActive(false);
		}
		scoreLable.text = challengeMainLevel.GetScore().ToString();
	}
}
