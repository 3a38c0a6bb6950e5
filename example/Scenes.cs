// Does Unity's part for the game's scripts: builds each scene's objects in code, named as the
// scripts find them (no scene files).
using UnityEngine;

public static class Scenes {

	public static void Build (string name) {
		if (name == "splash") {
			new GameObject ("ImageLoader").AddComponent<ImageLoader> ();
		} else if (name == "menu") {
			new GameObject ("wheel").AddComponent<menuwheelrotations> ().speed = 5;
			new GameObject ("GSConfig").AddComponent<GSConfig> ();
		} else if (name == "shop") {
			Textures ("pagebg", "icon1", "icon2", "icon3", "icon4", "icon5", "itext1", "itext2", "itext3", "itext4", "itext5", "homebtn_texture", "moneybag");
			Texts ("Coins");
			new GameObject ("shop").AddComponent<BuyCashScript> ();
		} else if (name.StartsWith ("level")) {
			Level ();
		}
	}

	static void Textures (params string[] names) {
		foreach (string name in names) {
			GameObject o = new GameObject (name);
			o.transform.localScale = Vector3.zero;
			o.AddComponent<GUITexture> ().texture = new Texture2D { name = name };
		}
	}

	static void Texts (params string[] names) {
		foreach (string name in names) new GameObject (name).AddComponent<GUIText> ();
	}

	static GameObject Body (string name, float x, float y, float z) {
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, z);
		o.AddComponent<Rigidbody> ();
		o.AddComponent<Collider> ();
		return o;
	}

	static void Level () {
		new GameObject ("GameController").AddComponent<GameController> ();
		new GameObject ("gameConfigs").AddComponent<gameConfigs> ();
		Textures ("blackbg2", "lcbg", "lcCar", "facebookshare", "moregames_lc", "playnext", "leaderboards_texture", "achievements_texture", "homebtn_texture");
		Texts ("TotalScore", "LevelScore", "Coins");
		new GameObject ("levelcomplete").AddComponent<LevelCompleteScript> ();
		Textures ("blackbg", "crashbg", "moregames_texture", "replaybtn");
		new GameObject ("levelfail").AddComponent<LevelFailScript> ();
		new GameObject ("GSConfig").AddComponent<GSConfig> ();

		GameObject truck = Body ("TRUCK", 0, 0, 0);
		JRecordRoute route = truck.AddComponent<JRecordRoute> ();
		JControlledCar car = truck.AddComponent<JControlledCar> ();
		truck.AddComponent<JFlipBack> ();
		Body ("car", 0, 2, 0).AddComponent<CarCollChecker> ();
		new GameObject ("path").AddComponent<Collider> ();

		GameObject finish = Body ("finish", 100, 0, 100);
		JShowDirection arrow = new GameObject ("arrow").AddComponent<JShowDirection> ();
		arrow.finish = finish.AddComponent<JFinish> ();
		arrow.car = car;
		GameObject destination = new GameObject ("teleportdest");
		destination.transform.position = new Vector3 (-50, 5, 0);
		Body ("teleport", 0, 0, 50).AddComponent<JTeleport> ().dest = destination.transform;

		JDisplaySpeed speed = new GameObject ("speedneedle").AddComponent<JDisplaySpeed> ();
		speed.car = car;
		speed.dials = new Transform[5];
		for (int i = 0; i < speed.dials.Length; i++) speed.dials[i] = new GameObject ("dial" + i).transform;
		new GameObject ("rpmneedle").AddComponent<JDisplayRPM> ().car = car;
		new GameObject ("gearneedle").AddComponent<JDisplayGear> ().car = car;
		new GameObject ("gearmodeneedle").AddComponent<JDisplayGearMode> ().car = car;
		new GameObject ("driveneedle").AddComponent<JDisplayDrive> ().car = car;

		GameObject sound = new GameObject ("coinsound");
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<PlayCoinSound> ().coinsound = new AudioClip { name = "coin" };

		GameObject ghost = Body ("ghost", 0, 0, 0);
		JSpawnGhosts spawner = new GameObject ("ghosts").AddComponent<JSpawnGhosts> ();
		spawner.original = ghost.AddComponent<JGhostCar> ();
		spawner.original.playback = route;
		spawner.record = route;
		ghost.SetActive (false);
	}
}
