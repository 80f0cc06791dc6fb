/*
 * Wraps the admob plugin for the scene. Awake stores a static instance, initializes the plugin
 * with the two ad unit IDs and preloads an interstitial so ShowAd can display it. The banner
 * methods place or remove one bottom banner named defaultBanner.
 */
using UnityEngine;

public class AdmobScript : MonoBehaviour {

	private admob.Admob ad;
    public static AdmobScript instance;
    void Awake()
    {
        instance = this;
        InitAdmob();
    }
    public void ShowAd()
    {
        // When no interstitial is ready, nothing is shown; the call only starts a load for a later
        // attempt.
        if (ad.isInterstitialReady())
        {
            ad.showInterstitial();
        }
        else
        {
            ad.loadInterstitial();
        }
    }

    public void ShowBanner()
    {
        admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
    }

    public void RemoveBanner()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");
    }

	// Use this for initialization
	void Start () {
        
    }
    private void InitAdmob()
    {      
		ad = admob.Admob.Instance ();
        ad.initAdmob("YOUR_BANNER_AD_UNIT_ID", "YOUR_INTERSTITIAL_AD_UNIT_ID");
		ad.loadInterstitial();
    }
}
