/*
 * Turns a dial to show the car's drive type, easing toward the new angle each frame.
 */
using UnityEngine;

public class JDisplayDrive : MonoBehaviour {
	
	public JCar car;
		
	private float reading;
	public float factor = 51.0f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		int drive = 0;
		
		switch( car.wheelDrive ) {
			case JWheelType.Front:
				drive = 0; break;
			case JWheelType.Back:
				drive = 2; break;
			case JWheelType.All:
				drive = 1; break;
		}
		
		// Front, all and back map to 0, 1 and 2; with factor 51, back aims at 102°, moving 20%
		// nearer each frame: 20.4, then 36.7.
		reading = 0.8f * reading + 0.2f * drive * factor;
		transform.localRotation = Quaternion.Euler( reading, 0, 0 );
	}
}
