/*
 * Runs the title screen: Start shows it and begins a fade-in, a two-second hold and a fade-out of
 * the title texture, after which the country selection or first-play story screen opens. Start
 * also checks Game.SCREEN_TO_CHANGE and, for the settings, level or challenge targets, opens that
 * screen at once and deactivates this object. Coming back to the level or challenge screens may
 * show the rate-us prompt on every third count, or for challenges raise the ShowAds event.
 */
using UnityEngine;
using System.Collections;

public class TitleScreenScript : MonoBehaviour 
{
	public delegate void ShowVideoAd(bool increaseCoin);
	public static event ShowVideoAd ShowAds;
	public GameObject titleScreen;
	public GameObject indialMenuScreen;
	public GameObject pakMenuScreen;
	public GameObject settingScreen;
	public GameObject indiaLevelScreen;
	public GameObject challengeLevelScreen;
	public GameObject countrySelectionScreen;
	public GameObject storyScreen;
	public GameObject rateUsScreen;
	public UITexture titleUITexture;
	private float alpha = 0;
	private CurrentData data;
	private float changeInAlpha = 0.5f;
	void Start () 
	{
		data = CurrentData.GetInstance();
		titleScreen.SetActive(true);
		StartCoroutine(TitleScreenAnimation());
		if(Game.SCREEN_TO_CHANGE == Game.SETTING_SCREEN)
		{
			settingScreen.SetActive(true);
			// Deactivating this object stops the running fade coroutine, so ScreenActivation does
			// not run.
			gameObject.SetActive(false);
		}
		else if(Game.SCREEN_TO_CHANGE == Game.LEVEL_SCREEN)
		{
			
			if(Game.COUNT != 0 && Game.COUNT%3 == 0 && !data.RateUs)
			{
				rateUsScreen.SetActive(true);
				
			}
			indiaLevelScreen.SetActive(true);
			gameObject.SetActive(false);
		}
		else if(Game.SCREEN_TO_CHANGE == Game.CHALLENGE_SCREEN)
		{
			// An ad takes precedence over the rate-us prompt, and the nonzero check avoids a
			// modulo by zero; for example, COUNT 6 with VIDEO_AD_COUNT 3 shows an ad and no
			// prompt.
			if(Game.VIDEO_AD_COUNT !=0 && Game.COUNT % Game.VIDEO_AD_COUNT == 0 )
			{
				ShowAds(false);
				
			}
			else if (Game.COUNT != 0 && Game.COUNT%3 == 0 && !data.RateUs) 
			{
				rateUsScreen.SetActive(true);
				
			}
			challengeLevelScreen.SetActive(true);
			gameObject.SetActive(false);
		}
	}
	
	void ShowAdvertisement ()
	{
		ShowAds(false);
	}
	IEnumerator TitleScreenAnimation()
	{
		while(alpha < 1)
		{
			titleUITexture.color = new Color(
				titleUITexture.color.r,
				titleUITexture.color.g,
				titleUITexture.color.b,alpha);
			// At 0.5 per second the fade-in takes about two seconds, and so does the fade-out.
			alpha += changeInAlpha * Time.deltaTime;	
			yield return null;
		}
		yield return new WaitForSeconds(2);
		while(alpha>0)
		{
			titleUITexture.color = new Color(
				titleUITexture.color.r,
				titleUITexture.color.g,
				titleUITexture.color.b,alpha);
			alpha -= changeInAlpha * Time.deltaTime;	
			yield return null;
		}
		ScreenActivation();
	}
	private void ScreenActivation()
	{
		if(!data.CountrySelectionStatus)
		{
			countrySelectionScreen.SetActive(true);	
		}
		else if(Game.IS_FIRST_PLAY)
		{
			storyScreen.SetActive(true);
			// Cleared so later visits to this screen skip the story.
			Game.IS_FIRST_PLAY = false;

		}
		titleScreen.SetActive(false);
	}
	public void UnlimitedMoney(GameObject go)
	{
		data.CurrentDataObj.Coins  = 50000;
		data.CurrentDataObj.Dollar = 100000;
	}


}
