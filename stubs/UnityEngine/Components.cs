// Stand-in for the Unity 4 engine, not the engine: the components the game's scripts use, with no
// renderer, sound or physics engine behind them.
namespace UnityEngine {

	// No parenting: local is world.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate (Vector3 eulerAngles) {
			rotation = rotation * Quaternion.Euler (eulerAngles);
		}
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);

		// As for the zero-scale textures the scripts lay out: pixelInset moved by the position times the screen size.
		public Rect GetScreenRect () {
			Vector3 p = transform.position;
			return new Rect (pixelInset.x + p.x * Screen.width, pixelInset.y + p.y * Screen.height, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
	}

	public static class GUI {
		// True when a tap is released inside position, given from the top-left.
		public static bool Button (Rect position, string text) {
			return Input.GetMouseButtonUp (0) && position.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public class Texture : Object {
		public byte[] bytes;
	}

	public class Texture2D : Texture {}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		public void Play () {
			isPlaying = clip != null;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component {
		public Rigidbody attachedRigidbody { get { return rigidbody; } }
	}

	public class Collision {
		public GameObject gameObject;
	}
}
