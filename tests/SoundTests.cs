/*
 * Checks SoundManager's clip cache, its one-shot play at a point and its two music sources, which
 * cross-fade on ChangeBgm and fade out on StopBgmFade. It also checks that AnimEventSoundPlay
 * plays its path where its object stands.
 */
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

        // SendMessage calls SoundPlay by name, the way an animation event does.
        digger.SendMessage ("SoundPlay");
        Assert.Equal ("hitob", AudioSource.lastClipAtPoint.name);
        Assert.Equal (2, AudioSource.lastPoint.y);
        Assert.Equal (1, AudioSource.lastVolume);
    }

    [Fact]
    public void LoadCachesByPathUntilTheCacheIsEmptied ()
    {
        SoundManager sound = SoundManager.Me;
        AudioClip hit = sound.Load ("hitob");
        // While cached, a path gives back the same clip.
        Assert.Same (hit, sound.Load ("hitob"));
        Assert.Null (sound.Load ("missing"));
        sound.Clear ();
        AudioClip again = sound.Load ("hitob");
        // After Clear, the path is loaded again as a new clip.
        Assert.NotSame (hit, again);
        sound.gameObject.SetActive (false); // OnDisable
        // Disabling the manager empties the cache too.
        Assert.NotSame (again, sound.Load ("hitob"));

        sound.Play ("", new Vector3 (), 1);
        // An empty path plays nothing.
        Assert.Null (AudioSource.lastClipAtPoint);
        sound.LoadBgm ("movex");
        Assert.Equal ("movex", sound.currentBgm.clip.name);
        // The music source is a child of the manager.
        Assert.Same (sound.transform, sound.GetSource ().transform.parent);
    }

    [Fact]
    public void ChangeBgmCrossfadesToTheOtherSourceOverASecond ()
    {
        SoundManager sound = SoundManager.Me;
        sound.PlayBgm ("bgm1");
        AudioSource first = sound.currentBgm;
        sound.ChangeBgm ("movex");
        AudioSource second = sound.currentBgm;
        // ChangeBgm moves to the other of the two sources.
        Assert.NotSame (first, second);
        Frames (30);
        Assert.Equal (0.5f, first.volume, 2);
        // After 30 frames, half of the one-second fade, each source is at half volume.
        Assert.Equal (0.5f, second.volume, 2);
        Frames (30);
        Assert.Equal (0, first.volume);
        Assert.Equal (1, second.volume);
        Assert.True (second.isPlaying && second.clip.name == "movex");

        sound.StopBgmFade (0.5f);
        Frames (30);
        // A fade of 0.5 s brings the volume to 0 in 30 frames.
        Assert.Equal (0, second.volume);
        sound.ChangeBgm ("missing"); // the faded-out source stays current and silent
        Assert.Same (first, sound.currentBgm);
        Assert.False (first.isPlaying);
    }
}
