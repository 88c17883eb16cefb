// Stand-in for the Prime31 Play Game Services plug-in (not the real plug-in): sign-in that succeeds on authenticate, recording the scores and achievements posted while signed in.
using System;
using System.Collections.Generic;

public static class PlayGameServices {
	/// <summary>Stand-in only: the player id the sign-in reports.</summary>
	public const string LocalPlayerId = "gpgs-local-player";
	/// <summary>Stand-in only: every post and view request made while signed in, e.g. "submitScore ID 120".</summary>
	public static readonly List<string> Posted = new List<string>();

	static bool signedIn;

	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews) { }

	public static void authenticate() {
		signedIn = true;
		Console.WriteLine("GPGS authenticate " + LocalPlayerId);
		GPGManager.authenticationSucceeded(LocalPlayerId);
	}

	public static bool isSignedIn() { return signedIn; }
	public static void signOut() { signedIn = false; Console.WriteLine("GPGS signOut"); }

	public static GPGPlayerInfo getLocalPlayerInfo() {
		return signedIn ? new GPGPlayerInfo { playerId = LocalPlayerId } : null;
	}

	public static void submitScore(string leaderboardId, long score) { Post("submitScore " + leaderboardId + " " + score); }
	public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { Post("unlockAchievement " + achievementId); }
	public static void incrementAchievement(string achievementId, int numSteps) { Post("incrementAchievement " + achievementId + " " + numSteps); }
	public static void showLeaderboards() { Post("showLeaderboards"); }
	public static void showAchievements() { Post("showAchievements"); }

	// Without a signed-in player the service takes nothing: the call is printed as dropped and not recorded.
	static void Post(string what) {
		Console.WriteLine("GPGS " + what + (signedIn ? "" : " (not signed in: dropped)"));
		if (signedIn)
			Posted.Add(what);
	}
}

public static class GPGManager {
	/// <summary>Raised with the player id when authenticate signs the player in.</summary>
	public static event Action<string> authenticationSucceededEvent;

	internal static void authenticationSucceeded(string playerId) {
		if (authenticationSucceededEvent != null)
			authenticationSucceededEvent(playerId);
	}
}

public class GPGPlayerInfo {
	public string playerId;
}
