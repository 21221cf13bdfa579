// Stand-in for the IronSource Unity plugin's IronSource agent (ad SDK not available here). Loads
// succeed; the events reach IronSourceEvents' subscribers on the next frame, as the SDK sends them.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class IronSource
{
    static IronSource agent;

    readonly HashSet<string> units = new HashSet<string>();
    bool interstitialReady;
    bool bannerLoaded;

    public static IronSource Agent => agent ??= new IronSource();

    /// <summary>The stand-in's own: whether a banner is on screen (for the host and tests).</summary>
    public bool bannerShown { get; private set; }

    // The Unity version the plugin runs on: the engine stand-in's.
    public static string unityVersion() => typeof(UnityEngine.Object).Assembly.GetName().Version.ToString();

    // The SDK reports these to the ad server, which is not here.
    public void reportAppStarted() { }
    public void validateIntegration() { }
    public void setUserId(string userId) { }

    // The device's advertising id, made from this machine's id.
    public string getAdvertiserId() =>
        new Guid(MD5.HashData(Encoding.UTF8.GetBytes("advertiser " + SystemInfo.deviceUniqueIdentifier))).ToString();

    // The SDK loads rewarded videos by itself once its unit is initialised. An init starts the
    // SDK afresh (a new game in this process, as tests and the host start it): earlier
    // subscribers and loads are dropped.
    public void init(string appKey, params string[] adUnits)
    {
        IronSourceEvents.Clear();
        interstitialReady = bannerLoaded = bannerShown = false;
        units.Clear();
        units.UnionWith(adUnits);
    }

    public bool isInterstitialReady() => interstitialReady;

    public bool isRewardedVideoAvailable() => units.Contains(IronSourceAdUnits.REWARDED_VIDEO);

    public void loadInterstitial()
    {
        interstitialReady = units.Contains(IronSourceAdUnits.INTERSTITIAL);
        if (interstitialReady) IronSourceEvents.InterstitialReady();
        else IronSourceEvents.InterstitialLoadFailed(new IronSourceError(508, "Interstitial not initialized"));
    }

    public void showInterstitial()
    {
        if (!interstitialReady)
        {
            IronSourceEvents.InterstitialShowFailed(new IronSourceError(509, "No ads to show"));
            return;
        }
        interstitialReady = false;
        Print("interstitial shown");
        IronSourceEvents.InterstitialShown();
    }

    public void showRewardedVideo()
    {
        if (isRewardedVideoAvailable())
        {
            Print("rewarded video shown");
            IronSourceEvents.RewardedVideoShown(new IronSourcePlacement());
        }
        else IronSourceEvents.RewardedVideoShowFailed(new IronSourceError(509, "No ads to show"));
    }

    // A loaded banner shows at once.
    public void loadBanner(IronSourceBannerSize size, IronSourceBannerPosition position)
    {
        bannerLoaded = bannerShown = units.Contains(IronSourceAdUnits.BANNER);
        if (bannerLoaded)
        {
            Print("banner shown");
            IronSourceEvents.BannerLoaded();
        }
        else IronSourceEvents.BannerLoadFailed(new IronSourceError(508, "Banner not initialized"));
    }

    public void hideBanner()
    {
        if (bannerShown) Print("banner hidden");
        bannerShown = false;
    }

    public void displayBanner()
    {
        if (bannerLoaded && !bannerShown) Print("banner shown");
        bannerShown = bannerLoaded;
    }

    // One line for each ad that appears or goes, as Application.OpenURL's stand-in prints its address.
    static void Print(string ad) => Console.WriteLine("IronSource: " + ad);
}

public static class IronSourceAdUnits
{
    public static string REWARDED_VIDEO => "rewardedvideo";
    public static string INTERSTITIAL => "interstitial";
    public static string BANNER => "banner";
}

public class IronSourceSegment
{
    public string segmentName;
}

public class IronSourceBannerSize
{
    public static readonly IronSourceBannerSize BANNER = new IronSourceBannerSize();
}

public enum IronSourceBannerPosition
{
    BOTTOM = 2
}

public class IronSourceError
{
    readonly string description;

    public IronSourceError(int errorCode, string errorDescription) => description = errorDescription;

    public string getDescription() => description;
}

// The rewarded video's placement (the game's handlers take it without reading it).
public class IronSourcePlacement
{
}
