/*
 * Adds the tracker, ad, promotion, banner and media sections to Settings, from the same data file.
 * Each static getter goes through GetInstance. The first call of any getter therefore loads the
 * file, and later calls read that same loaded object.
 */
using Telretor.Platform;

namespace Telretor
{
    /// <summary>
    /// The settings of the platform services (ads, tracking), from the same data file.
    /// </summary>
    public partial class Settings
    {
        public Tracker.Settings tracker;
        public Ad.Settings ad;
        // The promotion and banner modes that OnGamePromotion uses.
        public Ad.PromotionSettings promotionVariant;
        public Ad.BannerSettings bannerVariant;
        // The addresses that Media opens.
        public Media.Addresses media;

        public static Tracker.Settings GetTrackerSettings() => GetInstance().tracker;
        public static Ad.InterstitialMode GetInterstitialDisplay() => GetInstance().ad.interstitial.display;
        public static Ad.FetchMode GetInterstitialFetch() => GetInstance().ad.interstitial.fetch;
        /// <summary>
        /// The frequency is passed on as it is stored; nothing here checks its range or whether it
        /// is zero.
        /// </summary>
        public static int GetInterstitialFrequency() => GetInstance().ad.interstitial.frequency;
        public static Ad.DisplayMode GetIncentivizedDisplay() => GetInstance().ad.incentivized.display;
        public static Ad.FetchMode GetIncentivizedFetch() => GetInstance().ad.incentivized.fetch;
        public static Ad.DisplayMode GetVideoDisplay() => GetInstance().ad.video.display;
        public static Ad.FetchMode GetVideoFetch() => GetInstance().ad.video.fetch;
        public static Ad.BannerMode GetBannerDisplay() => GetInstance().ad.banner.display;
        public static Ad.DisplayMode GetPromotionDisplay() => GetInstance().ad.promotion.display;
        public static Ad.DisplayMode GetSquareDisplay() => GetInstance().ad.square.display;
        public static int GetSquareFrequency() => GetInstance().ad.square.frequency;
        /// <summary>
        /// The Variant getters read the separate promotionVariant and bannerVariant sections, not
        /// ad.promotion or ad.banner. Each variant mode can therefore differ from its base mode in
        /// the same file.
        /// </summary>
        public static Ad.DisplayMode GetPromotionDisplayVariant() => GetInstance().promotionVariant.display;
        public static Ad.BannerMode GetBannerDisplayVariant() => GetInstance().bannerVariant.display;
        // The scene's controller, which owns the ad timeouts.
        public static Controllers.Controller GetController() => (Controllers.Controller)UnityEngine.Object.FindObjectOfType(typeof(Controllers.Controller));
    }
}
