/*
 * Pulses the attached UILabel's alpha between 0 and 1 forever using a coroutine.
 * ActivateTapToContinue sets the text and restarts the pulse.
 */
using UnityEngine;
using System.Collections;

public class TapToContinue : MonoBehaviour 
{

	UILabel thisLabel;
	public float lerpSpeed;

	void Start ()
	{
		thisLabel = transform.GetComponent<UILabel>();
		StartCoroutine(FadeTapToContinue());
	}
	public void ActivateTapToContinue()
	{
		thisLabel.text = "TAP TO CONTINUE";
		StopAllCoroutines();
		StartCoroutine(FadeTapToContinue());
	}
	private IEnumerator FadeTapToContinue()
	{
		while (true) 
		{
			// PingPong runs over 1/lerpSpeed: with lerpSpeed 2, alpha rises from 0 to 1 in 0.5 s
			// and falls back.
			thisLabel.color = new Color(thisLabel.color.r,thisLabel.color.g,thisLabel.color.b,(Mathf.Lerp(0f,1f,Mathf.PingPong(Time.time,1/lerpSpeed))));
			yield return null;
		}
	}

	void OnDisable()
	{
		StopCoroutine("FadeTapToContinue");
	}
}
