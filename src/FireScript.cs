/*
 * Loops a sprite animation while enabled: OnEnable repeats ChangeFireSprite every frameSpeed
 * seconds and OnDisable cancels it and rewinds to frame 0.
 */
using UnityEngine;

public class FireScript : MonoBehaviour {

	public Sprite[] fireSprite;
	public float frameSpeed;
	public int frameIndex;

	private SpriteRenderer thisSprite;

	// Use this for initialization
	void Start () {
		thisSprite = GetComponent<SpriteRenderer>();
	}

	void OnEnable () {
		InvokeRepeating("ChangeFireSprite", 0.01f, frameSpeed);
	}
	void OnDisable () {
		CancelInvoke("ChangeFireSprite");
		frameIndex = 0;
	}

	void ChangeFireSprite() {
		// With 4 sprites the shown index runs 1, 2, 3, 0, 1.
		if (frameIndex >= fireSprite.Length-1){
			frameIndex = 0;
		}else{
			frameIndex ++;
		} 
		thisSprite.sprite = fireSprite[frameIndex];
	}
}
