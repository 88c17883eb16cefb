/*
 * Builds the victory panel for the finished level. A caller sets level and then calls SetScreen.
 * SetScreen hides every reward icon and total group, labels the three objective rows (row 1 holds
 * the tank target when the level has one), and adds up the rewards of each earned star. Star flags
 * come from the saved sub-level data: star 0 is the victory reward, star 1 is the target or
 * objectives[1], and star 2 is objectives[1] or objectives[2]. The totals pick one of six
 * grenade/coin/dollar groups, recorded in vitoryScreenAnimation.totalRewardCount. Continue or back
 * loads the level screen through LoadingScene.
 */
using UnityEngine;

/// <summary>
/// victory screen scripts
/// </summary>
public class VictoryScreen : ScreenScript
{
	public VictoryScreenAnimation vitoryScreenAnimation;
	public GameObject continueBtn;
	/// <summary>
	/// Only index 1 is written, with the target's name.
	/// </summary>
	public UILabel[] leftLables;
	//victory rewards and star
	public UISprite victoryStar;
	public UILabel victoryReawrd;
	public GameObject grenadeVictoryReward;
	public UILabel grenadeVictoryLable;
	public GameObject weaponVictoryReward;
	public GameObject dollarVictoryReward;
	public GameObject coinVictoryReward;
	public GameObject plusVictoryReward;

	//objectivies
	public UILabel[] objectivesList;
	//onjective1 rewards and star
	public GameObject onjective1;
	public UISprite objective1Star;
	public UILabel obj1RewardLable;
	public GameObject grenadeObj1Reward;
	public UILabel grenadeObj1Lable;
	public GameObject weaponObj1Reward;
	public GameObject plusObj1Reward;
	public GameObject dollarObj1Reward;
	public GameObject coinObj1Reward;

	//objective2 rewards and star
	public GameObject objective2;
	public UISprite objective2Star;
	public UILabel obj2ReawrdLable;
	public GameObject grenadeObj2Reward;
	public UILabel grenadeObj2Lable;
	public GameObject weaponObj2Reward;
	public GameObject plusObj2Reward;
	public GameObject dollarObj2Reward;
	public GameObject coinObj2Reward;

	//grenade, coin, dollar
	public GameObject GCD;
	/// <summary>
	/// One group per reward combination. ResetScreen hides all six, and the SetDataFor methods fill
	/// labels without activating any group.
	/// </summary>
	public GameObject GC;
	public GameObject GD;
	public GameObject CD;
	public GameObject C;
	public GameObject D;

	public UILabel GCDGrenadeLable;
	public UILabel GCDCoinLable;
	public UILabel GCDDollarLable;
	public UILabel GCGrenadeLable;
	public UILabel GCCoinLable;
	public UILabel GDGrenadeLable;
	public UILabel GDDollarLable;
	public UILabel CDCoinLable;
	public UILabel CDDollarLable;
	public UILabel CCoinLable;
	public UILabel DDollarLable;
	public GameObject plusAndRewardType;
	public int time;
	/// <summary>
	/// Must be assigned before SetScreen, because every step reads it.
	/// </summary>
	public LevelBaseScript level;

	/// <summary>
	/// Running totals, reset at the start of SetData and increased by each earned star.
	/// </summary>
	private int totalGrenade;
	private int totalCoin;
	private int totalDollar;

	/// <summary>
	/// Filled by CheckForObjectives and read by SetData, so SetLableName must run before SetData.
	/// </summary>
	private Objective[] objectives;
	/// <summary>
	/// Set by CheckForeTarget; null means the level has no target.
	/// </summary>
	private Target target;

	#region MonoBehaviour
	void Start()
	{
		UIEventListener.Get (continueBtn).onClick = OnVictoryContinueClick;
	}

	void Awake()
	{
	}

	#endregion

	#region public methods

	/// <summary>
	/// sets the victory screen
	/// </summary>
	public void SetScreen ()
	{
		// Order matters: ResetScreen clears icons left from a previous showing, and SetLableName
		// fills objectives and target, which SetData reads.
		ResetScreen ();
		SetLableName ();
		SetData ();
	}
	#endregion

