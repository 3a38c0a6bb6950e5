using UnityEngine;

/// <summary>
/// The level scene's controller: reads the saved money, total score and level back when the level
/// starts, and shows the fail page the first time LEVELFAIL is set.
/// </summary>
public class GameController : MonoBehaviour {

	public static int COINSCOLLECTED;
	public static bool LEVELFAIL;
	public static int LEVELSCORE;
	public static int TOTALSCORE;
	public static int currentLevel = 1;
	public static bool timeup;

	bool failshown;

	void Start () {
		COINSCOLLECTED = PlayerPrefs.GetInt ("PLAYERMONEY");
		TOTALSCORE = PlayerPrefs.GetInt ("CT_TOTALSCORE");
		currentLevel = PlayerPrefs.GetInt ("LEVELNO", 1);
		LEVELFAIL = false;
		timeup = false;
	}

	void Update () {

		// CarCollChecker sets LEVELFAIL on every frame while the car is down, and the fail page has
		// no guard of its own.
		if (LEVELFAIL && !failshown) {
			failshown = true;
			LevelFailScript.obj.showLFpage ();
		}
	}
}
