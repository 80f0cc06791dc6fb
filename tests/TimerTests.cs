using System.Collections.Generic;
using Xunit;

public class TimerTests : World
{
    [Fact]
    public void CallsBackOnceWithItsValueWhenTheTimeComes ()
    {
        List<object> calls = new List<object> ();
        TimerManager.Me.Add (value => calls.Add (value), "due", 0.5f);

        Frames (29);
        Assert.Empty (calls);
        Frames (1); // 30 frames of 1/60 s
        Assert.Equal (new object[] { "due" }, calls);
        Frames (30);
        Assert.Single (calls);
    }

    [Fact]
    public void TheNextAddTakesAFinishedSlot ()
    {
        List<string> calls = new List<string> ();
        TimerManager.Me.Add (value => {
            calls.Add ("first");
            // Put in the slot that just finished, this one is not reached again in this frame.
            TimerManager.Me.Add (_ => calls.Add ("second"), null, 0);
        }, null, 0);

        Frames (1);
        Assert.Equal (new[] { "first" }, calls);
        Frames (1);
        Assert.Equal (new[] { "first", "second" }, calls);
    }
}
