/*
 * Drives the example game without a real engine by sending text commands through Program.Run and
 * stepping Host.Frame. Each test then checks scenes, named objects, saved prefs, and the
 * achievements and scores recorded by PlayGameServices. Host, PlayerPrefs and PlayGameServices are
 * static and shared, so parallel test runs are disabled for the whole assembly. Load clears that
 * shared state before each scene. The advert tests start a python3 server on a free loopback port
 * and send HTTP through it as a proxy, then poll frames until the asynchronous result appears.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads a scene of example/ and drives it through the example's commands and frames.
public class GameTests {

	/// <summary>
	/// Resolves to four directories above the test binary folder; the stubs/ files are found from
	/// here, so the build output must stay at that depth.
	/// </summary>
	static readonly string root = Path.GetFullPath (Path.Combine (AppContext.BaseDirectory, "../../../.."));

	/// <summary>
	/// Runs once before any member of the class is used, so every test sees an 800 by 480 screen;
	/// the pixel taps below are given in that size.
	/// </summary>
	static GameTests () {
		Screen.width = 800;
		Screen.height = 480;
		Host.buildScene = Scenes.Build;
	}

	/// <summary>
	/// The prefs alternate key and int value, so Load ("level3", "LEVELNO", 3) sets LEVELNO to 3.
	/// An odd count throws on the last key. The prefs are written before the load command so the
	/// scene reads them, and one frame is stepped before any assertion.
	/// </summary>
	static void Load (string scene, params object[] prefs) {
		PlayerPrefs.DeleteAll ();
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt ((string)prefs[i], (int)prefs[i + 1]);
		Host.axes.Clear ();
		PlayGameServices.unlockedAchievements.Clear ();
		PlayGameServices.submittedScores.Clear ();
		Program.Run ("load " + scene);
		Frames (1);
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) Host.Frame ();
	}

	/// <summary>
	/// Returns the first object with exactly that name, or null if none matches.
	/// </summary>
	static GameObject Named (string name) {
		return Host.objects.Find (o => o.name == name);
	}

	/// <summary>
	/// Collects everything the commands write to Console.Out and puts the previous writer back
	/// afterwards.
	/// </summary>
	static string Logged (params string[] commands) {
		StringWriter log = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (log);
		foreach (string command in commands) Program.Run (command);
		Console.SetOut (console);
		return log.ToString ();
	}

	// Starts the ad server's stand-in on a free port with that answer and sends web requests to it.
	static Process Server (string answer) {
		// Binding to port 0 makes the OS pick a free port. The listener is stopped at once so the
		// python server can bind that port instead.
		TcpListener free = new TcpListener (IPAddress.Loopback, 0);
		free.Start ();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop ();
		Process server = Process.Start ("python3", root + "/stubs/moregames.py " + port + " " + answer);
		// Every HttpClient created after this line sends its requests through the server, whatever
		// host the URL names.
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + port);
		// Waits at most 100 × 50 ms, about 5 s, for the server to accept connections. After that
		// it returns anyway, and the test's own asserts decide the result.
		for (int i = 0; i < 100 && !Connects (port); i++) Thread.Sleep (50);
		return server;
	}

	/// <summary>
	/// A refused connection raises SocketException and counts as not listening yet; any other
	/// exception propagates.
	/// </summary>
	static bool Connects (int port) {
		try {
			new TcpClient ("127.0.0.1", port).Close ();
			return true;
		} catch (SocketException) {
			return false;
		}
	}

	/// <summary>
	/// Checks done before each frame and gives up after 500 frames. The 10 ms sleep gives
	/// background requests real time to finish. It never fails by itself; the assert that follows
	/// it does.
	/// </summary>
	static void FramesUntil (Func<bool> done) {
		for (int i = 0; i < 500 && !done (); i++) {
			Host.Frame ();
			Thread.Sleep (10);
		}
	}

	/// <summary>
	/// With no saved level nothing unlocks. Each level from 1 to 5 then appends exactly one id in
	/// order, so later checks must not unlock earlier ids again, which the final count of 5
	/// confirms.
	/// </summary>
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

	[Fact]
	public void SplashShowsTheServedAdvert () {
		// Waits until the advert texture has arrived, then compares its bytes with stubs/main.jpg.
		// A tap at 400,100 opens the URL while staying on the splash; a tap at 740,440 goes to the
		// menu.
		Process server = Server ("1");
		try {
			Load ("splash");
			FramesUntil (() => Named ("New Game Object") != null && Named ("New Game Object").guiTexture.texture != null);
			Assert.Equal (File.ReadAllBytes (root + "/stubs/main.jpg"), Named ("New Game Object").guiTexture.texture.bytes);
			Assert.Contains ("OpenURL http://moregames.example/apps/moregames/index.php", Logged ("tap 400 100"));
			Assert.Equal ("splash", Host.scene);
			Program.Run ("tap 740 440");
			Assert.Equal ("menu", Host.scene);
		} finally {
			server.Kill ();
		}
	}

	[Fact]
	public void SplashGoesToTheMenuWithoutAnAdvert () {
		// Covers both an answer of "0" and a server that has exited with the proxy still pointing
		// at it. In both cases the splash must reach the menu on its own.
		Process server = Server ("0");
		Load ("splash");
		FramesUntil (() => Host.scene == "menu");
		Assert.Equal ("menu", Host.scene);
		server.Kill ();
		server.WaitForExit ();
		Load ("splash");
		FramesUntil (() => Host.scene == "menu");
		Assert.Equal ("menu", Host.scene);
	}

	[Fact]
	public void ShopCreditsOnlyABoughtPack () {
		// A tapped pack credits nothing until GoogleIAB reports it bought. After that, 40000 is
		// added both to the in-memory total and to PLAYERMONEY.
		Load ("shop");
		int coins = GameController.COINSCOLLECTED;
		Program.Run ("tap icon1");
		Assert.Equal (coins, GameController.COINSCOLLECTED);
		GoogleIAB.markBought ("com.timuzsolutions.cartransporter3d.40kcash");
		Program.Run ("tap icon1");
		Assert.Equal (coins + 40000, GameController.COINSCOLLECTED);
		Assert.Equal (coins + 40000, PlayerPrefs.GetInt ("PLAYERMONEY"));
		Program.Run ("tap homebtn_texture");
		Assert.Equal ("menu", Host.scene);

		// A second visit to the shop credits a pack once, not once for each visit.
		Program.Run ("load shop");
		// After the reload the 80k pack brings the total to 120000 above the start. The 40k pack,
		// still marked bought, must not be credited a second time, which would give 160000.
		GoogleIAB.markBought ("com.timuzsolutions.cartransporter3d.80kcash");
		Program.Run ("tap icon2");
		Assert.Equal (coins + 120000, GameController.COINSCOLLECTED);
	}

	[Fact]
	public void FinishCompletesTheLevelOnce () {
		// The car entering the finish alone leaves the completion panel hidden. The truck entering
		// twice must count only once: the total grows by one level score, only level 3's
		// achievement unlocks, and the coin text stays at the saved 70.
		Load ("level3", "LEVELNO", 3, "CT_TOTALSCORE", 500, "PLAYERMONEY", 70);
		Program.Run ("enter finish car");
		Assert.False (Named ("lcbg").activeInHierarchy);
		Program.Run ("enter finish TRUCK");
		Program.Run ("enter finish TRUCK");
		int score = int.Parse (Named ("LevelScore").guiText.text);
		Assert.InRange (score, 3100, 3499);
		Assert.Equal (500 + score, GameController.TOTALSCORE);
		Assert.Equal ("70", Named ("Coins").guiText.text);
		Assert.Equal (new[] { GSConfig.ACH_3 }, PlayGameServices.unlockedAchievements);
		Assert.Equal (4, PlayerPrefs.GetInt ("LEVELNO"));
		// The score is not submitted after 24 frames but is by frame 28; the playnext button and
		// the popup are in place by frame 48.
		Frames (24);
		Assert.Empty (PlayGameServices.submittedScores);
		Assert.False (gameConfigs.mee.popupshown);
		Frames (4);
		Assert.Equal (500 + score, PlayGameServices.submittedScores[0].Value);
		Frames (20);
		Assert.Equal (0.02f, Named ("playnext").transform.position.y);
		Assert.True (gameConfigs.mee.popupshown);
		Assert.Equal (new Vector3 (0.78f, 0.38f, 50), gameConfigs.mee.popuppos);
		Program.Run ("tap playnext");
		Assert.Equal ("truckupgrade", Host.scene);
	}

	[Fact]
	public void FallenCarFailsTheLevelOnce () {
		// At y -10 the level keeps running; at -10.5 it fails. Splitting the log into 2 parts
		// means the fail actions ran exactly once over the five frames.
		Load ("level2", "LEVELNO", 2);
		Program.Run ("move car 0 -10 0");
		Frames (2);
		Assert.False (Named ("crashbg").activeInHierarchy);
		Program.Run ("move car 0 -10.5 0");
		string log = Logged ("frames 5");
		Assert.True (Named ("crashbg").activeInHierarchy);
		Assert.Equal (2, log.Split ("run actions level fail").Length);
		Assert.Equal (gameConfigs.LEVELFAIL_page, gameConfigs.mee.popuppage);
		Program.Run ("tap replaybtn");
		Assert.Equal ("level2", Host.scene);

		// Touching the path fails the level too; after the No Ads purchase no popup is shown.
		PlayerPrefs.SetString (GameEnums.NoAdsDone, "true");
		Frames (1);
		Program.Run ("hit car path");
		Frames (1);
		Assert.True (Named ("crashbg").activeInHierarchy);
		Assert.False (gameConfigs.mee.popupshown);
	}

	[Fact]
	public void DashboardFollowsTheTruck () {
		// dial0 example: a distance of 1234 gives 1234/100%10 = 2 and 34 × 0.01 = 0.34, so -(2.34)
		// × 36 = -84.24, which Mathf.Repeat wraps to 275.76.
		Load ("level1");
		Program.Run ("axis Vertical 1");
		Frames (100);
		JControlledCar car = Named ("TRUCK").GetComponent<JControlledCar> ();
		Assert.True (Named ("TRUCK").transform.position.z > 5);
		Assert.Equal (car.CurrentSpeed * 1.2f, Named ("speedneedle").transform.rotation.eulerAngles.y, 2);
		Assert.True (Named ("rpmneedle").transform.rotation.eulerAngles.y > 0);
		Assert.Equal (1, car.CurrentGear);
		Assert.True (Named ("gearneedle").transform.rotation.eulerAngles.x > 300);
		int distance = (int)car.TotalDistance;
		Assert.Equal (Mathf.Repeat (-(distance / 100 % 10 + distance % 100 * 0.01f) * 36, 360), Named ("dial0").transform.rotation.eulerAngles.x, 2);
	}

	[Fact]
	public void FlipBackKeepsOnlyTheHeading () {
		Load ("level1");
		Transform truck = Named ("TRUCK").transform;
		truck.position = new Vector3 (1, 1, 1);
		truck.rotation = Quaternion.Euler (30, 90, 20);
		truck.rigidbody.velocity = new Vector3 (1, 2, 3);
		Program.Run ("key r");
		Assert.Equal (Vector3.zero, truck.rigidbody.velocity);
		Assert.Equal (2, truck.position.y, 4);
		Vector3 euler = truck.rotation.eulerAngles;
		Assert.Equal (0, euler.x, 3);
		Assert.Equal (90, euler.y, 3);
		Assert.Equal (0, euler.z, 3);
	}

	[Fact]
	public void GhostReplaysTheRecordedRoute () {
		Load ("level1");
		JRecordRoute route = Named ("TRUCK").GetComponent<JRecordRoute> ();
		Program.Run ("axis Vertical 1");
		Program.Run ("axis Horizontal 0.5");
		Frames (10);
		int start = route.GetPos ();
		Program.Run ("send ghosts DoSpawn");
		Frames (20);
		int end = route.GetPos ();
		Program.Run ("send ghosts DoSpawn");
		GameObject ghost = Named ("ghost(Clone)");
		Assert.True (ghost.activeInHierarchy);
		for (int stamp = start; stamp <= end; stamp++) {
			Frames (1);
			Vector3 expected = route.GetHistory (stamp + 1).pos;
			Assert.Equal (expected.x, ghost.transform.position.x, 4);
			Assert.Equal (expected.z, ghost.transform.position.z, 4);
		}
		Assert.Contains (ghost, Host.objects);
		Frames (1);
		Assert.DoesNotContain (ghost, Host.objects);
	}

	[Fact]
	public void ArrowPointsToTheFinishFromTheTruck () {
		// With the truck turned to a 30 degree yaw, the arrow must show a yaw of 15 after one
		// frame.
		Load ("level1");
		Named ("TRUCK").transform.rotation = Quaternion.Euler (0, 30, 0);
		Frames (1);
		Assert.Equal (15, Named ("arrow").transform.rotation.eulerAngles.y, 2);
	}
}
