/*
 * Handles the in-game pause panel. SetObjectiveLable must be called with the current level first,
 * because SetText reads the stored level. It shows the level's target if there is one, otherwise
 * the objective at index 1. Continue and back both hide the panel, raise OnContinueClick and set
 * Time.timeScale back to 1. Settings swaps this panel for the settings panel. Menu loads the
 * screens scene through LoadingScene and records which menu screen to open.
 */
using UnityEngine;

/// <summary>
/// holds the pause screen logic
/// </summary>
public class PauseScreen : ScreenScript
{
	public UILabel targetLable;
	public UIButton continueBtn;
	public UIButton settingBtn;
	public UIButton menuBtn;
	public GameObject pauseScreen;
	public GameObject settingScreen;
	/// <summary>
	/// Set by SetObjectiveLable and null until then; SetText dereferences it.
	/// </summary>
	LevelBaseScript level;
	public UILocalize targetLocalization;
	public Fix3dTextCS arabicSupport;
	void Start ()
	{
		UIEventListener.Get (continueBtn.gameObject).onClick = OnContinueBtnClick;
		UIEventListener.Get (settingBtn.gameObject).onClick = OnSettingBtnClick;
		UIEventListener.Get (menuBtn.gameObject).onClick = OnMenuBtnClick;
	}
	
	void OnEnable ()
	{
		// SetText is subscribed only while the panel is enabled, matching the removal in
		// OnDisable.
		UILocalize.OnPauseTextSet += SetText;
		
	}
	void OnDisable ()
	{
		UILocalize.OnPauseTextSet -= SetText;
	}
	/// <summary>
	/// sets the objective / target lable
	/// </summary>
	/// <param name="level">Level.</param>
	public void SetObjectiveLable (LevelBaseScript level)
	{
		this.level = level;
		Target target = level.getTarget ();
		if (target != null) {
			SetTarget (target);
		} else {
			// With no target, the objective array must hold at least two entries, because index 1
			// is read.
			SetObjective (level.getObjectives ().GetObjectives ()[1]);
		}
	}

	void SetTarget (Target target)
	{
		switch (target.GetTargetType()) {
		case TypeOfTarget.DESTROY_CANNON:
			targetLable.text = "TARGET : DESTROY CANNON";
			targetLocalization.key = "Current_DESTROY_CANNON";
			break;
		case TypeOfTarget.DIFFUSE_BOMB:
			targetLable.text = "TARGET : DIFFUSE BOMB";
			targetLocalization.key = "Current_DIFFUSE_BOMB";
			break;
		case TypeOfTarget.SAVE_HOSTAGES:
			targetLable.text = "TARGET : SAVE HOSTAGE";
			targetLocalization.key = "Current_SAVE_HOSTAGE";
			break;
		case TypeOfTarget.NO_AIRSTRIKE:
			targetLable.text = "TARGET : DON'T USE AIRSTRIKE";
			targetLocalization.key = "Current_Dont_Airstrike";
			break;
		case TypeOfTarget.NO_SHIELD:
			targetLable.text = "TARGET : DON'T USE SHIELD";
			targetLocalization.key = "Current_Dont_Shield";
			break;
		case TypeOfTarget.NO_MEDICALKIT:
			targetLable.text = "TARGET : DON'T USE MEDICALKIT";
			targetLocalization.key = "Current_Dont_Medical";
			break;
		case TypeOfTarget.TIME:
			// TIME sets only the localization key, never the label text. The time is divided by
			// 60f: for example, 210 gives "Current_TARGET_TIME3.5" and 180 gives
			// "Current_TARGET_TIME3".
			targetLocalization.key = "Current_TARGET_TIME"+(((TankTimerTarget) target).GetTargetTime () / 60f) ;
			break;

		}
		// Re-applies localization with the new key. SetObjective sets keys but makes no such call.
		targetLocalization.OnLocalize ();
	}

	void SetObjective (Objective obj)
	{
		switch (obj.GetObjectiveType()) {
		case TypeOfObjective.BAZOOKA:
			targetLable.text = "OBJECTIVE : " + obj.GetTargetValue ().ToString () + " BAZOOK KILLS";
			targetLocalization.key = "Current_BAZOOK_KILLS";
			break;
		case TypeOfObjective.GRENADE:
			targetLable.text = "OBJECTIVE : " + obj.GetTargetValue ().ToString () + " GRENADE KILLS";
			targetLocalization.key = "Current_GRENADE_KILLS";
			break;
		case TypeOfObjective.HEAD_SHOTS:
			targetLable.text = "OBJECTIVE : " + obj.GetTargetValue ().ToString () + " HEAD SHOT";
			targetLocalization.key = "Current_HEAD_SHOTS";
			break;
		case TypeOfObjective.HEALTH:
			targetLable.text = "OBJECTIVE : " + obj.GetTargetValue ().ToString () + "% HEALTH";
			targetLocalization.key = "Current_HEALTH";
			break;
		case TypeOfObjective.TIME:
			// The key is built from the raw target value, for example 3 gives
			// "Current_TARGET_TIME3", and the label text is left unchanged.
			targetLocalization.key = "Current_TARGET_TIME"+obj.GetTargetValue();
			break;
		case TypeOfObjective.USE_RIFEL_ONLY:
			targetLable.text = "OBJECTIVE : USE RIFLE ONLY";
			targetLocalization.key = "Current_USE_RIFLE_ONLY";
			break;
		}	
	}
	/// <summary>
	/// sets the text on target lable
	/// </summary>
	void SetText ()
	{
		Target target = level.getTarget ();
		Objective objective = level.getObjectives ().GetObjectives () [1];
		if (level.getTarget () != null) {
		}
	}

	public delegate void ContinueClick();

	public static event ContinueClick OnContinueClick;

	void OnContinueBtnClick (GameObject go)
	{
		pauseScreen.SetActive (false);
		// The panel is hidden and listeners are told before time scale returns to 1, which
		// restores normal game speed.
		OnContinueClick.Invoke ();
		Time.timeScale = 1;
	}

	void OnSettingBtnClick (GameObject go)
	{
		settingScreen.SetActive (true);
		pauseScreen.SetActive (false);
	}

	void OnMenuBtnClick (GameObject go)
	{
		// Game.COUNT goes up on each return to the menu, as it does on the victory continue.
		Game.COUNT++; 
		LoadingScript.sceenName = "ScreensScene";
		Application.LoadLevel ("LoadingScene");
		// These lines run after the load is requested. Application.LoadLevel finishes at the end
		// of the frame, so the static is set before the new scene starts.
		if (Game.isChallengeMap) {
			Game.SCREEN_TO_CHANGE = Game.CHALLENGE_SCREEN;
		} else {
			Game.SCREEN_TO_CHANGE = Game.LEVEL_SCREEN;
		}
	}
		
	public override void OnBackPress ()
	{
		// Back behaves exactly like Continue.
		pauseScreen.SetActive (false);
		OnContinueClick.Invoke();
		Time.timeScale = 1;
	}
}
