using UnityEngine;

public enum JWheelType { Front, Back, All }

/// <summary>
/// One recorded step of a car's drive, as JRecordRoute keeps it and JGhostCar replays it.
/// </summary>
public struct JCarPoint {
	public Vector3 pos;
	public Quaternion rot;
	public Vector3 vel;
	public float steer;
	public float accel;
	public int gear;
}

/// <summary>
/// A car's motor and gearbox. No physics engine runs the scripts' wheels here, so HandleMotor
/// pushes the body along its forward direction and turns it about its up axis.
/// </summary>
public class JCar : MonoBehaviour {

	public JWheelType wheelDrive = JWheelType.Back;
	public bool MotorRunning = true;

	// Metres per second gained each second at full accel, and degrees turned each second at full steer.
	public float power = 8.0f;
	public float turnSpeed = 60.0f;
	public float idleRPM = 800.0f;
	public float[] gearRatios = { 3.5f, 2.2f, 1.5f, 1.1f, 0.85f };

	int gear;
	float rpm;
	float distance;

	public float CurrentSpeed { get { return rigidbody.velocity.magnitude * 3.6f; } }
	public int CurrentGear { get { return gear; } }
	public float MotorRPM { get { return rpm; } }
	public float TotalDistance { get { return distance; } }

	public void ShiftUp () {
		if (gear < gearRatios.Length - 1) gear++;
	}

	public void ShiftDown () {
		if (gear > 0) gear--;
	}

	protected void HandleMotor (float steer, float accel) {

		JRecordRoute route = GetComponent<JRecordRoute> ();
		if (route != null) {
			JCarPoint point;
			point.pos = transform.position;
			point.rot = transform.rotation;
			point.vel = rigidbody.velocity;
			point.steer = steer;
			point.accel = accel;
			point.gear = gear;
			route.Record (point);
		}

		float step = Time.fixedDeltaTime;
		transform.Rotate (new Vector3 (0, steer * turnSpeed * step, 0));
		rigidbody.velocity += transform.forward * (accel * power * step);

		rpm = idleRPM + CurrentSpeed * gearRatios[gear] * 30;
		distance += rigidbody.velocity.magnitude * step;
	}
}
