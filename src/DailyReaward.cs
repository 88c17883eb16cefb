/*
 * Shows and grants the daily reward set by Game.REWARD_TYPE and Game.REWARD_QUANTITY. Start wires
 * the button, caches the save data and sets the icon and localization key. When the localized text
 * is set, SetReward appends the quantity to the label. A click adds the quantity to the matching
 * counter, saves, raises RewardAchive and swaps to the level screen.
 */
using UnityEngine;





public class DailyReaward : ScreenScript 

{

	public GameObject getBtn;

	public UISprite sprite;

	public UILabel lable;

	public GameObject levelScreen;

	public GameObject dailyRewardScreen;

	public UILocalize localization;

	public Fix3dTextCS arabicSupport;

	private Data data;

    public delegate void DailyRewardAction();

    public static event DailyReaward.DailyRewardAction RewardAchive;

	// Use this for initialization

	void Start () 

	{

		UIEventListener.Get (getBtn).onClick = OnGetBtnClick;

		data = CurrentData.GetInstance().CurrentDataObj;

		SetUI ();

	}



	void OnEnable()

	{

		// This handler is attached only while the object is enabled, so SetReward runs each time
		// the localized daily reward text is set; OnDisable removes it.
		UILocalize.OnDailyRewardTextSet += SetReward;

	}



	void OnDisable()

	{

		UILocalize.OnDailyRewardTextSet -= SetReward;

	}



	public void SetUI ()

	{

		// A reward type not listed here leaves the sprite and key unchanged.
		switch(Game.REWARD_TYPE)

		{

		case TypeOfReward.GRENADE:

			sprite.spriteName = "grende";

			localization.key = "Grenades";

			break;

		case TypeOfReward.BAZOOKA:

			sprite.spriteName = "Bazooka";

			localization.key = "Bazookas";

			break;

		case TypeOfReward.AIR_STRIKE:

			sprite.spriteName = "Airstrick";

			localization.key = "Air_Strikes";

			break;

		case TypeOfReward.SHILED:

			sprite.spriteName = "tank shield button";

			localization.key = "Shields";

			break;

		case TypeOfReward.MEDICAL_KIT:

			sprite.spriteName = "Medical";

			localization.key = "Med_Kits";

			break;

		case TypeOfReward.COIN:

			sprite.spriteName = "Coin";

			localization.key = "Coins";

			break;

		}

	}



	public void SetReward()

	{

		// Appends to whatever the label already holds, e.g. "Grenades" with quantity 5 becomes
		// "Grenades 5". The same text is then passed to arabicSupport.
		lable.text = lable.text + " " + Game.REWARD_QUANTITY + string.Empty;

		arabicSupport.SetText(lable.text);

	}



	private void OnGetBtnClick(GameObject obj)

	{
        GetReward();



        // This runs after GetReward, so the increased counter is already in data when saving.
        SaveData();

        if (RewardAchive != null)
            RewardAchive.Invoke();

		levelScreen.SetActive (true);

		dailyRewardScreen.SetActive (false);

	}



	private void GetReward()

	{

		switch(Game.REWARD_TYPE)

		{

		case TypeOfReward.GRENADE:

			data.Grenades += Game.REWARD_QUANTITY;

			break;

		case TypeOfReward.BAZOOKA:

			data.Bazookas += Game.REWARD_QUANTITY;

			break;

		case TypeOfReward.AIR_STRIKE:

			data.AirStricks += Game.REWARD_QUANTITY;

			break;

		case TypeOfReward.SHILED:

			data.Shields += Game.REWARD_QUANTITY;

				break;

		case TypeOfReward.MEDICAL_KIT:

			data.MedicalKit += Game.REWARD_QUANTITY;

			break;

		case TypeOfReward.COIN:

			data.Coins += Game.REWARD_QUANTITY;

			break;

		}

	}

    public override void OnBackPress()
    {
        
    }


}
