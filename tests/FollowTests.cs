/*
 * Checks that Fllow moves its camera toward the target plus the offset taken in Start, only on the
 * enabled axes, at 5 units a second. It also checks that two Fllow starts do not leave Random
 * drawing the same numbers.
 */
using UnityEngine;
using Xunit;

public class FollowTests : World
{
    [Fact]
    public void KeepsItsOffsetOnTheChosenAxesAtItsSpeed ()
    {
        Transform target = new GameObject ("Digger").transform;
        GameObject cam = new GameObject ("Main Camera");
        cam.transform.position = new Vector3 (1, 2, -10);
        Fllow follow = cam.AddComponent<Fllow> ();
        follow.target = target;
        // With x off, the camera stays at x 1 even though the target's x moves to 5.
        follow.x = false;
        Frames (1); // Start takes the offset

        target.position = new Vector3 (5, -3, 0);
        Frames (1);
        Assert.Equal (2 - 5f / 60, cam.transform.position.y, 4); // speed 5 a second
        Frames (60); // 3 units take 36 frames
        // The goal is the target's y of -3 plus the offset of 2, and from there the camera does
        // not move past it.
        Assert.Equal (-1, cam.transform.position.y);
        Assert.Equal (1, cam.transform.position.x);
        Assert.Equal (-10, cam.transform.position.z);
    }

    [Fact]
    public void LeavesTheRandomRollsDifferentFromRunToRun ()
    {
        Transform target = new GameObject ("Digger").transform;
        new GameObject ("Main Camera").AddComponent<Fllow> ().target = target;
        Frames (1);
        int first = Random.Range (0, int.MaxValue);
        new GameObject ("Main Camera").AddComponent<Fllow> ().target = target; // the next run's camera
        Frames (1);
        // Equal draws would mean that each new Fllow puts Random into the same state.
        Assert.NotEqual (first, Random.Range (0, int.MaxValue));
    }
}
