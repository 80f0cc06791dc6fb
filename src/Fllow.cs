/*
 * Makes this object trail a target. Start records the starting offset from the target, and each
 * frame every enabled axis moves toward target plus offset at a capped speed.
 */
using UnityEngine;

public class Fllow : MonoBehaviour
{
    public Transform target;
    /// <summary>
    /// Fixed in Start, so the target must be assigned before then.
    /// </summary>
    float offsetX, offsetY, offsetZ;
    public bool x = true, y = true, z = true;
    public float speedX = 5, speedY = 5, speedZ = 5;
    // Use this for initialization
    void Start ()
    {
        offsetX = transform.position.x - target.position.x;
        offsetY = transform.position.y - target.position.y;
        offsetZ = transform.position.z - target.position.z;
        // Seeds UnityEngine.Random from the clock, so later rolls differ from run to run.
        UnityEngine.Random.InitState ((int) System.DateTime.Now.Ticks);
    }
	
    // Update is called once per frame
    void Update ()
    {
        Vector3 goal = transform.position;
        Vector3 next = transform.position;

        // A disabled axis keeps its current value as the goal, so it does not move.
        if (x) {
            goal.x = target.position.x + offsetX;
        }
        if (y) {
            goal.y = target.position.y + offsetY;
        }
        if (z) {
            goal.z = target.position.z + offsetZ;
        }

        // Snapping once within one frame's step avoids overshooting; with speedX 5 and deltaTime
        // 0.02 the step is 0.1, so a gap of 0.05 closes at once while 0.3 shrinks to 0.2.
        if (GUtil.Distance (goal.x, transform.position.x) < speedX * Time.deltaTime) {
            next.x = goal.x;
        } else {
            next.x = transform.position.x + GUtil.Normalized (goal.x - transform.position.x) * speedX * Time.deltaTime;
        }

        if (GUtil.Distance (goal.y, transform.position.y) < speedY * Time.deltaTime) {
            next.y = goal.y;
        } else {
            next.y = transform.position.y + GUtil.Normalized (goal.y - transform.position.y) * speedY * Time.deltaTime;
        }

        if (GUtil.Distance (goal.z, transform.position.z) < speedZ * Time.deltaTime) {
            next.z = goal.z;
        } else {
            next.z = transform.position.z + GUtil.Normalized (goal.z - transform.position.z) * speedZ * Time.deltaTime;
        }
        transform.position = next;
	
    }
}