	void SetLableName ()
	{
		CheckForObjectives ();
		CheckForeTarget ();
	}
	void OnVictoryContinueClick (GameObject gameObj)
	{
		Game.COUNT++; 
		// Unlike the pause menu, continue also counts toward VIDEO_AD_COUNT.
		Game.VIDEO_AD_COUNT++;
		Game.isGameOver = false;
		Game.SCREEN_TO_CHANGE = Game.LEVEL_SCREEN;
		LoadingScript.sceenName = "ScreensScene";
		LoadingScript.isFromVictoryScreen = true;
		Application.LoadLevel ("LoadingScene");
		// The scene load finishes at the end of the frame, so the statics above and the time scale
		// are set before it happens.
		Time.timeScale = 1;
	}
	//checks for objectives type form the array
	void CheckForObjectives ()
	{
		objectives = level.getObjectives ().GetObjectives ();
		// j walks the objective array while i walks the rows. With a target, row 1 is skipped, so
		// i=0 uses j=0 and i=2 uses j=1. Without a target, rows 0–2 use objectives 0–2, so three
		// entries are needed.
		int j = 0;
		for (int i = 0; i < 3; i++) {
			if (i == 1 && level.getTarget () != null) {
				continue;
			}

			switch (objectives [j].GetObjectiveType()) {
			case TypeOfObjective.VICTORY:
				objectivesList [i].text = "VICTORY";
				// Each case sets the row's localization key along with its English text.
				UILocalize localizes = objectivesList[i].GetComponent<UILocalize>();
				localizes.key = "VICTORY";
				break;
			case TypeOfObjective.HEALTH:
				objectivesList [i].text = objectives [j].GetTargetValue ().ToString () + "% HEALTH";
				UILocalize localizes1 = objectivesList[i].GetComponent<UILocalize>();
				localizes1.key = "HEALTH";
				break;
			case TypeOfObjective.HEAD_SHOTS:
				objectivesList [i].text = objectives [j].GetTargetValue ().ToString () + " HEAD SHOT";
				UILocalize localizes2 = objectivesList[i].GetComponent<UILocalize>();
				localizes2.key = "HEAD_SHOTS";
				break;
			case TypeOfObjective.GRENADE:
				objectivesList [i].text = objectives [j].GetTargetValue ().ToString () + " GRENADE KILLS";
				UILocalize localizes3 = objectivesList[i].GetComponent<UILocalize>();
				localizes3.key = "GRENADE_KILLS";
				break;
			case TypeOfObjective.BAZOOKA:
				objectivesList [i].text = objectives [j].GetTargetValue ().ToString () + " BAZOOK KILLS";
				UILocalize localizes4 = objectivesList[i].GetComponent<UILocalize>();
				localizes4.key = "BAZOOK_KILLS";
				break;
			case TypeOfObjective.USE_RIFEL_ONLY:
				objectivesList [i].text = "USE RIFLE ONLY";
				UILocalize localizes5 = objectivesList[i].GetComponent<UILocalize>();
				localizes5.key = "USE_RIFLE_ONLY";
				break;
			case TypeOfObjective.TIME:
				objectivesList [i].text = "TARGET TIME " + (objectives [j].GetTargetValue ()) + " :00";
				UILocalize localizes6 = objectivesList[i].GetComponent<UILocalize>();
				// Only values 3 and 3.5 get a time key; any other value keeps the row's previous
				// key.
				if(objectives [j].GetTargetValue () == 3) {
					localizes6.key = "TARGET_TIME3";
				}else if(objectives [j].GetTargetValue () == 3.5f) {
					localizes6.key = "TARGET_TIME35";
				}
				break;
			}
			j++;
		}
		
	}

	/// <summary>
	/// sets the data.
	/// adds the rewards of every earned star and shows their totals
	/// </summary>
	void SetData ()
	{
		totalGrenade = 0;
		totalCoin = 0;
		totalDollar = 0;
		// Saved star flags for this main and sub level; StarsAcived must hold at least three
		// entries.
		SubLevelData currentSubLevelData = CurrentData.GetInstance().CurrentDataObj.GetData (level.getMainLevelNo (), level.getLevelNo ());
		bool[] stars = currentSubLevelData.StarsAcived;
		if (stars [0]) {
			victoryStar.spriteName = "Medal_A";
			SetDataForVictory (objectives [0]);
		}
		// With a target, star 1 is paid from the target and star 2 from objectives[1]. Without
		// one, they are paid from objectives[1] and objectives[2].
		if (target != null) {
			if (stars [1]) {
				vitoryScreenAnimation.objective1Medal = true;
				// The grenade icon and plus sign appear only for a nonzero grenade count, and the
				// count is added to totalGrenade.
				if (target.GetNoOfGrenades () > 0) {
					grenadeObj1Reward.SetActive (true);
					grenadeObj1Lable.text = target.GetNoOfGrenades () + "";
					plusObj1Reward.SetActive (true);
					totalGrenade += target.GetNoOfGrenades ();
				} else {
					grenadeObj1Reward.SetActive (false);
				}
				// The whole reward value goes to coins or to dollars, never split between them.
				if (target.GetIsRewardInCoin ()) {
					coinObj1Reward.SetActive (true);
					totalCoin += target.GetRewardValue ();
				} else {
					dollarObj1Reward.SetActive (true);
					totalDollar += target.GetRewardValue ();
				}
				obj1RewardLable.text = target.GetRewardValue ().ToString () + "";
			}
			if (stars [2]) {
				vitoryScreenAnimation.objective2Medal = true;
				SetDataForObj2 (objectives [1]);
			}
			// Totals are chosen only after all three stars have been added.
			SetDataForTotal ();
			
		} else {
			if (stars [1]) {
				Objective obj = objectives [1];
				vitoryScreenAnimation.objective1Medal = true;
				if (obj.GetNoOfGrenades () > 0) {
					grenadeObj1Reward.SetActive (true);
					grenadeObj1Lable.text = obj.GetNoOfGrenades () + "";
					plusObj1Reward.SetActive (true);
					totalGrenade += obj.GetNoOfGrenades ();
				} else {
					grenadeObj1Reward.SetActive (false);
				}
				if (obj.GetIsRewardInCoin ()) {
					coinObj1Reward.SetActive (true);
					totalCoin += obj.GetRewardValue ();
				} else {
					dollarObj1Reward.SetActive (true);
					totalDollar += obj.GetRewardValue ();
				}
				obj1RewardLable.text = obj.GetRewardValue ().ToString () + "";
			}
			if (stars [2]) {
				vitoryScreenAnimation.objective2Medal = true;
				SetDataForObj2 (objectives [2]);
			}
			SetDataForTotal ();
		}
	}

