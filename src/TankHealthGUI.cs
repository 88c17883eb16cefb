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
			// The UI camera drawing this bar's layer turns the viewport point back into a world
			// position on the UI plane.
			wantedPosition = NGUITools.FindCameraForLayer(gameObject.layer).ViewportToWorldPoint(wantedPosition);
			wantedPosition.z = 0f;
			trans.position = wantedPosition;
		}
	}
}
