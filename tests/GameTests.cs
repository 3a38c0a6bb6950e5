using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	[Fact]
	public void AchievementsFollowTheSavedLevel () {
		PlayerPrefs.DeleteAll ();
		PlayGameServices.unlockedAchievements.Clear ();
		GSConfig.checkAchievments ();
		Assert.Empty (PlayGameServices.unlockedAchievements);
		string[] ids = { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3, GSConfig.ACH_4, GSConfig.ACH_5 };
		for (int level = 1; level <= 5; level++) {
			PlayerPrefs.SetInt ("LEVELNO", level);
			GSConfig.checkAchievments ();
			Assert.Equal (ids[level - 1], PlayGameServices.unlockedAchievements[level - 1]);
		}
		Assert.Equal (5, PlayGameServices.unlockedAchievements.Count);
	}
}
