using UnityEngine;
using Xunit;

/// <summary>
/// The game as the example joins it: the boot scene, then main_level built on its load.
/// </summary>
public class GameTests : World
{
    static void Boot ()
    {
        Scenes.Boot ();
        Frames (2); // StartUp starts, then main_level loads
    }

    static void Hold (int frames)
    {
        // The input is released after the frames, so the next step starts with nothing held.
        Host.Hold (true);
        Frames (frames);
        Host.Hold (false);
    }

    static bool Banner { get { return admob.Admob.Instance ().banners.Contains ("defaultBanner"); } }

    [Fact]
    public void BootStartsTheMusicAndLoadsTheLevel ()
    {
        GameObject stray = new GameObject ("Stray");
        // itemScore is set before boot so that the reset made by StartUp can be seen.
        DataPool.Me.itemScore = 5;
        Scenes.Boot ();
        StartUp startUp = StartUp.Me;

        Frames (1);
        Assert.Equal (0, DataPool.Me.itemScore);
        Assert.Equal (60, Application.targetFrameRate);
        AudioSource bgm = SoundManager.Me.currentBgm;
        Assert.Equal ("bgm1", bgm.clip.name);
        Assert.True (bgm.isPlaying && bgm.loop && bgm.volume == 1);
        // main_level is not built yet on the first frame.
        Assert.True (Scenes.Digger == null);

        Frames (1);
        // Objects from before boot are gone once main_level loads, while StartUp and the
        // AdmobScript instance live on.
        Assert.True (stray == null);
        Assert.True (Scenes.Digger != null);
        Assert.True (StartUp.Me == startUp && AdmobScript.instance != null);
        Assert.True (Scenes.Screens [0].activeInHierarchy);
    }

    [Fact]
    public void DiggerSwingsBetweenTheWallsAndDivesWhileHeld ()
    {
        Boot ();
        Transform digger = Scenes.Digger.transform;
        float x = digger.position.x;
        Frames (1);
        // Before the run, the digger swings left at 8.5 units a second, which is 8.5/60 in one
        // frame.
        Assert.Equal (x - 8.5f / 60, digger.position.x, 4);

        Frames (40); // past the left wall and back
        Assert.InRange (digger.position.x, -3.9f, -1);
        // Reaching a wall plays hitwall.
        Assert.Equal ("hitwall", AudioSource.lastClipAtPoint.name);
        Assert.Equal (-2, AudioSource.lastPoint.x); // the camera stands at x 0
        Assert.Equal (0, digger.position.y); // no drop before the run begins
        Assert.False (StartUp.Me.IsBegin);

        x = digger.position.x;
        Hold (30);
        // While the input is held, the sideways swing stops.
        Assert.Equal (x, digger.position.x);
        // The digger falls 10 units in 30 frames, which is 20 units a second, or a third of a unit
        // per frame.
        Assert.Equal (-10, digger.position.y, 3);
        // The first hold begins the run and shows the banner.
        Assert.True (StartUp.Me.IsBegin && Banner);
        Assert.False (Scenes.Screens [0].activeInHierarchy);
    }

    [Fact]
    public void BegunTheDiggerDropsAtEachWallAndScoresWholeUnits ()
    {
        Boot ();
        Hold (23); // 7.67 units down
        // 23 frames at a third of a unit each is 7.67 units; levelScore keeps whole units, so 7.
        Assert.Equal (7, DataPool.Me.levelScore);
        admob.Admob.Instance ().removeBanner ("defaultBanner");
        Hold (1);
        Assert.False (Banner); // Begin acts once only

        float y = Scenes.Digger.transform.position.y;
        Frames (40); // to the left wall, once
        // Once begun, each wall contact drops the digger 1.1 units.
        Assert.Equal (y - 1.1f, Scenes.Digger.transform.position.y, 4);
        // 24 held frames give 8 units, and adding the 1.1 makes 9.1, scored as 9.
        Assert.Equal (9, DataPool.Me.levelScore); // 9.1 units down
    }

    [Fact]
    public void ScoreTextShowsItemAndLevelScore ()
    {
        Boot ();
        Hold (31); // 10.3 units down
        DataPool.Me.itemScore = 30;
        Frames (1);
        // The text is the sum of 30 for items and 10 for the level.
        Assert.Equal ("40", Scenes.ScoreText.text);
    }

