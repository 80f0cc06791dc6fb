/*
 * Jitters the attached camera around a saved rest position. Shake starts it, Update jumps every
 * interval seconds, and StopShake, scheduled time seconds later, restores the rest position.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShakeScreen : MonoBehaviour
{
    Vector3 pos;
    Camera cam;
    bool IsShake;
    float lastShake;
    public float interval = 0.1f;
    public float Value = 0.1f;
    public float time = .5f;

    void Start ()
    {
        cam = GetComponent<Camera> ();
    }

    void Update ()
    {
        if (IsShake) {
            if (Time.time > lastShake + interval) {
                lastShake = Time.time;
                List<float> offsets = new List<float> ();
                offsets.Add (-Value);
                offsets.Add (Value);
                int a = UnityEngine.Random.Range (0, 2);
                int b = UnityEngine.Random.Range (0, 2);
                // Each axis independently takes -Value or +Value, so the camera lands on one of
                // four corners around pos.
                cam.transform.position = pos + new Vector3 (offsets [a], offsets [b], 0);
            }
        }
    }

    public void StopShake ()
    {
        IsShake = false;
        cam.transform.position = pos;
    }

    public void Shake ()
    {
        // pos is saved only when not already shaking, so overlapping calls keep the true rest
        // position.
        if (!IsShake) {
            pos = cam.transform.position;
        }
        IsShake = true;
        Invoke ("StopShake", time);
    }
}
