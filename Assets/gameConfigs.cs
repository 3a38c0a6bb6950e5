using UnityEngine;

/// <summary>
/// The game's ad configuration. The ad network is not part of the scripts, so the popup is a plain
/// state (shown, page, position) that is logged.
/// </summary>
public class gameConfigs : MonoBehaviour {

	public static bool ForMobile = true;

	public static string LEVELCOMPLETE_page = "levelcomplete";
	public static string LEVELFAIL_page = "levelfail";

	public static gameConfigs mee;

	public bool popupshown;
	public string popuppage;
	public Vector3 popuppos;

	void Start () {
		mee = this;
	}

	/// <summary>
	/// Shows the page's ad popup unless the No Ads purchase was made.
	/// </summary>
	public void runActions (string page) {
		if (PlayerPrefs.GetString (GameEnums.NoAdsDone) == "true") {
			return;
		}
		popupshown = true;
		popuppage = page;
		print ("ad popup shown: " + page);
	}

	public void setPoupPos (float x, float y, float z) {
		popuppos = new Vector3 (x, y, z);
		print ("ad popup at " + popuppos);
	}

	public void hidePoup () {
		popupshown = false;
		print ("ad popup hidden");
	}

	public static void moreGames () {
		Application.OpenURL ("http://moregames.example/apps/moregames/index.php");
	}
}
