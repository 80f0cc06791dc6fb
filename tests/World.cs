using UnityEngine;
using Xunit;

// The tests share the stand-in engine's static state, so they run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world.
/// </summary>
public abstract class World
{
    protected World ()
    {
        Host.Reset ();
    }

    protected static void Frames (int count)
    {
        for (int i = 0; i < count; i++) {
            Host.Frame ();
        }
    }
}
