using UnityEngine;

/// <summary>
/// Replays a recorded route by copying each stored pose, velocity and gear into this car every
/// physics step.
/// </summary>
public class JGhostCar : JCar {
	
	public JRecordRoute playback;
	public int playbackPos;
	public int endPos;
	
	/// <summary>
	/// Places the ghost at the start stamp and activates it, or destroys it if that stamp is
	/// invalid.
	/// </summary>
	public void Activate( int startStamp, int endStamp ) {
		playbackPos = startStamp;
		endPos = endStamp;
		if (playback.IsValid(playbackPos)) {
			JCarPoint point = playback.GetHistory(playbackPos);
			
			transform.localPosition = point.pos;
			transform.localRotation = point.rot;
			
			gameObject.SetActiveRecursively(true);
		}
		else {
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		if (playback == null) return;
		
		float steer = 0;
		float accel = 0;
		int gear = CurrentGear;
		
		// endStamp is inclusive: the car is removed only after passing it.
		if (playbackPos > endPos) {
			Destroy(gameObject);
			return;
		}
		
		JCarPoint point = playback.GetHistory(playbackPos++);
		steer = point.steer;
		accel = point.accel;
		gear = point.gear;
		
		transform.localPosition = point.pos;
		transform.localRotation = point.rot;
		rigidbody.velocity = point.vel;
		
		// The car shifts toward the recorded gear by comparing it with CurrentGear.
		if (gear > CurrentGear) {
			ShiftUp();
		}
		else if (gear < CurrentGear) {
			ShiftDown();
		}

		HandleMotor( steer, accel );
	}
}
