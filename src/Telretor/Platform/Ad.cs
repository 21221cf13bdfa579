/*
 * Wraps the IronSource SDK in a static ad layer that the game calls at menu, game-start and finish
 * moments. Connect sets up the SDK, routes its events to the private handlers here, and prefetches
 * ads as the settings ask. After that the game calls Show, Fetch and Hide, or the OnMenu, OnGame
 * and OnFinish hooks, which check Telretor.Settings modes, the saved Ad.state and the session
 * counters before acting. A Show stores the caller's result and loading delegates in callbacks and
 * loadingCallbacks. SDK events later reach the Complete or Fail methods, which call those
 * delegates and set them back to null. Opening an interstitial or rewarded video freezes time and
 * pauses playing audio, and closing it restores both.
 */
using System;
using Telretor.Audio;
using UnityEngine;
using DG.Tweening;

namespace Telretor.Platform
{
    /**
     * <summary>
     * This class provides functionality to serve advertisement.
     * </summary>
     */
    public class Ad
    {

        /// <summary>
        /// Saved as its int value under "states.ad", with ENABLE as 0 and DISABLE as 1. Show and
        /// Fetch switch on it for most types, but INCENTIVIZED and MEDIATIONS skip that check.
        /// </summary>
        public enum State
        {
            ENABLE,
            DISABLE
        }

        /// <summary>
        /// The types serve for our advertisements.
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// Has no branch in Show, Fetch or Hide, and makes Available, IsReady and Display
            /// return false.
            /// </summary>
            NONE,
            MEDIATIONS,
            PROMOTION,
            SQUARE,
            BANNER,
            INTERSTITIAL,
            INCENTIVIZED,
            VIDEO
        }

        /// <summary>
        /// FETCH_STATIC calls Fetch ahead of time (at Connect and after each completion) and shows
        /// directly. FETCH_DYNAMIC fetches nothing ahead; when asked to show, it runs a tween loop
        /// that retries until the ad is ready or a timeout fires. NONE does neither.
        /// </summary>
        public enum FetchMode
        {
            NONE,
            FETCH_STATIC,
            FETCH_DYNAMIC
        }

        /// <summary>
        /// Every switch on this enum here has cases only for DISPLAY and NONE. CUSTOM therefore
        /// falls through with no action, just as NONE does.
        /// </summary>
        public enum DisplayMode
        {
            NONE,
            DISPLAY,
            CUSTOM
        }

        /// <summary>
        /// Picks which hook may request the banner: STATIC for OnMenu (OnMenuSquare shows SQUARE
        /// instead), STATIC_GAME for OnGame and OnGameHideIncentivized, and STATIC_FINISH for
        /// OnFinish. STATIC_TUTORIAL and DYNAMIC lead to no action in this class.
        /// </summary>
        public enum BannerMode
        {
            NONE,
            STATIC,
            STATIC_GAME,
            STATIC_FINISH,
            STATIC_TUTORIAL,
            DYNAMIC
        }

        /// <summary>
        /// With STATIC or DYNAMIC, OnFinish shows interstitials by frequency. DYNAMIC also zeroes
        /// the interstitial counter in CompleteIncentivized, so a rewarded video delays the next
        /// interstitial. NONE makes OnFinish report false at once.
        /// </summary>
        public enum InterstitialMode
        {
            NONE,
            STATIC,
            DYNAMIC
        }

        /// <summary>
        /// Per-session counters that are never saved. Connect zeroes interstitial and banner.
        /// square starts at the struct default of 0.
        /// </summary>
        public static Ad.Counters counters;
        /// <summary>
        /// Loading-state delegates. They get true when a FETCH_DYNAMIC show begins, and false (then
        /// null) when that type completes or fails.
        /// </summary>
        public static Ad.LoadingCallbacks loadingCallbacks;
        /// <summary>
        /// Pending result delegates, one slot per ad type. A new Show overwrites the slot, so only
        /// the latest delegate for a type can be reported to.
        /// </summary>
        public static Ad.Callbacks callbacks;
        /// <summary>
        /// Not assigned in this class. Its ToString() is the label sent with the rewarded-video
        /// tracking events.
        /// </summary>
        public static RewardType rewardType;
        /// <summary>
        /// Read once when the class initializes, using the same key that Save writes. Enable,
        /// Activate, Disable and Deactivate change it and save it.
        /// </summary>
        public static Ad.State state = (Ad.State) Storage.GetInt("states.ad");
        /// <summary>
        /// The sources that were playing when an ad paused the audio: its close unpauses these
        /// alone, so a source that the game had paused before (a lost run's song) stays paused.
        /// </summary>
        private static System.Collections.Generic.List<AudioSource> pausedAudio = new System.Collections.Generic.List<AudioSource>();

        /// <summary>
        /// Groups the per-type ad settings and is marked Serializable so Unity can store it. This
        /// class reads modes through the Telretor.Settings getters, not from this struct.
        /// </summary>
        [Serializable]
        public struct Settings
        {
            public Ad.InterstitialSettings interstitial;
            public Ad.IncentivizedSettings incentivized;
            public Ad.VideoSettings video;
            public Ad.BannerSettings banner;
            public Ad.PromotionSettings promotion;
            public Ad.SquareSettings square;
        }

        [Serializable]
        public struct InterstitialSettings
        {
            public Ad.InterstitialMode display;
            public Ad.FetchMode fetch;

            /// <summary>
            /// Range limits the inspector value to 1 through 10.
            /// </summary>
            [Range(1, 10)]
            public int frequency;
        }

        [Serializable]
        public struct IncentivizedSettings
        {
            public Ad.DisplayMode display;
            public Ad.FetchMode fetch;
        }

        [Serializable]
        public struct VideoSettings
        {
            public Ad.DisplayMode display;
            public Ad.FetchMode fetch;
        }

        [Serializable]
        public struct BannerSettings
        {
            public Ad.BannerMode display;
        }

        [Serializable]
        public struct PromotionSettings
        {
            public Ad.DisplayMode display;
        }

        [Serializable]
        public struct SquareSettings
        {
            public Ad.DisplayMode display;

            /// <summary>
            /// Range limits the inspector value to 1 through 10.
            /// </summary>
            [Range(1, 10)]
            public int frequency;
        }

        /// <summary>
        /// interstitial counts finishes since the last interstitial reset, and square counts
        /// finishes since the last square show. banner counts banner load requests and returns to 0
        /// only on Connect or a failed load.
        /// </summary>
        public struct Counters
        {
            public int interstitial;
            public int banner;
            public int square;
        }

        /// <summary>
        /// Result delegates. They get true when the ad was shown, loaded or rewarded. They get
        /// false when it failed, timed out, or (for rewarded video) closed without a reward.
        /// </summary>
        public struct Callbacks
        {
            public System.Action<bool> banner;
            public System.Action<bool> interstitial;
            public System.Action<bool> incentivized;
            public System.Action<bool> promotion;
        }

