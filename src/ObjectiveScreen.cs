/*
 * Fills the pre-level briefing labels from a level's objectives and its optional target, then
 * starts that level. SetLableName must run before the start button is used, because it stores the
 * level that the scene name, analytics and level numbers are read from. Objectives fill labels 0
 * to 2, leaving label 1 for the target when one exists, and CheckForeTarget then writes that slot.
 * Start sets static LoadingScript fields to the chosen map scene and loads the loading scene. Back
 * swaps to the level-select screen.
 */
using UnityEngine;

public class ObjectiveScreen : ScreenScript
{
	
	public GoogleAnalyticsV3 googleAnalytics;
	
	public UIButton startBtn;
	public GameObject backBtn;
	
	public UILabel[] objectivesList;
	
	private LevelBaseScript level;
	
	
	public GameObject indiaLeveScreen;
	public GameObject objectiveScreen;
	
	public ObjectiveScreen ()
	{
	}
	
	private void Start()
	{
		UIEventListener.Get(startBtn.gameObject).onClick = OnStartBtnClick;
		UIEventListener.Get(backBtn).onClick = OnBackBtnClick;
	}
	
	/// <summary>
	/// The order matters: the objective pass skips slot 1 when a target exists, and the target pass
	/// then fills it.
	/// </summary>
	public void SetLableName(LevelBaseScript level)
	{
		this.level = level;
		CheckForObjectives ();
		CheckForeTarget ();
	}
	
	/// <summary>
	/// Checks for objectives.
	/// </summary>
	private void CheckForObjectives ()
	{
		LevelObjectivs objs = level.getObjectives ();
		Objective[] objective = objs.GetObjectives ();
		// lableCount walks the objective array apart from the label index i, so a skipped slot
		// uses up no objective. With a target, labels 0 and 2 get objectives 0 and 1; without one,
		// labels 0, 1 and 2 get objectives 0, 1 and 2.
		int lableCount = 0;
		for (int i = 0; i < 3; i++)
		{
			if (i == 1 && level.getTarget () != null)
				continue;
			switch (objective [lableCount].GetObjectiveType ())
			{
			case TypeOfObjective.VICTORY:
				objectivesList [i].text = "VICTORY";
				// Each case sets both the visible text and the UILocalize key, and localization
				// works from that key.
				UILocalize local = objectivesList[i].GetComponent<UILocalize>();
				local.key = "VICTORY";
				break;
			case TypeOfObjective.HEALTH:
				objectivesList [i].text = objective [lableCount].GetTargetValue () + "% HEALTH";
				local = objectivesList[i].GetComponent<UILocalize>();
				local.key = "HEALTH";
				break;
			case TypeOfObjective.HEAD_SHOTS:
				objectivesList [i].text = objective [lableCount].GetTargetValue () + " HEAD SHOT";
			    local = objectivesList[i].GetComponent<UILocalize>();
				local.key = "HEAD_SHOTS";
				break;
			case TypeOfObjective.GRENADE:
				objectivesList [i].text = objective [lableCount].GetTargetValue () + " GRENADE KILLS";
			    local = objectivesList[i].GetComponent<UILocalize>();
				local.key = "GRENADE_KILLS";
				break;
			case TypeOfObjective.BAZOOKA:
				objectivesList [i].text = objective [lableCount].GetTargetValue () + " BAZOOK KILLS";
			    local = objectivesList[i].GetComponent<UILocalize>();
				local.key = "BAZOOK_KILLS";
				break;
			case TypeOfObjective.USE_RIFEL_ONLY:
				objectivesList [i].text = "USE RIFLE ONLY";
			    local = objectivesList[i].GetComponent<UILocalize>();
				local.key = "USE_RIFLE_ONLY";
				break;
			case TypeOfObjective.TIME:
				// The target value is shown as minutes, so 5 gives "TARGET TIME 5 : 00", and the
				// key appends the value, giving TARGET_TIME5.
				objectivesList [i].text = "TARGET TIME " + objective [lableCount].GetTargetValue () + " : 00";
			    local = objectivesList[i].GetComponent<UILocalize>();
				local.key = "TARGET_TIME" + objective[lableCount].GetTargetValue();
				break;
			default:
				break;
			}
			lableCount++;
		}
	}
	
