using UnityEngine;

public class JDisplayGear : MonoBehaviour {
	
	public JCar car;
	
	private float reading;
	public float factor = -36.0f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Eased like the drive needle; gear 3 settles at -108 degrees.
		reading = 0.8f * reading + 0.2f * car.CurrentGear * factor;
		transform.localRotation = Quaternion.Euler( reading, 0, 0 );
	}
}