        /// <summary>
        /// Only interstitial and incentivized are called in this class: true when ShowInterstitial
        /// or ShowIncentivized start a FETCH_DYNAMIC attempt, and false on completion or failure.
        /// </summary>
        public struct LoadingCallbacks
        {
            public System.Action<bool> banner;
            public System.Action<bool> interstitial;
            public System.Action<bool> incentivized;
            public System.Action<bool> promotion;
        }

        /// <summary>
        /// Must run before ads are shown, because it initializes IronSource and attaches the event
        /// handlers that drive every Complete and Fail path. It also zeroes the interstitial and
        /// banner counters, so the hooks may request a banner again.
        /// </summary>
        public static void Connect()
        {
            Ad.counters.interstitial = 0;
            Ad.counters.banner = 0;
            // Only the IRON vendor sets up an SDK. With any other vendor the prefetch steps below
            // still run, but their own vendor switches do nothing.
            switch (Telretor.Settings.GetVendor())
            {
                case Telretor.Settings.Vendor.IRON:
                    // Application wide setup
                    IronSource.Agent.reportAppStarted();
                    // The advertiser id is also used as the SDK user id below.
                    string advertiserId = IronSource.Agent.getAdvertiserId();
                    // The id and version logs and the integration check run only when application
                    // logs are enabled.
                    if (!Telretor.Settings.IsApplicationLogsDisabled())
                    {
                        Debug.Log("IronSource.Agent.getAdvertiserId : " + advertiserId);
                        Debug.Log("unity version" + IronSource.unityVersion());
                        IronSource.Agent.validateIntegration();
                    }
                    // Init the IronSource SDK
                    IronSource.Agent.setUserId(advertiserId);
                    IronSourceSegment segment = new IronSourceSegment();
                    if (Telretor.Settings.IsSegmentA())
                    {
                        segment.segmentName = "A_Restart";
                    }
                    else
                    {
                        segment.segmentName = "B_Continue";
                    }
                    // Initializes the rewarded video, interstitial and banner units with the id
                    // from GetIronID. The event handlers are attached right after this call.
                    IronSource.Agent.init(Telretor.Settings.GetIronID(), IronSourceAdUnits.REWARDED_VIDEO, IronSourceAdUnits.INTERSTITIAL, IronSourceAdUnits.BANNER);
                    // Each SDK event goes to a private handler in this class. These handlers are
                    // the only route by which loads, shows, clicks and rewards reach the Complete
                    // and Fail methods and the trackers.
                    IronSourceEvents.onBannerAdClickedEvent += Ad.OnBannerClicked;
                    IronSourceEvents.onBannerAdLoadedEvent += Ad.OnBannerLoaded;
                    IronSourceEvents.onBannerAdLoadFailedEvent += Ad.OnBannerLoadFailed;

                    IronSourceEvents.onInterstitialAdReadyEvent += Ad.OnInterstitialReady;
                    IronSourceEvents.onInterstitialAdLoadFailedEvent += Ad.OnInterstitialLoadFailed;
                    IronSourceEvents.onInterstitialAdShowSucceededEvent += Ad.OnInterstitialShowSucceeded;
                    IronSourceEvents.onInterstitialAdShowFailedEvent += Ad.OnInterstitialShowFailed;
                    IronSourceEvents.onInterstitialAdClickedEvent += Ad.OnInterstitialClicked;
                    IronSourceEvents.onInterstitialAdOpenedEvent += Ad.OnInterstitialOpened;
                    IronSourceEvents.onInterstitialAdClosedEvent += Ad.OnInterstitialClosed;

                    IronSourceEvents.onRewardedVideoAdOpenedEvent += Ad.OnRewardedVideoOpened;
                    IronSourceEvents.onRewardedVideoAdClosedEvent += Ad.OnRewardedVideoClosed;
                    IronSourceEvents.onRewardedVideoAdClickedEvent += Ad.OnRewardedVideoClicked;
                    IronSourceEvents.onRewardedVideoAdStartedEvent += Ad.OnRewardedVideoStarted;
                    IronSourceEvents.onRewardedVideoAdEndedEvent += Ad.OnRewardedVideoEnded;
                    IronSourceEvents.onRewardedVideoAdRewardedEvent += Ad.OnRewardedVideoRewarded;
                    IronSourceEvents.onRewardedVideoAdShowFailedEvent += Ad.OnRewardedVideoShowFailed;
                    break;
            }
            // Load the default content of ads
            Ad.CompleteInterstitial();
            Ad.CompleteIncentivized();
            Ad.CompleteBanner();
            // Video is prefetched only with DISPLAY plus FETCH_STATIC. CUSTOM has no case and does
            // nothing.
            switch (Telretor.Settings.GetVideoDisplay())
            {
                case Ad.DisplayMode.DISPLAY:
                    switch (Telretor.Settings.GetVideoFetch())
                    {
                        case Ad.FetchMode.FETCH_STATIC:
                            Ad.Fetch(Ad.Type.VIDEO);
                            break;
                        case Ad.FetchMode.NONE:
                        case Ad.FetchMode.FETCH_DYNAMIC:
                            break;
                    }
                    break;
                case Ad.DisplayMode.NONE:
                    // Settings display was not selected. Do nothing.
                    break;
            }
        }

        /// <summary>
        /// A rewarded video that fails to show reports false to both incentivized delegates and
        /// clears them, before the optional log.
        /// </summary>
        private static void OnRewardedVideoShowFailed(IronSourceError error)
        {
            Ad.FailIncentivized();
            if (!Telretor.Settings.IsApplicationLogsDisabled())
            {
                Debug.Log("onRewardedVideoAdShowFailedEvent : " + error.getDescription());
            }
        }

        /// <summary>
        /// Freezes time and pauses playing audio when the interstitial opens. OnInterstitialClosed
        /// undoes both.
        /// </summary>
        private static void OnInterstitialOpened()
        {
            Ad.PauseGame(true);
        }

        /// <summary>
        /// With promotion DISPLAY it calls Hide(INCENTIVIZED) where OnGame calls Hide(PROMOTION).
        /// Its banner handling matches OnGame.
        /// </summary>
        public static void OnGameHideIncentivized(Action<bool> onResult = null, Action<bool> onLoading = null)
        {
            switch (Telretor.Settings.GetPromotionDisplay())
            {
                case Ad.DisplayMode.DISPLAY:
                    Ad.Hide(Ad.Type.INCENTIVIZED);
                    break;
                case Ad.DisplayMode.NONE:
                    break;
            }
            switch (Telretor.Settings.GetBannerDisplay())
            {
                case Ad.BannerMode.STATIC_GAME:
                    // counters.banner stays 0 only until ShowBanner runs, or comes back to 0 after
                    // a failed load. Repeated game starts therefore request the banner once.
                    switch (Ad.counters.banner)
                    {
                        case 0:
                            Ad.Show(Ad.Type.BANNER);
                            break;
                        default:
                            break;
                    }
                    break;
                case Ad.BannerMode.NONE:
                case Ad.BannerMode.STATIC:
                case Ad.BannerMode.STATIC_FINISH:
                case Ad.BannerMode.STATIC_TUTORIAL:
                case Ad.BannerMode.DYNAMIC:
                    break;
            }
        }

