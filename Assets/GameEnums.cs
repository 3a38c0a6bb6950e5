/// <summary>
/// PlayerPrefs keys shared by the scripts.
/// </summary>
public class GameEnums {

	public static string NoAdsDone = "NoAdsDone";

	// LevelCompleteScript saves the level reached under "LEVELNO".
	public static string LevelsUnlocked = "LEVELNO";
}
