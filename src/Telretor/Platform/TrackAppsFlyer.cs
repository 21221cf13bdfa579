using System.Collections.Generic;

namespace Telretor.Platform
{
    /// <summary>
    /// Reports ad clicks and views to AppsFlyer (its standard ad events, with the ad type).
    /// </summary>
    public class TrackAppsFlyer : Singleton<TrackAppsFlyer>
    {
        public void SendInterstitialClick()
        {
            Send("af_ad_click", "interstitial");
        }

        public void SendVideoClick()
        {
            Send("af_ad_click", "rewarded_video");
        }

        public void SendInterstitialAds()
        {
            Send("af_ad_view", "interstitial");
        }

        public void SendVideoAds()
        {
            Send("af_ad_view", "rewarded_video");
        }

        private static void Send(string name, string adType)
        {
            AppsFlyer.trackRichEvent(name, new Dictionary<string, string> { { "af_adrev_ad_type", adType } });
        }
    }
}