        /// <summary>
        /// Menu hook. With promotion DISPLAY it fetches and then shows a promotion. With STATIC
        /// banners it requests the banner if none has been requested yet. Both go through Show, so
        /// being offline or in DISABLE state leaves them untouched.
        /// </summary>
        public static void OnMenu(Action<bool> onResult = null, Action<bool> onLoading = null)
        {
            switch (Telretor.Settings.GetPromotionDisplay())
            {

                case Ad.DisplayMode.DISPLAY:
                    Ad.Fetch(Ad.Type.PROMOTION);
                    Ad.Show(Ad.Type.PROMOTION);
                    break;
                case Ad.DisplayMode.NONE:
                    break;
            }
            switch (Telretor.Settings.GetBannerDisplay())
            {

                case Ad.BannerMode.STATIC:
                    switch (Ad.counters.banner)
                    {
                        case 0:
                            Ad.Show(Ad.Type.BANNER);
                            break;
                        default:
                            break;
                    }
                    break;
                case Ad.BannerMode.NONE:
                case Ad.BannerMode.STATIC_GAME:
                case Ad.BannerMode.STATIC_FINISH:
                case Ad.BannerMode.STATIC_TUTORIAL:
                case Ad.BannerMode.DYNAMIC:
                    break;
            }
        }

        /// <summary>
        /// Sends the banner click to both trackers and leaves callbacks and counters alone.
        /// </summary>
        private static void OnBannerClicked()
        {
            Tracker.Ads.Send(AdsEvent.bad_click, string.Empty);
            TrackCounter.OnCounter(CountType.pro_bad_click);
        }

        /// <summary>
        /// Only the IRON vendor can report a ready interstitial. Any other vendor gives false.
        /// </summary>
        private static bool IsInterstitialAvailable()
        {
            switch (Telretor.Settings.GetVendor())
            {
                case Telretor.Settings.Vendor.IRON:
                    return IronSource.Agent.isInterstitialReady();
            }
            return false;
        }

        /// <summary>
        /// Unlike Disable, this leaves an already displayed banner on screen. Only the state
        /// changes and is saved.
        /// </summary>
        public static void Deactivate()
        {
            Ad.state = Ad.State.DISABLE;
            Ad.Save();
        }

        private static void HideVideo()
        {
            Telretor.Settings.GetVendor();
        }

        /// <summary>
        /// Same effect as Activate: sets ENABLE and saves.
        /// </summary>
        public static void Enable()
        {
            Ad.state = Ad.State.ENABLE;
            Ad.Save();
        }

        private static bool IsSquareLoaded()
        {
            return false;
        }

        private static void FetchVideo()
        {
        }

        /// <summary>
        /// A failed load ends the pending interstitial with false on both delegates. This handler
        /// does not stop the tweens named telretor.ad.interstitial, so a dynamic loop keeps its
        /// remaining tries.
        /// </summary>
        private static void OnInterstitialLoadFailed(IronSourceError error)
        {
            Ad.FailInterstitial();
            if (!Telretor.Settings.IsApplicationLogsDisabled())
            {
                Debug.Log("onInterstitialAdLoadFailedEvent : " + error.getDescription());
            }
        }

        private static bool IsVideoAvailable()
        {
            return false;
        }

        /// <summary>
        /// Time and audio resume. CompleteIncentivized clears the callbacks when a
        /// reward arrives, so the failure report below reaches callers only if the video closed
        /// without a reward.
        /// </summary>
        private static void OnRewardedVideoClosed()
        {
            Ad.ResumeGame(true);
            Ad.FailIncentivized();
        }

        /// <summary>
        /// Stores onResult. The public OnPromotionSuccess or OnPromotionError later report to it
        /// and clear it.
        /// </summary>
        private static void ShowPromotion(Action<bool> onResult)
        {
            Ad.callbacks.promotion = onResult;
            Telretor.Settings.GetPublisher();
        }

        /// <summary>
        /// One try from the dynamic retry loop. If a rewarded video is ready, it is shown and
        /// StopTween gets the name shared by both spawned sequences, including the one holding the
        /// timeout. Otherwise it calls Fetch, and the loop's next pass tries again.
        /// </summary>
        private static void TryShowIncentivized()
        {
            if (Ad.Available(Ad.Type.INCENTIVIZED))
            {
                IronSource.Agent.showRewardedVideo();
                Telretor.Settings.GetController().StopTween("telretor.ad.incentivized");
            }
            else
            {
                Ad.Fetch(Ad.Type.INCENTIVIZED);
            }
        }

        /// <summary>
        /// Hides the banner before switching to DISABLE and saving. Deactivate does only the last
        /// two steps.
        /// </summary>
        public static void Disable()
        {
            Ad.Hide(Ad.Type.BANNER);
            Ad.state = Ad.State.DISABLE;
            Ad.Save();
        }

        /// <summary>
        /// Tracking only: the interstitial click goes to the ads tracker, the counter tracker and
        /// TrackAppsFlyer.
        /// </summary>
        private static void OnInterstitialClicked()
        {
            Tracker.Ads.Send(AdsEvent.fad_click, string.Empty);
            TrackCounter.OnCounter(CountType.pro_fad_click);
            TrackAppsFlyer.Instance.SendInterstitialClick();
        }

        private static void ShowMediations()
        {
        }

        /// <summary>
        /// Reads the variant getters instead of GetPromotionDisplay and GetBannerDisplay. With
        /// banner variant STATIC_GAME and counters.banner at 0 it shows PROMOTION. A promotion show
        /// leaves counters.banner unchanged, so each later call can show it again.
        /// </summary>
        public static void OnGamePromotion(Action<bool> onResult = null, Action<bool> onLoading = null)
        {
            switch (Telretor.Settings.GetPromotionDisplayVariant())
            {
                case Ad.DisplayMode.DISPLAY:
                    Ad.Hide(Ad.Type.INCENTIVIZED);
                    break;
                case Ad.DisplayMode.NONE:
                    break;
            }
            switch (Telretor.Settings.GetBannerDisplayVariant())
            {

                case Ad.BannerMode.STATIC_GAME:
                    switch (Ad.counters.banner)
                    {
                        case 0:
                            Ad.Show(Ad.Type.PROMOTION);
                            break;
                        default:
                            break;
                    }
                    break;
                case Ad.BannerMode.NONE:
                case Ad.BannerMode.STATIC:
                case Ad.BannerMode.STATIC_FINISH:
                case Ad.BannerMode.STATIC_TUTORIAL:
                case Ad.BannerMode.DYNAMIC:
                    break;
            }
        }

        /// <summary>
        /// Tracks the click with the current rewardType label, in the same three trackers as the
        /// interstitial click.
        /// </summary>
        private static void OnRewardedVideoClicked(IronSourcePlacement placement)
        {
            Tracker.Ads.Send(AdsEvent.rad_click, Ad.rewardType.ToString());
            TrackCounter.OnCounter(CountType.pro_rad_click);
            TrackAppsFlyer.Instance.SendVideoClick();
        }

