/*
 * Turns this object by minus speed degrees about its local x axis every frame.
 */
using UnityEngine;

public class menuwheelrotations : MonoBehaviour {

	public float speed;

	private Vector3 angle = Vector3.zero;

	void Update () {

		angle.x = -speed;

		transform.Rotate(angle);
	
	}
}
