/*
 * Checks that ShakeScreen moves the camera 0.1 on both x and y once per interval for the shake's
 * time and then puts it back, even when a second Shake comes during the first.
 */
using UnityEngine;
using Xunit;

public class ShakeScreenTests : World
{
    [Fact]
    public void JumpsToACornerOnceEveryIntervalThenGoesBack ()
    {
        GameObject cam = new GameObject ("Main Camera");
        cam.AddComponent<Camera> ();
        ShakeScreen shake = cam.AddComponent<ShakeScreen> ();
        shake.interval = 0.25f;
        shake.time = 1;
        cam.transform.position = new Vector3 (1, 2, -10);
        Frames (1);
        shake.Shake ();

        int jumps = 0;
        for (int frame = 0; frame < 60; frame++) { // the shake lasts 1 s
            Frames (1);
            Vector3 moved = cam.transform.position - new Vector3 (1, 2, -10);
            if (moved.x != 0) {
                jumps++;
                // Each jump is 0.1 on both axes with either sign, which puts the camera at a
                // corner around its place.
                Assert.Equal (0.1f, Mathf.Abs (moved.x), 4);
                Assert.Equal (0.1f, Mathf.Abs (moved.y), 4);
            }
            cam.transform.position = new Vector3 (1, 2, -10); // so that each jump shows
        }
        Assert.Equal (3, jumps); // at 0.27 s, 0.53 s and 0.8 s
        Frames (10);
        // The test puts the camera back on every frame, so x 1 here means there are no further
        // jumps after the shake's second.
        Assert.Equal (1, cam.transform.position.x);
    }

    [Fact]
    public void ASecondShakeMidShakeStillGoesBackToWhereItStood ()
    {
        GameObject cam = new GameObject ("Main Camera");
        cam.AddComponent<Camera> ();
        ShakeScreen shake = cam.AddComponent<ShakeScreen> ();
        cam.transform.position = new Vector3 (1, 2, -10);
        Frames (1);
        shake.Shake ();
        Frames (10); // the first jump comes after 0.1 s
        Assert.NotEqual (1, cam.transform.position.x);
        // The second Shake comes while the camera is displaced.
        shake.Shake ();
        Frames (60);
        // The camera goes back to (1, 2), where it stood before the first Shake, not where the
        // second one found it.
        Assert.Equal (1, cam.transform.position.x);
        Assert.Equal (2, cam.transform.position.y);
    }
}
