/*
 * Reveals the victory screen one element per step: top anchor, reward text, one reward group,
 * medals, victory star, the earned objective stars, then the continue button. Start queues the
 * first step, and each later step needs another ActivateNextUI call, either directly or through
 * DelayAndActivate.
 */
using UnityEngine;

public class VictoryScreenAnimation : MonoBehaviour {
	private int uiCount;
	public int totalRewardCount;
	public bool objective1Medal;
	public bool objective2Medal;
	public GameObject topAnchor;
	public GameObject totalRewardText;
	public GameObject gcdReward;
	public GameObject gcReward;
	public GameObject gdReward;
	public GameObject cdReward;
	public GameObject cReward;
	public GameObject dReward;
	public GameObject medals;
	public GameObject victoryStar;
	public GameObject objective1Star;
	public GameObject objective2Star;
	public GameObject continueButton;

	// Use this for initialization
	void Start () {
		Invoke("ActivateNextUI", 0.2f);
	}

	public void ActivateNextUI() {
		uiCount++;
		switch(uiCount) {
			default:
				topAnchor.SetActive(true);
				break;

			case 2:
				totalRewardText.SetActive(true);
				break;

			case 3:
				// Only one reward group is shown. Any count that matches none of the listed
				// RewardState values shows gcdReward.
				switch (totalRewardCount) {
					default:
						gcdReward.SetActive(true);
						break;

					case (int)RewardState.GrenadeCoin:
						gcReward.SetActive(true);
						break;

					case (int)RewardState.GrenadeDollar:
						gdReward.SetActive(true);
						break;

					case (int)RewardState.CoinDollar:
						cdReward.SetActive(true);
						break;

					case (int)RewardState.Coin:
						cReward.SetActive(true);
						break;

					case (int)RewardState.Dollar:
						dReward.SetActive(true);
						break;
				}
				break;

			case 4:
				medals.SetActive(true);
				break;

			case 5:
				victoryStar.SetActive(true);
				break;

			case 6:
				// With both medals, step 6 shows objective1Star, step 7 shows objective2Star and
				// step 8 shows the button. With only objective2Medal, step 6 shows its star and
				// clears the flag, so step 7 shows the button.
				if(objective1Medal) {
					objective1Star.SetActive(true);
				}else if(objective2Medal) {
					objective2Star.SetActive(true);
					objective2Medal = false;
				}else {
					continueButton.SetActive(true);
				}
				break;

			case 7:
				if(objective2Medal){
					objective2Star.SetActive(true);
				} else {
					continueButton.SetActive(true);
				}
				break;

			case 8:
				continueButton.SetActive(true);
				break;
		}
	}

	public void DelayAndActivate() {
		Invoke("ActivateNextUI", 0.5f);
	}
}