	void SetDataForVictory (Objective obj)
	{
		// Example: 2 grenades and a 50-coin reward show the grenade icon, the plus sign, the coin
		// icon and the label "50", adding 2 to totalGrenade and 50 to totalCoin.
		if (obj.GetNoOfGrenades () > 0) {
			grenadeVictoryReward.SetActive (true);
			grenadeVictoryLable.text = obj.GetNoOfGrenades () + "";
			plusVictoryReward.SetActive (true);
			totalGrenade += obj.GetNoOfGrenades ();
		} else {
			grenadeVictoryReward.SetActive (false);
		}
		if (obj.GetIsRewardInCoin ()) {
			coinVictoryReward.SetActive (true);
			totalCoin += obj.GetRewardValue ();
		} else {
			dollarVictoryReward.SetActive (true);
			totalDollar += obj.GetRewardValue ();
		}
		victoryReawrd.text = obj.GetRewardValue () + "";
	}

	void SetDataForObj2 (Objective obj)
	{
		if (obj.GetNoOfGrenades () > 0) {
			grenadeObj2Reward.SetActive (true);
			grenadeObj2Lable.text = obj.GetNoOfGrenades () + "";
			plusObj2Reward.SetActive (true);
			totalGrenade += obj.GetNoOfGrenades ();
		} else {
			grenadeObj2Reward.SetActive (false);
		}
		if (obj.GetIsRewardInCoin ()) {
			coinObj2Reward.SetActive (true);
			totalCoin += obj.GetRewardValue ();
		} else {
			dollarObj2Reward.SetActive (true);
			totalDollar += obj.GetRewardValue ();
		}
		obj2ReawrdLable.text = obj.GetRewardValue () + "";
	}

	void SetDataForTotal ()
	{
		// Checked from three kinds down, and the first match wins. For example, totals of 2
		// grenades, 100 coins and 0 dollars pick GC. Grenades alone match nothing, so no group is
		// filled and totalRewardCount is left as it was.
		if (totalGrenade > 0 && totalCoin > 0 && totalDollar > 0) {
			SetDataForGCD ();
		} else if (totalGrenade > 0 && totalCoin > 0) {
			SetDataForGC ();
		} else if (totalGrenade > 0 && totalDollar > 0) {
			SetDataForGD ();
		} else if (totalCoin > 0 && totalDollar > 0) {
			SetDataForCD ();
		} else if (totalCoin > 0) {
			SetDataForC ();
		} else if (totalDollar > 0) {
			SetDataForD ();
		}
	}

	void SetDataForGCD ()
	{
		GCDGrenadeLable.text = totalGrenade + "";
		GCDCoinLable.text = totalCoin + "";
		GCDDollarLable.text = totalDollar + "";
		// Records the chosen combination as the integer value of RewardState.
		vitoryScreenAnimation.totalRewardCount = (int)RewardState.GrenadeCoinDollar;
	}

	void SetDataForGC ()
	{
		GCGrenadeLable.text = totalGrenade + "";
		GCCoinLable.text = totalCoin + "";
		vitoryScreenAnimation.totalRewardCount = (int)RewardState.GrenadeCoin;
	}

	void SetDataForGD ()
	{
		GDGrenadeLable.text = totalGrenade + "";
		GDDollarLable.text = totalDollar + "";
		vitoryScreenAnimation.totalRewardCount = (int)RewardState.GrenadeDollar;
	}

