/*
 * Reveals the challenge result screen one element per step, in a fixed order from the top anchor
 * to the continue button. Start queues the first step after 0.2 seconds. Each later step needs
 * another call to ActivateNextUI, either directly or half a second after DelayAndActivate.
 */
using UnityEngine;

public class ChallengeVictoryAnimation : MonoBehaviour {
	private int uiCount;
	public GameObject topAnchor;
	public GameObject headShotLabel;
	public GameObject noOfheadShotAchieved;
	public GameObject enemy_1Label;
	public GameObject noOfenemy_1Achieved;
	public GameObject enemy_2Label;
	public GameObject noOfenemy_2Achieved;
	public GameObject enemy_3Label;
	public GameObject noOfenemy_3Achieved;
	public GameObject totalRewardLabel;
	public GameObject scoreAchieved;
	public GameObject grenadeAchieved;
	public GameObject dollarAchieved;
	public GameObject continueButton;

	// Use this for initialization
	void Start () {
		Invoke("ActivateNextUI", 0.2f);
	}
	
	public void ActivateNextUI() {
		uiCount ++;
		switch(uiCount) {
			// Step 1 lands here, and so does any count past 14, which just reactivates topAnchor.
			// For example, the third call raises uiCount to 3 and shows noOfheadShotAchieved.
			default:
				topAnchor.SetActive(true);
				break;

			case 2:
				headShotLabel.SetActive(true);
				break;

			case 3:
				noOfheadShotAchieved.SetActive(true);
				break;

			case 4:
				enemy_1Label.SetActive(true);
				break;

			case 5:
				noOfenemy_1Achieved.SetActive(true);
				break;

			case 6:
				enemy_2Label.SetActive(true);
				break;

			case 7:
				noOfenemy_2Achieved.SetActive(true);
				break;

			case 8:
				enemy_3Label.SetActive(true);
				break;

			case 9:
				noOfenemy_3Achieved.SetActive(true);
				break;

			case 10:
				totalRewardLabel.SetActive(true);
				break;

			case 11:
				scoreAchieved.SetActive(true);
				break;

			case 12:
				grenadeAchieved.SetActive(true);
				break;

			case 13:
				dollarAchieved.SetActive(true);
				break;
				
			case 14:
				continueButton.SetActive(true);
				break;
		}
	}

	public void DelayAndActivate() {
		Invoke("ActivateNextUI", 0.5f);
	}
}
