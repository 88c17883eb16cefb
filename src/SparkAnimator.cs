using UnityEngine;
public class SparkAnimator : MonoBehaviour {
    public Sprite[] sprites;
    public float framesPerSecond;
    SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start () {
        spriteRenderer = renderer as SpriteRenderer;
	}
	
	// Update is called once per frame
    void Update()
    {
        // The frame follows time since level load, e.g. 2.5 s at 8 fps gives frame 20 before
        // wrapping.
        int index = (int)(Time.timeSinceLevelLoad * framesPerSecond);
        // Wraps by the sprite count; sprites must not be empty.
        index = index % sprites.Length;
        spriteRenderer.sprite = sprites[index];
    }
}
