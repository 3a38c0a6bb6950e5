/*
 * Each frame, points this object horizontally toward the finish target, offset by the car's own
 * rotation.
 */
using UnityEngine;

public class JShowDirection: MonoBehaviour {
    public JFinish finish;

    public JCar car;


    void Update() {
        Vector3 point = finish.Target() - car.transform.position;
        point.y = 0;
        // Skips turning once the car is within about 0.32 units of the target.
        if (point.sqrMagnitude < 0.1) {
            return;
        }
        transform.rotation = Quaternion.LookRotation(point) * Quaternion.Inverse(car.transform.rotation);
    }
}
