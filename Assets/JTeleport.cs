/*
 * Moves whatever rigidbody enters this trigger to the destination, keeping its own height plus
 * 0.1.
 */
using UnityEngine;

public class JTeleport: MonoBehaviour {
    public Transform dest;


    void OnTriggerEnter(Collider colInfo) {
        Vector3 vec = dest.position;
        vec.y = colInfo.attachedRigidbody.transform.position.y + 0.1f;
        colInfo.attachedRigidbody.transform.position = vec;
    }
}
