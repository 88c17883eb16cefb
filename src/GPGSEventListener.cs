using UnityEngine;

/// <summary>
/// Passes the Play Games sign-in on to the menus: AuthentiacationSuccess is raised with the player
/// id when authenticate succeeds. It listens from the first use of the class on.
/// </summary>
public class GPGSEventListener {
	public delegate void AuthenticationAction(string playerId);

	public static event AuthenticationAction AuthentiacationSuccess;

	static GPGSEventListener() {
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
	}

	static void authenticationSucceededEvent(string playerId) {
		if(AuthentiacationSuccess != null)
			AuthentiacationSuccess(playerId);
	}
}
