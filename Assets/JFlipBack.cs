/*
 * Pressing R rights the car: it stops, keeps only its heading, turned 5° per unit of horizontal
 * input, and rises one unit.
 */
using UnityEngine;

public class JFlipBack : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown("r")) {                
            rigidbody.velocity = Vector3.zero;
            Vector3 newRotation = transform.localRotation.eulerAngles;
			newRotation.x = 0;
			newRotation.y = Mathf.Repeat(newRotation.y + Input.GetAxis("Horizontal") * 5, 360);
			newRotation.z = 0;
            transform.localRotation = Quaternion.Euler(newRotation);
            // The lift moves the car clear of the ground before physics resumes.
            transform.localPosition += Vector3.up;
        }
	}
}
