using UnityEngine;

public class TankHealthGUI : MonoBehaviour {

	/************************************************
	 *	Tank Health GUI
	 * 
	 *  This script will control the location of the
	 *  tank GUI.
	************************************************/
	
	private Transform trans;
	public UISprite healthBar;
	public Transform parentTrans;
	public Camera cam;
	private Vector3 wantedPosition;

	private void Awake() {
		trans = transform;
	}
	
	private void Update() {	
		/* Check to see if the tank is destroyed */
		if(parentTrans) {
			
			/* Convert the world co-ordinates to screen co-ordinates
			and place the tank health accordingly */
			wantedPosition = cam.WorldToViewportPoint(parentTrans.position);
			// Viewport coordinates run 0 to 1, so this suits a UI camera using the same normalised
			// space.
			trans.position = wantedPosition;
		}
	}
}
