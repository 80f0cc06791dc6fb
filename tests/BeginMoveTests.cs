/*
 * Drives a BeginMove from x 0 to its right bound and back, checking its position, its facing
 * through the sign of localScale.x and its wait at the edge. It also checks that StopManager halts
 * both the movement and the Animator on a child object.
 */
using UnityEngine;
using Xunit;

public class BeginMoveTests : World
{
    [Fact]
    public void MovesToTheBoundWaitsTurnsAndStops ()
    {
        new GameObject ("StopManager").AddComponent<StopManager> ();
        GameObject rock = new GameObject ("MovingRock");
        BeginMove move = rock.AddComponent<BeginMove> ();
        move.startDirection = Move_Direction.right;
        move.LeftMax = -1;
        move.RightMax = 1;
        move.edgeWaitTime = 0.5f;
        move.IsLookDirection = true;
        GameObject body = new GameObject ("Body");
        body.transform.parent = rock.transform;
        Animator anim = body.AddComponent<Animator> ();

        Frames (3); // two physics steps of 0.02 s at 10 units/s
        Assert.Equal (0.4f, rock.transform.position.x, 4);
        // With IsLookDirection set, moving right mirrors the rock to localScale.x -1.
        Assert.Equal (-1, rock.transform.localScale.x);

        Frames (27); // past the right bound: put back on it, waiting
        Assert.Equal (1, rock.transform.position.x);
        // The rock turns back to scale 1 at the right bound, before it starts left.
        Assert.Equal (1, rock.transform.localScale.x);

        Frames (15); // the wait is over: moving left
        // Inside ±0.9, the rock has left the right bound and has not yet reached the left one.
        Assert.InRange (rock.transform.position.x, -0.9f, 0.9f);

        StopManager.Me.Stop ();
        float stoppedAt = rock.transform.position.x;
        Frames (10);
        // Ten frames with no change in x show that the stop freezes the movement, not just the
        // animation.
        Assert.Equal (stoppedAt, rock.transform.position.x);
        Assert.True (anim.stopped);
    }
}
