using UnityEngine;

/// <summary>
/// Follows the target on the chosen axes at a fixed speed per axis, keeping the start offset.
/// </summary>
public class Fllow : MonoBehaviour
{
    public Transform target;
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
        Vector3 pos1 = transform.position;
        Vector3 pos2 = transform.position;

        if (x) {
            pos1.x = target.position.x + offsetX;
        }
        if (y) {
            pos1.y = target.position.y + offsetY;
        }
        if (z) {
            pos1.z = target.position.z + offsetZ;
        }

        // Snaps when within one frame's step, to stop overshooting back and forth.
        if (GUtil.Distance (pos1.x, transform.position.x) < speedX * Time.deltaTime) {
            pos2.x = pos1.x;
        } else {
            // Constant speed toward the goal: at speed 5 and 60 fps, about 0.083 units a frame.
            pos2.x = transform.position.x + GUtil.Normalized (pos1.x - transform.position.x) * speedX * Time.deltaTime;
        }

        if (GUtil.Distance (pos1.y, transform.position.y) < speedY * Time.deltaTime) {
            pos2.y = pos1.y;
        } else {
            pos2.y = transform.position.y + GUtil.Normalized (pos1.y - transform.position.y) * speedY * Time.deltaTime;
        }

        if (GUtil.Distance (pos1.z, transform.position.z) < speedZ * Time.deltaTime) {
            pos2.z = pos1.z;
        } else {
            pos2.z = transform.position.z + GUtil.Normalized (pos1.z - transform.position.z) * speedZ * Time.deltaTime;
        }
        transform.position = pos2;
	
    }
}