        /// <summary>
        /// Sends each type to its own check. MEDIATIONS always counts as available, and NONE or an
        /// unknown value does not.
        /// </summary>
        public static bool Available(Ad.Type type)
        {
            switch (type)
            {
                case Ad.Type.MEDIATIONS:
                    return true;
                case Ad.Type.PROMOTION:
                    return Ad.IsPromotionAvailable();
                case Ad.Type.SQUARE:
                    return Ad.IsSquareAvailable();

                case Ad.Type.BANNER:
                    return Ad.IsBannerAvailable();
                case Ad.Type.INTERSTITIAL:
                    return Ad.IsInterstitialAvailable();
                case Ad.Type.INCENTIVIZED:
                    return Ad.IsIncentivizedAvailable();
                case Ad.Type.VIDEO:
                    return Ad.IsVideoAvailable();
            }
            return false;
        }

        /// <summary>
        /// Differs from Available in two cases: MEDIATIONS gives false here, and SQUARE asks
        /// IsSquareLoaded instead of IsSquareAvailable.
        /// </summary>
        public static bool IsReady(Ad.Type type)
        {
            switch (type)
            {
                case Ad.Type.NONE:
                    return false;
                case Ad.Type.PROMOTION:
                    return Ad.IsPromotionAvailable();
                case Ad.Type.SQUARE:
                    return Ad.IsSquareLoaded();
                case Ad.Type.BANNER:
                    return Ad.IsBannerAvailable();
                case Ad.Type.INTERSTITIAL:
                    return Ad.IsInterstitialAvailable();
                case Ad.Type.INCENTIVIZED:
                    return Ad.IsIncentivizedAvailable();
                case Ad.Type.VIDEO:
                    return Ad.IsVideoAvailable();
            }
            return false;
        }

        /// <summary>
        /// Game-start hook. It hides the promotion when promotions are displayed. With STATIC_GAME
        /// banners it requests the banner only while counters.banner is 0.
        /// </summary>
        public static void OnGame(Action<bool> onResult = null, Action<bool> onLoading = null)
        {
            switch (Telretor.Settings.GetPromotionDisplay())
            {
                case Ad.DisplayMode.DISPLAY:
                    Ad.Hide(Ad.Type.PROMOTION);
                    break;
                case Ad.DisplayMode.NONE:
                    break;
            }
            switch (Telretor.Settings.GetBannerDisplay())
            {

                case Ad.BannerMode.STATIC_GAME:
                    switch (Ad.counters.banner)
                    {
                        case 0:
                            Ad.Show(Ad.Type.BANNER);
                            break;
                        default:
                            break;
                    }
                    break;
                case Ad.BannerMode.NONE:
                case Ad.BannerMode.STATIC:
                case Ad.BannerMode.STATIC_FINISH:
                case Ad.BannerMode.STATIC_TUTORIAL:
                case Ad.BannerMode.DYNAMIC:
                    break;
            }
        }

        /// <summary>
        /// Reports false to the result delegate, then to the loading delegate, clearing each after
        /// its call. Null delegates are skipped, so a second call, for example a timeout after a
        /// load failure, reports nothing.
        /// </summary>
        private static void FailInterstitial()
        {
            if (Ad.callbacks.interstitial != null)
            {
                Ad.callbacks.interstitial(false);
                Ad.callbacks.interstitial = null;
            }
            if (Ad.loadingCallbacks.interstitial != null)
            {
                Ad.loadingCallbacks.interstitial(false);
                Ad.loadingCallbacks.interstitial = null;
            }
        }

        private static void FetchBanner()
        {
            switch (Telretor.Settings.GetVendor())
            {
                case Telretor.Settings.Vendor.IRON:
                    break;
            }
        }

        private static void HidePromotion()
        {
            switch (Telretor.Settings.GetPublisher())
            {
                case Telretor.Settings.Publisher.KETCHAPP:
                    break;
            }
        }

        /// <summary>
        /// Dispatches by type without checking Ad.state or the connection, so Disable can still
        /// hide the banner.
        /// </summary>
        public static void Hide(Ad.Type type)
        {
            switch (type)
            {
                case Ad.Type.MEDIATIONS:
                    Ad.HideMediations();
                    break;
                case Ad.Type.PROMOTION:
                    Ad.HidePromotion();
                    break;
                case Ad.Type.SQUARE:
                    Ad.HideSquare();
                    break;
                case Ad.Type.BANNER:
                    Ad.HideBanner();
                    break;
                case Ad.Type.INTERSTITIAL:
                    Ad.HideInterstitial();
                    break;
                case Ad.Type.INCENTIVIZED:
                    Ad.HideIncentivized();
                    break;
                case Ad.Type.VIDEO:
                    Ad.HideVideo();
                    break;
            }
        }

        /// <summary>
        /// Reports true and clears the banner delegate. Unlike the other Complete methods, it
        /// requests no new ad.
        /// </summary>
        private static void CompleteBanner()
        {
            if (Ad.callbacks.banner != null)
            {
                Ad.callbacks.banner(true);
                Ad.callbacks.banner = null;
            }
        }

