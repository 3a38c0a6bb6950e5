// Stand-in for the Unity 4 engine, not the engine: screen, input, time, scenes, saved values, logs,
// resources and web requests, the input and screen set by the host (see Host).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {

	public static class Screen {
		public static int width, height;
	}

	public static class Input {
		public static Vector3 mousePosition { get { return Host.mousePosition; } }

		public static bool GetMouseButtonDown (int button) {
			return Host.mouseHeld && !Host.mouseWasHeld;
		}

		public static bool GetMouseButtonUp (int button) {
			return !Host.mouseHeld && Host.mouseWasHeld;
		}

		public static bool GetKeyDown (string name) {
			return Host.keys.Contains (name) && !Host.keysWere.Contains (name);
		}

		public static float GetAxis (string axisName) {
			float value;
			Host.axes.TryGetValue (axisName, out value);
			return value;
		}
	}

	// A fixed step: every frame is one physics step.
	public static class Time {
		public static float time;
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Application {
		// The scene changes at the end of the frame.
		public static void LoadLevel (string name) {
			Host.nextScene = name;
		}

		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}
	}

	// Kept in memory.
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) {
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static string GetString (string key) {
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Resources {
		// A texture from the Resources folder beside the game's assembly.
		public static Object Load (string path) {
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			return File.Exists (file) ? new Texture2D { name = path, bytes = File.ReadAllBytes (file) } : null;
		}
	}

	public class WWWForm {
		internal Dictionary<string, string> fields = new Dictionary<string, string> ();

		public void AddField (string fieldName, string value) {
			fields[fieldName] = value;
		}
	}

	// A real HTTP request, a POST when a form is given; a coroutine that yields it waits until it is done.
	public class WWW {
		public string error, data;
		public Texture2D texture;
		public volatile bool isDone;

		public WWW (string url, WWWForm form = null) {
			Task.Run (async () => {
				try {
					using (HttpClient client = new HttpClient ()) {
						HttpResponseMessage response = form == null ? await client.GetAsync (url) : await client.PostAsync (url, new FormUrlEncodedContent (form.fields));
						byte[] body = await response.Content.ReadAsByteArrayAsync ();
						if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
						data = System.Text.Encoding.UTF8.GetString (body);
						texture = new Texture2D { name = url, bytes = body };
					}
				} catch (Exception e) {
					error = e.Message;
				}
				isDone = true;
			});
		}
	}
}
