/*
 * Registers for Google Cloud Messaging in Start; the Awake handler, attached first, stores the
 * returned ID in CurrentData.GCMID.
 */
using UnityEngine;
using Prime31;


public class GoogleCloudMessagingUI : Prime31.MonoBehaviourGUI
{
	private string _registrationId;

	// Use this for initialization
	void Start ()
	{
		GoogleCloudMessaging.register( "YOUR_GCM_SENDER_ID" );

	}

	void Awake(){
		GoogleCloudMessagingManager.registrationSucceededEvent += regId => CurrentData.GetInstance().GCMID = _registrationId = regId;
	}
}