        /// <summary>
        /// Handles only SQUARE, and only while ENABLE, passing both numbers to ShowSquare. Unlike
        /// the other Show overload, it has no Internet check and no delegates. OnFinish calls it
        /// with 3 and 8.4.
        /// </summary>
        public static void Show(Ad.Type type, double num, double num2)
        {
            switch (type)
            {
                case Ad.Type.SQUARE:
                    switch (Ad.state)
                    {
                        case Ad.State.ENABLE:
                            Ad.ShowSquare(num, num2);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Called by the first dynamic interstitial sequence once its delay of 10 ends, unless
        /// StopTween ran first. It reports false like a load failure.
        /// </summary>
        private static void OnInterstitialTimeout()
        {
            Ad.FailInterstitial();
        }

        /// <summary>
        /// Reports false, then sets the time scale back to 1 without touching audio.
        /// </summary>
        private static void OnInterstitialShowFailed(IronSourceError error)
        {
            Ad.FailInterstitial();
            Ad.ResumeGame(false);
            if (!Telretor.Settings.IsApplicationLogsDisabled())
            {
                Debug.Log("onInterstitialAdShowFailedEvent : " + error.getDescription());
            }
        }

        /// <summary>
        /// Reports false to the banner delegate and clears it. OnBannerLoadFailed then zeroes the
        /// request counter.
        /// </summary>
        private static void FailBanner()
        {
            if (Ad.callbacks.banner != null)
            {
                Ad.callbacks.banner(false);
                Ad.callbacks.banner = null;
            }
        }

        private static void HideIncentivized()
        {
            Telretor.Settings.GetVendor();
        }

        /// <summary>
        /// Runs when a reward arrives and once at Connect. It zeroes the interstitial counter for
        /// DYNAMIC, prefetches the next video for FETCH_STATIC, then gives true to the result
        /// delegate and false to the loading one.
        /// </summary>
        private static void CompleteIncentivized()
        {
            switch (Telretor.Settings.GetInterstitialDisplay())
            {
                // Example: with frequency 3 and two finishes counted, a reward sets the counter to
                // 0. Three more finishes are then needed before OnFinish shows an interstitial.
                case Ad.InterstitialMode.DYNAMIC:
                    Ad.counters.interstitial = 0;
                    break;
                case Ad.InterstitialMode.NONE:
                case Ad.InterstitialMode.STATIC:
                    break;
            }
            switch (Telretor.Settings.GetIncentivizedDisplay())
            {
                case Ad.DisplayMode.DISPLAY:
                    switch (Telretor.Settings.GetIncentivizedFetch())
                    {
                        case Ad.FetchMode.FETCH_STATIC:
                            Ad.Fetch(Ad.Type.INCENTIVIZED);
                            break;
                        case Ad.FetchMode.NONE:
                        case Ad.FetchMode.FETCH_DYNAMIC:
                            break;
                    }
                    break;
                case Ad.DisplayMode.NONE:
                    // Settings display was not selected. Do nothing.
                    break;
            }
            if (Ad.callbacks.incentivized != null)
            {
                Ad.callbacks.incentivized(true);
                Ad.callbacks.incentivized = null;
            }
            if (Ad.loadingCallbacks.incentivized != null)
            {
                Ad.loadingCallbacks.incentivized(false);
                Ad.loadingCallbacks.incentivized = null;
            }
        }

        /// <summary>
        /// Needs incentivized DISPLAY and the IRON vendor. In every other case it returns false
        /// without asking the SDK.
        /// </summary>
        private static bool IsIncentivizedAvailable()
        {
            switch (Telretor.Settings.GetIncentivizedDisplay())
            {
                case Ad.DisplayMode.DISPLAY:
                    switch (Telretor.Settings.GetVendor())
                    {
                        case Telretor.Settings.Vendor.IRON:
                            return IronSource.Agent.isRewardedVideoAvailable();
                    }
                    break;
                case Ad.DisplayMode.NONE:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Called after an interstitial shows and once at Connect. With STATIC or DYNAMIC display
        /// and FETCH_STATIC, it requests the next interstitial so OnFinish can find one ready. It
        /// then reports true to the result delegate and false to the loading one.
        /// </summary>
        private static void CompleteInterstitial()
        {
            switch (Telretor.Settings.GetInterstitialDisplay())
            {

                case Ad.InterstitialMode.STATIC:
                case Ad.InterstitialMode.DYNAMIC:
                    switch (Telretor.Settings.GetInterstitialFetch())
                    {

                        case Ad.FetchMode.FETCH_STATIC:
                            Ad.Fetch(Ad.Type.INTERSTITIAL);
                            break;
                        case Ad.FetchMode.NONE:
                        case Ad.FetchMode.FETCH_DYNAMIC:
                            break;
                    }
                    break;
                case Ad.InterstitialMode.NONE:

                    break;
            }
            if (Ad.callbacks.interstitial != null)
            {
                Ad.callbacks.interstitial(true);
                Ad.callbacks.interstitial = null;
            }
            if (Ad.loadingCallbacks.interstitial != null)
            {
                Ad.loadingCallbacks.interstitial(false);
                Ad.loadingCallbacks.interstitial = null;
            }
        }

        /// <summary>
        /// Restores the time scale and the audio paused on open.
        /// </summary>
        private static void OnInterstitialClosed()
        {
            Ad.ResumeGame(true);
        }

        /// <summary>
        /// Completes first, so the caller gets true and the delegates are cleared, then sends the
        /// reward-finish events with the rewardType label.
        /// </summary>
        private static void OnRewardedVideoRewarded(IronSourcePlacement placement)
        {
            Ad.CompleteIncentivized();
            Tracker.Ads.Send(AdsEvent.rad_finish, Ad.rewardType.ToString());
            TrackCounter.OnCounter(CountType.pro_rad_finish);
            TrackAppsFlyer.Instance.SendVideoAds();
        }

        /// <summary>
        /// Writes the state as an int under the key the state initializer reads, then calls
        /// Storage.Save.
        /// </summary>
        protected static void Save()
        {
            Storage.SetInt("states.ad", (int)Ad.state);
            Storage.Save();
        }

        private static void FetchPromotion()
        {
            Telretor.Settings.GetPublisher();
        }

        /// <summary>
        /// Stores both delegates, replacing any pending pair, which then gets no report. For IRON
        /// with FETCH_DYNAMIC, loading true is reported first. FETCH_STATIC calls showRewardedVideo
        /// at once without checking readiness. FETCH_DYNAMIC spawns the retry tweens.
        /// </summary>
        private static void ShowIncentivized(Action<bool> onResult, Action<bool> onLoading)
        {
            Ad.callbacks.incentivized = onResult;
            Ad.loadingCallbacks.incentivized = onLoading;
            switch (Telretor.Settings.GetVendor())
            {
                case Telretor.Settings.Vendor.IRON:
                    switch (Telretor.Settings.GetIncentivizedFetch())
                    {
                        case Ad.FetchMode.FETCH_DYNAMIC:
                            if (Ad.loadingCallbacks.incentivized != null)
                            {
                                Ad.loadingCallbacks.incentivized(true);
                            }
                            break;
                        case Ad.FetchMode.NONE:
                        case Ad.FetchMode.FETCH_STATIC:
                            break;
                    }
                    break;
            }
            switch (Telretor.Settings.GetVendor())
            {
                case Telretor.Settings.Vendor.IRON:
                    switch (Telretor.Settings.GetIncentivizedFetch())
                    {
                        case Ad.FetchMode.FETCH_STATIC:
                            IronSource.Agent.showRewardedVideo();
                            break;
                        case Ad.FetchMode.FETCH_DYNAMIC:
                            // Two sequences, both named telretor.ad.incentivized. One waits 10 and
                            // then calls OnIncentivizedTimeout. The other waits about 0.15, calls
                            // TryShowIncentivized, waits 1, and carries a Loops entry of 5 with
                            // Restart. A successful try stops them by name; otherwise the timeout
                            // reports false.
                            Telretor.Settings.GetController().Spawn(new Tween[2]
                            {
                                Telretor.Settings.GetController().Sequence(new Tween[3]
                                {
                                    Tweener_Delay.Delay(Telretor.Settings.GetController(), 10d),
                                    Tweener_Misc.Finish(Telretor.Settings.GetController(), Ad.OnIncentivizedTimeout),
                                    Tweener_Misc.Name(Telretor.Settings.GetController(), "telretor.ad.incentivized")
                                }),
                                Telretor.Settings.GetController().Sequence(new Tween[5]
                                {
                                    Tweener_Delay.Delay(Telretor.Settings.GetController(), 0.15000000596046448d),
                                    Tweener_Misc.Finish(Telretor.Settings.GetController(), Ad.TryShowIncentivized),
                                    Tweener_Delay.Delay(Telretor.Settings.GetController(), 1d),
                                    Tweener_Misc.Loops(Telretor.Settings.GetController(), 5, LoopType.Restart),
                                    Tweener_Misc.Name(Telretor.Settings.GetController(), "telretor.ad.incentivized")
                                })
                            });
                            break;
                        case Ad.FetchMode.NONE:
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Banner Ad impression is recorded.
        /// </summary>
        private static void OnBannerLoaded()
        {
            // Reports true but leaves counters.banner above 0, so after a successful load the
            // hooks do not request another banner.
            Ad.CompleteBanner();
            Tracker.Ads.Send(AdsEvent.bad_impression, string.Empty);
            TrackCounter.OnCounter(CountType.pro_bad_imp);
        }

        /// <summary>
        /// Laid out like OnMenu, but it shows SQUARE in both places: after fetching a promotion
        /// when promotions are displayed, and for STATIC banners while counters.banner is 0. Square
        /// shows do not change counters.banner.
        /// </summary>
        public static void OnMenuSquare(Action<bool> onResult = null, Action<bool> onLoading = null)
        {
            switch (Telretor.Settings.GetPromotionDisplay())
            {
                case Ad.DisplayMode.DISPLAY:
                    Ad.Fetch(Ad.Type.PROMOTION);
                    Ad.Show(Ad.Type.SQUARE);
                    break;
                case Ad.DisplayMode.NONE:
                    break;
            }
            switch (Telretor.Settings.GetBannerDisplay())
            {

                case Ad.BannerMode.STATIC:
                    switch (Ad.counters.banner)
                    {
                        case 0:
                            Ad.Show(Ad.Type.SQUARE);
                            break;
                        default:
                            break;
                    }
                    break;
                case Ad.BannerMode.NONE:
                case Ad.BannerMode.STATIC_GAME:
                case Ad.BannerMode.STATIC_FINISH:
                case Ad.BannerMode.STATIC_TUTORIAL:
                case Ad.BannerMode.DYNAMIC:
                    break;
            }
        }

        private static void HideMediations()
        {
        }

        /// <summary>
        /// Reached from a show failure, the dynamic timeout and every rewarded-video close.
        /// Delegates that are already null are skipped.
        /// </summary>
        private static void FailIncentivized()
        {
            if (Ad.callbacks.incentivized != null)
            {
                Ad.callbacks.incentivized(false);
                Ad.callbacks.incentivized = null;
            }
            if (Ad.loadingCallbacks.incentivized != null)
            {
                Ad.loadingCallbacks.incentivized(false);
                Ad.loadingCallbacks.incentivized = null;
            }
        }

        /// <summary>
        /// Counts the request before loading, so the hooks see a non-zero counter at once and skip
        /// further requests until OnBannerLoadFailed zeroes it. Loads a BANNER-size ad at the
        /// bottom. OnBannerLoaded or OnBannerLoadFailed reports the outcome to onResult.
        /// </summary>
        private static void ShowBanner(Action<bool> onResult)
        {
            Ad.counters.banner++;
            Ad.callbacks.banner = onResult;
            switch (Telretor.Settings.GetVendor())
            {
                case Telretor.Settings.Vendor.IRON:
                    IronSource.Agent.loadBanner(IronSourceBannerSize.BANNER, IronSourceBannerPosition.BOTTOM);
                    break;
            }
        }

        /// <summary>
        /// SQUARE returns true only while counters.square is 0, which holds before any finish or
        /// right after OnFinish showed a square and reset the counter. BANNER calls DisplayBanner
        /// and still returns false. Every other type returns false.
        /// </summary>
        public static bool Display(Ad.Type type)
        {
            switch (type)
            {

                case Ad.Type.SQUARE:
                    if (Ad.counters.square == 0)
                        return true;
                    return false;

                case Ad.Type.BANNER:
                    Ad.DisplayBanner();
                    return false;
                case Ad.Type.INTERSTITIAL:

                case Ad.Type.INCENTIVIZED:

                case Ad.Type.VIDEO:

                case Ad.Type.MEDIATIONS:

                case Ad.Type.PROMOTION:

                    return false;
            }
            return false;
        }

        /// <summary>
        /// Only IRON acts. hideBanner hides the loaded banner without destroying it, so
        /// DisplayBanner can bring it back.
        /// </summary>
        private static void HideBanner()
        {
            switch (Telretor.Settings.GetVendor())
            {
                case Telretor.Settings.Vendor.IRON:
                    IronSource.Agent.hideBanner();
                    break;
            }
        }

        private static void OnInterstitialReady()
        {
        }

        private static void DisplayBanner()
        {
            switch (Telretor.Settings.GetVendor())
            {
                case Telretor.Settings.Vendor.IRON:
                    IronSource.Agent.displayBanner();
                    break;
            }
        }

        /// <summary>
        /// Completes first, which gives true to the caller and prefetches for FETCH_STATIC. It then
        /// sets the time scale to 0 again without pausing audio, since the open handler already did
        /// that. Last, it tracks the impression.
        /// </summary>
        private static void OnInterstitialShowSucceeded()
        {
            Ad.CompleteInterstitial();
            Ad.PauseGame(false);
            Tracker.Ads.Send(AdsEvent.fad_impression, string.Empty);
            TrackCounter.OnCounter(CountType.pro_fad_imp);
            TrackAppsFlyer.Instance.SendInterstitialAds();
        }

        /// <summary>
        /// Public entry point. With no connection, only onResult gets false, onLoading is not
        /// called, and nothing is requested.
        /// </summary>
        public static void Show(Ad.Type type, Action<bool> onResult = null, Action<bool> onLoading = null)
        {
            switch (Internet.Status())
            {
                case Internet.Connection.NONE:
                    if (onResult != null)
                    {
                        onResult(false);
                    }
                    break;
                default:
                    // Every branch except MEDIATIONS and INCENTIVIZED requires ENABLE. In DISABLE
                    // state those calls do nothing and onResult is never called.
                    switch (type)
                    {
                        case Ad.Type.MEDIATIONS:
                            Ad.ShowMediations();
                            break;
                        case Ad.Type.PROMOTION:
                            switch (Ad.state)
                            {
                                case Ad.State.ENABLE:
                                    Ad.ShowPromotion(onResult);
                                    break;
                            }
                            break;
                        case Ad.Type.SQUARE:
                            switch (Ad.state)
                            {
                                case Ad.State.ENABLE:
                                    Ad.ShowSquare(0d, 0d);
                                    break;
                            }
                            break;
                        case Ad.Type.BANNER:
                            switch (Ad.state)
                            {
                                case Ad.State.ENABLE:
                                    Ad.ShowBanner(onResult);
                                    break;
                            }
                            break;
                        case Ad.Type.INTERSTITIAL:
                            switch (Ad.state)
                            {
                                case Ad.State.ENABLE:
                                    Ad.ShowInterstitial(onResult, onLoading);
                                    break;
                            }
                            break;
                        case Ad.Type.INCENTIVIZED:
                            Ad.ShowIncentivized(onResult, onLoading);
                            break;
                        case Ad.Type.VIDEO:
                            switch (Ad.state)
                            {
                                case Ad.State.ENABLE:
                                    Ad.ShowVideo(onResult, onLoading);
                                    break;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Reached only through Fetch while ENABLE. The load result comes back as
        /// OnInterstitialReady or OnInterstitialLoadFailed.
        /// </summary>
        private static void FetchInterstitial()
        {
            switch (Telretor.Settings.GetVendor())
            {
                case Telretor.Settings.Vendor.IRON:
                    IronSource.Agent.loadInterstitial();
                    break;
            }
        }

        private static bool IsPromotionAvailable()
        {
            return false;
        }

        /// <summary>
        /// Finish hook. Both counters grow first, so a frequency of N makes the Nth finish since
        /// the last reset due. It then handles squares, the STATIC_FINISH banner, and
        /// interstitials. Every interstitial path that shows nothing reports false to onResult.
        /// </summary>
        public static void OnFinish(Action<bool> onResult = null, Action<bool> onLoading = null)
        {
            Ad.counters.interstitial++;
            Ad.counters.square++;
            switch (Telretor.Settings.GetPromotionDisplay())
            {

                case Ad.DisplayMode.DISPLAY:

                    break;
            }
            switch (Telretor.Settings.GetSquareDisplay())
            {
                case Ad.DisplayMode.DISPLAY:
                    // Example with square frequency 3: the second finish makes the counter 2 and
                    // triggers a fetch. The third makes it 3; if a square is available, the
                    // counter returns to 0 and the square shows with 3 and 8.4. Otherwise the
                    // counter keeps rising, and each later finish checks again.
                    if (Ad.counters.square == Telretor.Settings.GetSquareFrequency() - 1)
                    {
                        Ad.Fetch(Ad.Type.SQUARE);
                    }
                    if (Ad.counters.square >= Telretor.Settings.GetSquareFrequency() && Ad.Available(Ad.Type.SQUARE))
                    {
                        Ad.counters.square = 0;
                        Ad.Show(Ad.Type.SQUARE, 3d, 8.4);
                    }
                    break;
                case Ad.DisplayMode.NONE:
                    break;
            }
            switch (Telretor.Settings.GetBannerDisplay())
            {

                case Ad.BannerMode.STATIC_FINISH:
                    switch (Ad.counters.banner)
                    {
                        case 0:
                            Ad.Show(Ad.Type.BANNER);
                            break;
                        default:
                            break;
                    }
                    break;
                case Ad.BannerMode.NONE:
                case Ad.BannerMode.STATIC:
                case Ad.BannerMode.STATIC_GAME:
                case Ad.BannerMode.STATIC_TUTORIAL:
                case Ad.BannerMode.DYNAMIC:
                    break;
            }
            // Checks Ad.state here so that DISABLE still reports false to onResult, which Show
            // alone would skip.
            switch (Ad.state)
            {
                case Ad.State.ENABLE:
                    switch (Telretor.Settings.GetInterstitialDisplay())
                    {
                        case Ad.InterstitialMode.NONE:
                            if (onResult != null)
                            {
                                onResult(false);
                            }
                            break;
                        case Ad.InterstitialMode.DYNAMIC:
                        case Ad.InterstitialMode.STATIC:
                            // Example with frequency 3 at the third finish. FETCH_DYNAMIC zeroes
                            // the counter and shows with retries. FETCH_STATIC zeroes it and shows
                            // only if one is ready; otherwise it fetches and reports false,
                            // leaving the counter at 3 so the next finish tries again.
                            if (Ad.counters.interstitial >= Telretor.Settings.GetInterstitialFrequency())
                            {
                                switch (Telretor.Settings.GetInterstitialFetch())
                                {
                                    case Ad.FetchMode.FETCH_DYNAMIC:
                                        Ad.counters.interstitial = 0;
                                        Ad.Show(Ad.Type.INTERSTITIAL, onResult, onLoading);
                                        break;
                                    case Ad.FetchMode.FETCH_STATIC:
                                        switch (Ad.Available(Ad.Type.INTERSTITIAL))
                                        {
                                            case true:
                                                Ad.counters.interstitial = 0;
                                                Ad.Show(Ad.Type.INTERSTITIAL, onResult, onLoading);
                                                break;
                                            case false:
                                                Ad.Fetch(Ad.Type.INTERSTITIAL);
                                                if (onResult != null)
                                                {
                                                    onResult(false);
                                                }
                                                break;
                                        }
                                        break;
                                    // With fetch mode NONE nothing is shown, so the caller is told false.
                                    case Ad.FetchMode.NONE:
                                        if (onResult != null)
                                        {
                                            onResult(false);
                                        }
                                        break;
                                }
                            }
                            else if (onResult != null)
                            {
                                onResult(false);
                            }
                            break;
                    }
                    break;
                default:
                    if (onResult != null)
                    {
                        onResult(false);
                    }
                    break;
            }
        }

        private static void FetchIncentivized()
        {
        }

        /// <summary>
        /// Public. Delivers true to the delegate stored by ShowPromotion and clears it, so a second
        /// call does nothing.
        /// </summary>
        public static void OnPromotionSuccess()
        {
            if (Ad.callbacks.promotion != null)
            {
                Ad.callbacks.promotion(true);
                Ad.callbacks.promotion = null;
            }
        }

        private static void HideInterstitial()
        {
            Telretor.Settings.GetVendor();
        }

        private static void HideSquare()
        {
            switch (Telretor.Settings.GetPublisher())
            {
                case Telretor.Settings.Publisher.KETCHAPP:
                    break;
            }
        }

        /// <summary>
        /// Identical to Enable: sets ENABLE and saves.
        /// </summary>
        public static void Activate()
        {
            Ad.state = Ad.State.ENABLE;
            Ad.Save();
        }

        private static void OnRewardedVideoEnded()
        {
        }

        private static bool IsBannerAvailable()
        {
            return false;
        }

        /// <summary>
        /// Fired by the sequence that waits 10 if StopTween did not end it first. It reports false
        /// like a show failure.
        /// </summary>
        private static void OnIncentivizedTimeout()
        {
            Ad.FailIncentivized();
        }

        private static bool IsSquareAvailable()
        {
            return false;
        }

        /// <summary>
        /// Sets the time scale to 0. With pauseAudio it pauses every AudioSource found, but records
        /// only the ones that were playing, so ResumeGame restarts just those.
        /// </summary>
        private static void PauseGame(bool pauseAudio = false)
        {
            Time.timeScale = 0f;
            if (pauseAudio)
            {
                AudioSource[] audioSources;
                // FindObjectsOfTypeAll also returns sources on inactive objects, so those are
                // paused too.
                audioSources = Resources.FindObjectsOfTypeAll(typeof(AudioSource)) as AudioSource[];
                foreach (AudioSource audioSource in audioSources)
                {
                    if (audioSource.isPlaying)
                    {
                        Ad.pausedAudio.Add(audioSource);
                    }
                    audioSource.Pause();
                }
            }
        }

        /// <summary>
        /// Requests an ad ahead of time. Every type except INCENTIVIZED needs ENABLE. MEDIATIONS
        /// and NONE have no case.
        /// </summary>
        public static void Fetch(Ad.Type type)
        {
            switch (type)
            {
                case Ad.Type.PROMOTION:
                    switch (Ad.state)
                    {
                        case Ad.State.ENABLE:
                            Ad.FetchPromotion();
                            break;
                    }
                    break;
                case Ad.Type.SQUARE:
                    switch (Ad.state)
                    {
                        case Ad.State.ENABLE:
                            Ad.FetchSquare();
                            break;
                    }
                    break;
                case Ad.Type.BANNER:
                    switch (Ad.state)
                    {
                        case Ad.State.ENABLE:
                            Ad.FetchBanner();
                            break;
                    }
                    break;
                case Ad.Type.INTERSTITIAL:
                    switch (Ad.state)
                    {
                        case Ad.State.ENABLE:
                            Ad.FetchInterstitial();
                            break;
                    }
                    break;
                case Ad.Type.INCENTIVIZED:
                    Ad.FetchIncentivized();
                    break;
                case Ad.Type.VIDEO:
                    switch (Ad.state)
                    {
                        case Ad.State.ENABLE:
                            Ad.FetchVideo();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Interstitial version of ShowIncentivized. It stores the delegates, reports loading true
        /// for FETCH_DYNAMIC, then either shows directly for FETCH_STATIC or spawns retry tweens
        /// named telretor.ad.interstitial.
        /// </summary>
        private static void ShowInterstitial(Action<bool> onResult, Action<bool> onLoading)
        {
            Ad.callbacks.interstitial = onResult;
            Ad.loadingCallbacks.interstitial = onLoading;
            switch (Telretor.Settings.GetVendor())
            {
                case Telretor.Settings.Vendor.IRON:
                    switch (Telretor.Settings.GetInterstitialFetch())
                    {
                        case Ad.FetchMode.FETCH_DYNAMIC:
                            if (Ad.loadingCallbacks.interstitial != null)
                            {
                                Ad.loadingCallbacks.interstitial(true);
                            }
                            break;
                        case Ad.FetchMode.NONE:
                        case Ad.FetchMode.FETCH_STATIC:
                            break;
                    }
                    break;
            }
            switch (Telretor.Settings.GetVendor())
            {
                case Telretor.Settings.Vendor.IRON:
                    switch (Telretor.Settings.GetInterstitialFetch())
                    {
                        case Ad.FetchMode.FETCH_STATIC:
                            IronSource.Agent.showInterstitial();
                            break;
                        case Ad.FetchMode.FETCH_DYNAMIC:
                            // The first sequence calls OnInterstitialTimeout after 10. The second
                            // waits about 0.05 before each TryShowInterstitial and 1 after it,
                            // with Loops set to 5 and Restart. A successful try stops both by
                            // name.
                            Telretor.Settings.GetController().Spawn(new Tween[2]
                            {
                                Telretor.Settings.GetController().Sequence(new Tween[3]
                                {
                                    Tweener_Delay.Delay(Telretor.Settings.GetController(), 10d),
                                    Tweener_Misc.Finish(Telretor.Settings.GetController(), Ad.OnInterstitialTimeout),
                                    Tweener_Misc.Name(Telretor.Settings.GetController(), "telretor.ad.interstitial")
                                }),
                                Telretor.Settings.GetController().Sequence(new Tween[5]
                                {
                                    Tweener_Delay.Delay(Telretor.Settings.GetController(), 0.05000000074505806d),
                                    Tweener_Misc.Finish(Telretor.Settings.GetController(), Ad.TryShowInterstitial),
                                    Tweener_Delay.Delay(Telretor.Settings.GetController(), 1d),
                                    Tweener_Misc.Loops(Telretor.Settings.GetController(), 5, LoopType.Restart),
                                    Tweener_Misc.Name(Telretor.Settings.GetController(), "telretor.ad.interstitial")
                                })
                            });
                            break;
                        case Ad.FetchMode.NONE:
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the time scale back to 1 whatever value it had before the pause. The audio that
        /// PauseGame paused is unpaused only when asked, and then only while Music.CurrentState is
        /// ENABLE.
        /// </summary>
        private static void ResumeGame(bool resumeAudio = false)
        {
            Time.timeScale = 1f;
            if (resumeAudio)
            {
                switch (Music.CurrentState)
                {
                    case Music.State.ENABLE:
                        AudioSource[] audioSources;
                        audioSources = Resources.FindObjectsOfTypeAll(typeof(AudioSource)) as AudioSource[];
                        foreach (AudioSource audioSource in audioSources)
                        {
                            if (Ad.pausedAudio.Contains(audioSource))
                            {
                                audioSource.UnPause();
                            }
                        }
                        break;
                }
                // Cleared whether or not music was enabled, so sources recorded by this pause are
                // never unpaused by a later resume.
                Ad.pausedAudio.Clear();
            }
        }

        /// <summary>
        /// Pauses time and audio, then tracks the impression with the rewardType label.
        /// OnRewardedVideoClosed resumes both.
        /// </summary>
        private static void OnRewardedVideoOpened()
        {
            Ad.PauseGame(true);
            Tracker.Ads.Send(AdsEvent.rad_impression, Ad.rewardType.ToString());
            TrackCounter.OnCounter(CountType.pro_rad_imp);
        }

        private static void ShowSquare(double num = 0d, double num2 = 0d)
        {
            switch (Telretor.Settings.GetSquareDisplay())
            {
                case Ad.DisplayMode.DISPLAY:
                    switch (Telretor.Settings.GetPublisher())
                    {
                        case Telretor.Settings.Publisher.KETCHAPP:
                            break;
                    }
                    break;
                case Ad.DisplayMode.NONE:
                    break;
            }
        }

        private static void FetchSquare()
        {
            Telretor.Settings.GetPublisher();
        }

        private static void ShowVideo(Action<bool> onResult, Action<bool> onLoading)
        {
        }

        private static void OnRewardedVideoStarted()
        {
        }

        /// <summary>
        /// Reports false and zeroes the request counter, so the next menu, game or finish hook may
        /// request a banner again.
        /// </summary>
        private static void OnBannerLoadFailed(IronSourceError error)
        {
            Ad.FailBanner();
            Ad.counters.banner = 0;
            if (!Telretor.Settings.IsApplicationLogsDisabled())
            {
                Debug.Log("onBannerAdLoadFailedEvent : " + error.getDescription());
            }
        }

        /// <summary>
        /// Interstitial version of TryShowIncentivized. Its fallback goes through Fetch, so it
        /// loads only while ENABLE.
        /// </summary>
        private static void TryShowInterstitial()
        {
            if (Ad.Available(Ad.Type.INTERSTITIAL))
            {
                IronSource.Agent.showInterstitial();
                Telretor.Settings.GetController().StopTween("telretor.ad.interstitial");
            }
            else
            {
                Ad.Fetch(Ad.Type.INTERSTITIAL);
            }
        }

        /// <summary>
        /// Public. Delivers false to the delegate stored by ShowPromotion and clears it, so a
        /// second call does nothing.
        /// </summary>
        public static void OnPromotionError()
        {
            if (Ad.callbacks.promotion != null)
            {
                Ad.callbacks.promotion(false);
                Ad.callbacks.promotion = null;
            }
        }

    }
}
