/*
 * Each DoSpawn call marks the current record position; from the second call on, it also spawns a
 * ghost activated over the span since the previous mark.
 */
using UnityEngine;

public class JSpawnGhosts : MonoBehaviour {
    public JGhostCar original;
    public JRecordRoute record;
    /// <summary>
    /// -1 means no mark yet, so the first call only saves a position.
    /// </summary>
    int lastSaved = -1;


    void Spawn(int startStamp, int endStamp) {
        JGhostCar ghost = Object.Instantiate(original) as JGhostCar;
        ghost.Activate(startStamp, endStamp);
    }


    public void DoSpawn() {
        int pos = record.GetPos();
        if (lastSaved >= 0) {
            Spawn(lastSaved, pos);
        }
        lastSaved = pos;
    }
}
