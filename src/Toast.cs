/*
 * Shows a text message, holds it for the given seconds, then fades it out and hides it.
 */
using UnityEngine;
using System.Collections;

public class Toast : MonoBehaviour {

	public UISprite bg;
	public UILabel lable;
	public GameObject obj;
	private bool show = false;
	private float alpha = 1f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void MakeToast(float time, string text) {
		bg.gameObject.SetActive(true);
		lable.gameObject.SetActive(true);
		lable.text = text;
		show = true;
		// Stopping the old fade first lets a new toast restart the timer instead of running two
		// fades.
		StopAllCoroutines();
		alpha = 1f;
		bg.alpha = 1f;
		lable.alpha = 1f;
		StartCoroutine(FadeAnimation(time));
	}

	IEnumerator FadeAnimation(float time) {
		yield return new WaitForSeconds(time);
		while(show){
			FadeEffect();
			yield return null;
		}
	}

	void FadeEffect() {
		Color c = bg.color;
		if(alpha > 0.0f) {
			c.a = Alpha();
			bg.color = c;
			// The label is given the background's color as well as its alpha.
			lable.color = c;
		}
		else {
			show = false;
			bg.gameObject.SetActive(false);
			lable.gameObject.SetActive(false);
			alpha = 1f;
			bg.alpha = 1f;
			lable.alpha = 1f;
		}
	}

	float Alpha() {
		// Alpha falls 0.01 per frame, so a full fade takes about 100 frames.
		alpha -= 0.01f;
		return Mathf.Clamp(alpha, 0.0f, 1.0f);
	}
}
