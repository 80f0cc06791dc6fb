// Stand-in for the AdMob plug-in: it serves no ads. Which banners show and how many interstitials
// were shown stay readable.
using System.Collections.Generic;

namespace admob
{
    public enum AdSize
    {
        SmartBanner
    }

    public enum AdPosition
    {
        BOTTOM_CENTER
    }

    public class Admob
    {
        internal static Admob instance;
        bool interstitialReady;
        public readonly HashSet<string> banners = new HashSet<string> ();
        public int interstitialsShown;

        public static Admob Instance ()
        {
            return instance ??= new Admob ();
        }

        public void initAdmob (string bannerId, string interstitialId)
        {
        }

        public void loadInterstitial ()
        {
            // The ad is ready at once and no request is made; the real plug-in loads an
            // interstitial over the network, and that load can fail.
            interstitialReady = true;
        }

        public bool isInterstitialReady ()
        {
            return interstitialReady;
        }

        public void showInterstitial ()
        {
            if (interstitialReady) {
                interstitialReady = false;
                interstitialsShown++;
            }
        }

        public void showBannerRelative (AdSize size, AdPosition position, int marginY, string instanceName)
        {
            banners.Add (instanceName);
        }

        public void removeBanner (string instanceName)
        {
            banners.Remove (instanceName);
        }
    }
}
