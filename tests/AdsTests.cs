/*
 * Checks that AdmobScript shows an interstitial only when one is ready and otherwise loads one,
 * and that its banner is added to and removed from the plug-in's banner set.
 */
using UnityEngine;
using Xunit;

public class AdsTests : World
{
    [Fact]
    public void ShowsAReadyInterstitialOrLoadsOneAndShowsAndRemovesTheBanner ()
    {
        AdmobScript ads = new GameObject ("Admob").AddComponent<AdmobScript> ();
        admob.Admob plugin = admob.Admob.Instance ();
        Assert.True (plugin.isInterstitialReady ()); // loaded on Awake

        ads.ShowAd ();
        ads.ShowAd (); // none ready: a load only
        Assert.Equal (1, plugin.interstitialsShown);
        Assert.True (plugin.isInterstitialReady ());

        ads.ShowBanner ();
        // defaultBanner is the instance name that AdmobScript gives the stub's showBannerRelative.
        Assert.Contains ("defaultBanner", plugin.banners);
        ads.RemoveBanner ();
        Assert.Empty (plugin.banners);
    }
}
