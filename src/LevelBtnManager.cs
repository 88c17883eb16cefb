/// <summary>
/// Level button manager.
/// </summary>

using UnityEngine;

/// <summary>
/// Sets up one main level button: lock or play state, medal sprite and medal count.
/// </summary>
public class LevelBtnManager : MonoBehaviour
{
	#region fields

	/* The lock sprite. */
	public GameObject lockSprite;

	/* The play lable. */
	public GameObject playLable;

	/* The achive batch lable. */
	public UILabel achiveBatchLable;

	/* The batch. */
	public UISprite batch;

	/* The main level no. */
	public int mainLevelNo;

	/* The current dataobj. */
	private Data data;

	/* The main level. */
	private MainLevelData mainLevel;

	#endregion fields

	// Use this for initialization

	#region methods

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnEnable ()
	{

		// Refreshed on every enable so a change of country or progress is shown on return.
		data = CurrentData.GetInstance ().CurrentDataObj;
		
		mainLevel = data.GetMainLevelData (mainLevelNo);

		SetData ();
	}

	void SetData ()
	{
		// Recomputes this level's stored state before its unlock status and medal count are read.
		mainLevel.SetMainLevelData ();

		if (mainLevel.LeveUnlockStatus) {
		
			lockSprite.SetActive (false);

			playLable.SetActive (true);
		
			batch.spriteName = "Medal_A";

		} else {
		
			lockSprite.SetActive (true);

			playLable.SetActive (false);
		}


		// Three medals per sub-level, so 2 sub-levels give a maximum of 6.
		achiveBatchLable.text = mainLevel.NoOfMedalsEarned + "/" + mainLevel.GetNoOfSubLevels () * 3;
	}


	#endregion methods
}
