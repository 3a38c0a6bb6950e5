/*
 * Flags the level as failed when this object falls more than 10 units below the object named TRUCK
 * or touches an object named path.
 */
using UnityEngine;

public class CarCollChecker : MonoBehaviour {

	public static bool crashed = false;
	
	Transform truck;
		
	void Start () {
		truck = GameObject.Find ("TRUCK").transform;
	}

	void Update () {

		if (transform.position.y < truck.position.y - 10) {
			
			GameController.LEVELFAIL = true;
				
			}
	
	}

	void OnCollisionEnter(Collision col){


		if (col.gameObject.name == "path") {

			GameController.LEVELFAIL = true;

				
			}
	}

}
