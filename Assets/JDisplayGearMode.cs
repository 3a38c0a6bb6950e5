using UnityEngine;

public class JDisplayGearMode : MonoBehaviour {
	
	public JControlledCar car;
	
	private float reading;
	public float factor = 35.0f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Automatic rests at 0 degrees, manual at factor (35 by default).
		reading = 0.8f * reading + 0.2f * (car.automatic? 0: 1) * factor;
		transform.localRotation = Quaternion.Euler( reading, 0, 0 );
	}
}
