// The example host: does Unity's part for the game's scripts (screen, scenes, frames, input), starts
// in the splash scene and runs the commands typed on standard input, one a line (see README).
using System;
using System.Threading;
using UnityEngine;

public static class Program {

	public static void Main () {
		// The fixed 800 x 480 screen sets every layout size; for example a shop icon is 152 x 168
		// px.
		Screen.width = 800;
		Screen.height = 480;
		Host.buildScene = Scenes.Build;
		Run ("load splash");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Run (line);
			} catch (Exception e) {
				// When the exception wraps another, the inner message is printed, so a failed line
				// is reported and the loop goes on.
				Console.WriteLine ("skipped: " + line + ": " + (e.InnerException ?? e).Message);
			}
		}
	}

	// Frames run at the game's pace, so web requests answer in game time.
	static void Frame () {
		Host.Frame ();
		Thread.Sleep ((int)(Time.deltaTime * 1000));
	}

	static GameObject Named (string name) {
		GameObject o = Host.objects.Find (g => g.name == name);
		if (o == null) throw new Exception ("no object named " + name);
		return o;
	}

	public static void Run (string line) {
		string[] a = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		// rest is everything after the command word with its spaces kept, so tap and show accept
		// object names containing spaces.
		string rest = line.Substring (line.IndexOf (a[0]) + a[0].Length).Trim ();
		switch (a[0]) {
		case "load":
			Application.LoadLevel (a[1]);
			Frame ();
			break;
		case "frames":
			for (int i = int.Parse (a[1]); i > 0; i--) Frame ();
			break;
		case "tap":
			float x;
			// Two numbers are taken as a screen point. Otherwise rest names an object and its rect
			// centre is tapped; a rect at 10,10 of size 80 x 80 is tapped at 50,50.
			if (a.Length == 3 && float.TryParse (a[1], out x)) {
				Host.mousePosition = new Vector3 (x, float.Parse (a[2]), 0);
			} else {
				Rect r = Named (rest).guiTexture.GetScreenRect ();
				Host.mousePosition = new Vector3 (r.x + r.width / 2, r.y + r.height / 2, 0);
			}
			// The press and the release each get their own frame.
			Host.mouseHeld = true;
			Frame ();
			Host.mouseHeld = false;
			Frame ();
			break;
		case "key":
			Host.keys.Add (a[1]);
			Frame ();
			Host.keys.Remove (a[1]);
			break;
		case "axis":
			// The axis value stays set until changed, and no frame runs.
			Host.axes[a[1]] = float.Parse (a[2]);
			break;
		case "move":
			Named (a[1]).transform.position = new Vector3 (float.Parse (a[2]), float.Parse (a[3]), float.Parse (a[4]));
			break;
		case "hit":
			Named (a[1]).SendMessage ("OnCollisionEnter", new Collision { gameObject = Named (a[2]) });
			break;
		case "enter":
			Named (a[1]).SendMessage ("OnTriggerEnter", Named (a[2]).GetComponent<Collider> ());
			break;
		case "send":
			Named (a[1]).SendMessage (a[2]);
			break;
		case "show":
			Show (Named (rest));
			break;
		case "pref":
			string text = PlayerPrefs.GetString (a[1]);
			// A non-empty string is printed as is; otherwise the int is printed, so a missing key
			// shows 0.
			Console.WriteLine (a[1] + " = " + (text != "" ? text : PlayerPrefs.GetInt (a[1]).ToString ()));
			break;
		default:
			Console.WriteLine ("unknown command: " + a[0]);
			break;
		}
	}

	static void Show (GameObject o) {
		string line = o.name + ": active " + o.activeInHierarchy + ", position " + o.transform.position + ", rotation " + o.transform.rotation.eulerAngles;
		GUITexture texture = o.guiTexture;
		if (texture != null) line += ", texture " + (texture.texture != null ? texture.texture.name : "none") + ", alpha " + texture.color.a;
		if (o.guiText != null) line += ", text " + o.guiText.text;
		Console.WriteLine (line);
	}
}
