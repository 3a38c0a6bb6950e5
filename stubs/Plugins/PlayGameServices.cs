// Stand-in for the Play Games sign-in plug-in, not the service: authenticate signs in at once; it
// logs each call and keeps the unlocked achievements and submitted scores for a caller to read.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GPGManager {
	public static Action<string> authenticationSucceededEvent;
}

public static class PlayGameServices {
	public static List<string> unlockedAchievements = new List<string> ();
	public static List<KeyValuePair<string, long>> submittedScores = new List<KeyValuePair<string, long>> ();
	static bool signedIn;

	public static void init (string appId, bool first, bool second, bool third) {
		Debug.Log ("play games: init");
	}

	public static void authenticate () {
		Debug.Log ("play games: signed in");
		signedIn = true;
		GPGManager.authenticationSucceededEvent?.Invoke ("player");
	}

	public static bool isSignedIn () {
		return signedIn;
	}

	public static void unlockAchievement (string achievementId, bool showNotification) {
		Debug.Log ("play games: achievement " + achievementId);
		unlockedAchievements.Add (achievementId);
	}

	public static void submitScore (string leaderboardId, long score) {
		Debug.Log ("play games: score " + score + " to " + leaderboardId);
		submittedScores.Add (new KeyValuePair<string, long> (leaderboardId, score));
	}

	public static void showLeaderboard (string leaderboardId, GPGLeaderboardTimeScope timeScope) {
		Debug.Log ("play games: leaderboard " + leaderboardId);
	}

	public static void showAchievements () {
		Debug.Log ("play games: achievements");
	}
}
