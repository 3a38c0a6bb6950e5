using UnityEngine;

/// <summary>
/// The player's car, driven from the Horizontal and Vertical axes.
/// </summary>
public class JControlledCar : JCar {

	public bool automatic = true;
	public float shiftUpRPM = 5000.0f;
	public float shiftDownRPM = 2500.0f;

	void FixedUpdate () {

		HandleMotor (Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical"));

		if (automatic) {
			if (MotorRPM > shiftUpRPM) {
				ShiftUp ();
			} else if (MotorRPM < shiftDownRPM) {
				ShiftDown ();
			}
		}
	}
}