	void SetDataForCD ()
	{
		CDCoinLable.text = totalCoin + "";
		CDDollarLable.text = totalDollar + "";
		vitoryScreenAnimation.totalRewardCount = (int)RewardState.CoinDollar;
	}

	void SetDataForC ()
	{
		CCoinLable.text = totalCoin + "";
		vitoryScreenAnimation.totalRewardCount = (int)RewardState.Coin;
	}

	void SetDataForD ()
	{
		DDollarLable.text = totalDollar + "";
		vitoryScreenAnimation.totalRewardCount = (int)RewardState.Dollar;
	}
	//sets the complete mission for tank mission
	void CheckForeTarget ()
	{
		// Without a target, row 1 keeps the objective text written by CheckForObjectives.
		target = level.getTarget ();
		if (target == null) {
			return;
		}
		// The target's localization key goes on objectivesList[1], while its English text goes to
		// leftLables[1].
		UILocalize localizes5 = objectivesList[1].GetComponent<UILocalize>();
		// Star 1's reward icons and value are shown here whether or not star 1 was earned. SetData
		// adds the grenade icon and the totals only when it was.
		if (target.GetNoOfGrenades () > 0) {
			weaponObj1Reward.SetActive (true);
			plusObj1Reward.SetActive (true);
		} 
		if (target.GetIsRewardInCoin ()) {
			coinObj1Reward.SetActive (true);
		} else {
			dollarObj1Reward.SetActive (true);
		}
		obj1RewardLable.text = target.GetRewardValue () + "";
		switch (target.GetTargetType()) {
		case TypeOfTarget.DESTROY_CANNON:
			leftLables [1].text = "DESTROY CANNON";
			localizes5.key = "DESTROY_CANNON";
			break;
		case TypeOfTarget.DIFFUSE_BOMB:
			leftLables [1].text = "DIFFUSE BOMB";
			localizes5.key = "DIFFUSE_BOMB";
			break;
		case TypeOfTarget.SAVE_HOSTAGES:
			leftLables [1].text = "SAVE HOSTAGE";
			localizes5.key = "SAVE_HOSTAGE";
			break;
		case TypeOfTarget.NO_AIRSTRIKE:
			leftLables [1].text = "DON'T USE AIRSTRIKE";
			localizes5.key = "Dont_Airstrike";
			break;
		case TypeOfTarget.NO_MEDICALKIT:
			leftLables [1].text = "DON'T USE MEDICAL KIT";
			localizes5.key = "Dont_Medical";
			break;
		case TypeOfTarget.NO_SHIELD:
			leftLables [1].text = "DON'T USE SHIELD";
			localizes5.key = "Dont_Shield";
			break;
		case TypeOfTarget.TIME:
			// Example: a target time of 210 gives "TARGET TIME  3.5 : 00" with key TARGET_TIME35,
			// and 180 gives "3" with TARGET_TIME3. Any value other than 3 after division also gets
			// TARGET_TIME35.
			leftLables [1].text = "TARGET TIME  " + ((TankTimerTarget)target).GetTargetTime() / 60f + " : 00";
			if(((TankTimerTarget)target).GetTargetTime() / 60f == 3){
				localizes5.key = "TARGET_TIME3";
			}else{
				localizes5.key = "TARGET_TIME35";
			}
			break;
		}
	}
	void ResetScreen ()
	{
		// Hides every reward icon and total group, so a reused screen shows nothing left over from
		// the last level.
		grenadeVictoryReward.SetActive (false);
		grenadeObj1Reward.SetActive (false);
		grenadeObj2Reward.SetActive (false);
		plusVictoryReward.SetActive (false);
		plusObj1Reward.SetActive (false);
		plusObj2Reward.SetActive (false);
		dollarVictoryReward.SetActive (false);
		dollarObj1Reward.SetActive (false);
		dollarObj2Reward.SetActive (false);
		coinVictoryReward.SetActive (false);
		coinObj1Reward.SetActive (false);
		coinObj2Reward.SetActive (false);
		GCD.SetActive (false);
		GC.SetActive (false);
		GD.SetActive (false);
		CD.SetActive (false);
		C.SetActive (false);
		D.SetActive (false);
	}

	public override void OnBackPress ()
	{
		// Back does the same as continue, passing a null sender.
		OnVictoryContinueClick (null);
	}

	bool IsGameCompleted ()
	{
		Data data = CurrentData.GetInstance().CurrentDataObj;
		// True only when all five main levels report LeveCompletedStatus; the loop stops at the
		// first incomplete one.
		for (int i = 0; i < 5; i++) {
			if (!data.GetMainLevelData (i).LeveCompletedStatus) {
				return false;
			}
		}
		return true;
	}
}
