using UnityEngine;

public class WheelOffset : GameBehaviour {
	private Material thisMaterial;
	private Vector2 offset = Vector2.zero;
	public float speed = 0.5f;
	
	protected override void AwakeFunction() {
		// Reading renderer.material gives this renderer its own copy, so scrolling it leaves other
		// renderers alone.
		thisMaterial = renderer.material;
	}
	
	protected override void UpdateFunction() {
		// speed is per second, so multiply by Time.deltaTime
		offset.y = (offset.y + speed * Time.deltaTime) % 1.0f;// % 1.0f wraps the offset back to zero
		thisMaterial.mainTextureOffset = offset;
	}
}
