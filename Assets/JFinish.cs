using UnityEngine;

/// <summary>
/// The level's finish: the truck entering its trigger completes the level.
/// </summary>
public class JFinish : MonoBehaviour {

	/// <summary>
	/// The point the direction arrow shows.
	/// </summary>
	public Vector3 Target () {
		return transform.position;
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.name == "TRUCK") {
			LevelCompleteScript.obj.showLCpage ();
		}
	}
}