	private void CheckForeTarget ()
	{
		Target target = level.getTarget ();
		// With no target, slot 1 already holds an objective, so it is left as is.
		if (target == null)
			return;
		UILocalize local = objectivesList[1].GetComponent<UILocalize>();
		switch (target.GetTargetType ())
		{
		case TypeOfTarget.DESTROY_CANNON:
			objectivesList [1].text = "DESTROY CANNON";
			local.key = "DESTROY_CANNON";
			break;
		case TypeOfTarget.DIFFUSE_BOMB:
			objectivesList [1].text = "DIFFUSE BOMB";
			local.key = "DIFFUSE_BOMB";
			break;
		case TypeOfTarget.SAVE_HOSTAGES:
			objectivesList [1].text = "SAVE HOSTAGE";
			local.key = "SAVE_HOSTAGE";
			break;
		case TypeOfTarget.NO_AIRSTRIKE:
			objectivesList [1].text = "Don't use airstrike";
			local.key = "Dont_Airstrike";
			break;
		case TypeOfTarget.NO_SHIELD:
			objectivesList [1].text = "Don't use shield";
			local.key = "Dont_Shield";
			break;
		case TypeOfTarget.NO_MEDICALKIT:
			objectivesList [1].text = "Don't use medical kit";
			local.key = "Dont_Medical";
			break;
		case TypeOfTarget.TIME:
			// The target time is divided by 60 to give minutes: 300 gives 5, so the text reads
			// "TARGET TIME  5 : 00" and the key is TARGET_TIME5.
			objectivesList [1].text = "TARGET TIME  " + ((TankTimerTarget)target).GetTargetTime () / 60f + " : 00";
			local.key = "TARGET_TIME" + ((TankTimerTarget)target).GetTargetTime () / 60f;
			break;
		default:
			break;
		}
	}
	
	private string GetScreenName()
	{
		// Map type 1 and any unlisted value both fall back to BridgeMap.
		switch(level.getMapType ())
		{
		case 1:
		default:
			return "BridgeMap";
		case 2:
			return "TownMap";
		case 3:
			return "ForestMap";
		case 4:
			return "BunkerMap";
		case 5:
			return "VillageMap";
		case 6:
			return "TankMap_1";
		case 7:
			return "TankMap_2";
		case 8:
			return "ChallengeMap";
		}
	}
	
	private void OnStartBtnClick(GameObject obj)
    	{
		LoadingScript.sceenName = GetScreenName ();
		LoadingScript.isFromVictoryScreen = false;
		LoadingScript.isFromLevelFailScreen = false;

		// The main level number is shifted by one before naming, so main level 0 maps to the first
		// name. The sub-level number is sent as text.
		SendDataToGoogleAnalytics (GetMainLevelName (level.getMainLevelNo () + 1), level.getLevelNo () + string.Empty);
		Application.LoadLevel ("LoadingScene");
		ChatScreenCheck.isChatResponseRecieved = false;
		this.gameObject.SetActive(false);
	}
	
	public override void OnBackPress ()
	{
		indiaLeveScreen.SetActive (true);
		objectiveScreen.SetActive (false);
	}
	
	public void OnBackBtnClick (GameObject obj)
	{
		OnBackPress ();
	}
	
	private void SendDataToGoogleAnalytics(string mainLevel , string sublevel)
	{
		googleAnalytics.LogScreen ("Campaign Screen");
		googleAnalytics.LogEvent (new EventHitBuilder ()
	                          .SetEventCategory ("Game Mode")
	                          .SetEventAction (mainLevel)
	                          .SetEventLabel (sublevel));
	   
	}
	
	private string GetMainLevelName(int mainLevel)
	{
		switch (mainLevel)
		{
		default:
		case 1:
			return "Rann of kutch";
		case 2:
			return "Jammu and kashmir";
		case 3:
			return "Akhnoor";
		case 4:
			return "Asal Uttar";
		case 5:
			return "Sialkot";
		}
	}
	
}
