using UnityEngine;
using Xunit;

public class SoundTests : World
{
    [Fact]
    public void AnAnimationEventPlaysItsSoundWhereItStandsAtFullVolume ()
    {
        GameObject digger = new GameObject ("Digger");
        digger.transform.position = new Vector3 (1, 2, 3);
        digger.AddComponent<AnimEventSoundPlay> ().SoundPath = "hitob";

        digger.SendMessage ("SoundPlay");
        Assert.Equal ("hitob", AudioSource.lastClipAtPoint.name);
        Assert.Equal (2, AudioSource.lastPoint.y);
        Assert.Equal (1, AudioSource.lastVolume);
    }
}
