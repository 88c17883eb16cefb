/*
 * Scrolls the main texture's offset by xSpeed and ySpeed per second of time since the object was
 * enabled.
 */
using UnityEngine;
public class TextureOffset : MonoBehaviour
{
	private Material thisMaterial;
	
	public float xSpeed					= 0.5f;
	public float ySpeed					= 0.5f;
	private float offsetX;
	private float offsetY;
	private float oldTime;
	private float newTime;
	// Use this for initialization
	void Awake ()
	{
		thisMaterial = this.renderer.material;
	}
	void OnEnable()
	{
		// Starting half a second back gives an offset of 0.25 on each axis at the first frame with
		// the default 0.5 speeds.
		oldTime = Time.time - 0.5f;
	}
	// Update is called once per frame
	void Update ()
	{
		
		newTime = Time.time - oldTime;
		offsetX	= (newTime * xSpeed);
		offsetY	= (newTime * ySpeed);
		
		thisMaterial.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
	}
	
}
