using UnityEngine;

public class JDisplayRPM : MonoBehaviour {
	
	public JCar car;
	
	private float reading;
	public float factor = 0.0372f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// A stopped motor eases to zero; 3000 RPM settles near 111.6 degrees.
		reading = 0.8f * reading + 0.2f * (car.MotorRunning? car.MotorRPM * factor: 0);
		transform.localRotation = Quaternion.Euler( 0, reading, 0 );
	}
}