    [Fact]
    public void PickingAnItemHidesItAndScoresTen ()
    {
        Boot ();
        Scenes.Touch (Scenes.Items [0].gameObject, Scenes.Digger);
        Assert.False (Scenes.Items [0].gameObject.activeInHierarchy);
        Assert.True (Scenes.Items [1].gameObject.activeInHierarchy);
        // Only the item touched is hidden, and the item score rises by 10.
        Assert.Equal (10, DataPool.Me.itemScore);
    }

    [Fact]
    public void HittingARockEndsTheRun ()
    {
        Boot ();
        Hold (10);
        Scenes.Touch (Scenes.Digger, Scenes.Rock);
        Assert.Equal (1, PlayerPrefs.GetInt ("gamecount"));
        Assert.False (Banner || StartUp.Me.IsBegin || SoundManager.Me.currentBgm.isPlaying);
        // A rock ends the run: gamecount goes up, the banner and music stop and the second screen
        // shows.
        Assert.True (Scenes.Screens [1].activeInHierarchy);
        Assert.Equal ("hitob", AudioSource.lastClipAtPoint.name);
        Assert.True (Scenes.MovingRock.GetComponentInChildren<Animator> ().stopped);

        Vector3 digger = Scenes.Digger.transform.position;
        float rock = Scenes.MovingRock.transform.position.x;
        Hold (10);
        Frames (10);
        Assert.Equal (digger.y, Scenes.Digger.transform.position.y);
        Assert.Equal (digger.x, Scenes.Digger.transform.position.x);
        // After the end, neither holding the input nor waiting moves the digger or the moving
        // rock.
        Assert.Equal (rock, Scenes.MovingRock.transform.position.x);
    }

    [Fact]
    public void AGameOverAboveFourShowsAnInterstitialAndCountsFromZero ()
    {
        Boot ();
        PlayerPrefs.SetInt ("gamecount", 4);
        Scenes.Touch (Scenes.Digger, Scenes.Rock);
        Assert.Equal (5, PlayerPrefs.GetInt ("gamecount"));
        // At 5 there is still no interstitial.
        Assert.Equal (0, admob.Admob.Instance ().interstitialsShown);

        Scenes.Touch (Scenes.Digger, Scenes.Rock);
        Assert.Equal (0, PlayerPrefs.GetInt ("gamecount"));
        // With the count above four, the next game over shows the interstitial that has been ready
        // since Awake and sets the count back to 0.
        Assert.Equal (1, admob.Admob.Instance ().interstitialsShown);
    }

    [Fact]
    public void ReachingTheGoalStopsTheDigger ()
    {
        Boot ();
        Hold (10);
        // The second screen is shown by hand to check that the goal hides it.
        Scenes.Screens [1].SetActive (true);
        Scenes.Touch (Scenes.Digger, Scenes.Goal);
        Assert.False (StartUp.Me.IsBegin || Scenes.Screens [1].activeInHierarchy);
        Assert.True (Banner && SoundManager.Me.currentBgm.isPlaying);
        Assert.Equal (0, PlayerPrefs.GetInt ("gamecount"));

        float x = Scenes.Digger.transform.position.x;
        Frames (10);
        // At the goal the digger stops swinging too.
        Assert.Equal (x, Scenes.Digger.transform.position.x);
    }

    [Fact]
    public void RestartBuildsANewLevelAtScoreZero ()
    {
        Boot ();
        Hold (30);
        Scenes.Touch (Scenes.Items [0].gameObject, Scenes.Digger);
        Scenes.Touch (Scenes.Digger, Scenes.Rock);
        GameObject oldDigger = Scenes.Digger;
        DataPool oldPool = DataPool.Me;

        StartUp.Me.Restart ();
        // Restart acts at once on the screen, the banner and the music.
        Assert.False (Scenes.Screens [1].activeInHierarchy);
        Assert.True (Banner && SoundManager.Me.currentBgm.isPlaying);
        Frames (1);
        // The rebuild comes on the next frame, when the old digger and DataPool are destroyed.
        Assert.True (oldDigger == null && oldPool == null);
        Assert.Equal ("0", Scenes.ScoreText.text);
        Assert.Equal (0, Scenes.Digger.transform.position.y);
        Assert.True (Scenes.Items [0].gameObject.activeInHierarchy);
        // HideManager now follows the new digger.
        Assert.True (HideManager.Me.actor == Scenes.Digger.GetComponent<HideActor> ());
    }
}
