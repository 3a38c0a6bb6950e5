/*
 * Turns the speed needle in proportion to speed and rolls odometer wheels from the total distance.
 */
using UnityEngine;

public class JDisplaySpeed : MonoBehaviour {
	
	public JCar car;
	public Transform[] dials;
	public float factor = 1.2f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.localRotation = Quaternion.Euler( 0, car.CurrentSpeed * factor, 0);
		
		int dist = (int)car.TotalDistance;
		// A negative distance wraps into the eight-digit range.
		if (dist < 0) dist = 100000000 + dist;
		
		// The two lowest digits become the fraction that rolls the first wheel.
		int dist2 = dist % 100;
		dist /= 100;
		
		for (int i = 0; i < dials.Length; i++) {
			
			int c = dist % 10;
			
			float ang = (c + dist2 * 0.01f) * 36;
			
			// The fraction carries on while digits are 9: 1999 gives wheels at 359.64° and 71.64°.
			if (c < 9) dist2 = 0;
			
			dist /= 10;
			
			dials[i].localRotation = Quaternion.Euler( -ang, 0, 0 );
		}
		
	}
}
