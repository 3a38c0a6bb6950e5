/*
 * Holds leaderboard and achievement ID strings, starts Play Games on mobile builds, and records a
 * successful sign-in in a static flag. Start subscribes to the authentication event and OnDisable
 * unsubscribes, both only when gameConfigs.ForMobile is set. checkAchievments unlocks the one
 * achievement that matches the stored count of unlocked levels.
 */
using UnityEngine;



public class GSConfig : MonoBehaviour {

	public static string LB_1 = "YOUR_LEADERBOARD_ID";

	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";

	public static bool isSignG;

	void Start () {
		if (gameConfigs.ForMobile) {
			PlayGameServices.init ("YOUR_PLAY_GAMES_APP_ID", true, true, true);
			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		}
	}

	void Update () {
	}

	void OnDisable(){

		if (gameConfigs.ForMobile) {
			GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		}

	}

	void authenticationSucceededEvent( string param ){

		isSignG = true;
	
	}

	public static void checkAchievments(){

		if (gameConfigs.ForMobile) {
			// Only stored counts 1 to 5 map to an achievement; any other value, including the
			// default 0 when the key is missing, unlocks nothing.
			if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 1) {
				PlayGameServices.unlockAchievement (ACH_1, true);
			} else if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 2) {
				PlayGameServices.unlockAchievement (ACH_2, true);
			} else if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 3) {
				PlayGameServices.unlockAchievement (ACH_3, true);
			} else if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 4) {
				PlayGameServices.unlockAchievement (ACH_4, true);
			} else if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 5) {
				PlayGameServices.unlockAchievement (ACH_5, true);
			}
		}
	}

}
