// Stand-in for the IronSource Unity plugin's IronSourceEvents (ad SDK not available here): the
// events the agent raises reach their subscribers in the next frame's Update, in the SDK's order.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IronSourceEvents : MonoBehaviour
{
    static IronSourceEvents dispatcher;
    static readonly List<Action> pending = new List<Action>();

    public static event Action onBannerAdClickedEvent;
    public static event Action onBannerAdLoadedEvent;
    public static event Action<IronSourceError> onBannerAdLoadFailedEvent;
    public static event Action onInterstitialAdReadyEvent;
    public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent;
    public static event Action onInterstitialAdShowSucceededEvent;
    public static event Action<IronSourceError> onInterstitialAdShowFailedEvent;
    public static event Action onInterstitialAdClickedEvent;
    public static event Action onInterstitialAdOpenedEvent;
    public static event Action onInterstitialAdClosedEvent;
    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdClickedEvent;
    public static event Action onRewardedVideoAdStartedEvent;
    public static event Action onRewardedVideoAdEndedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

    internal static void Clear()
    {
        onBannerAdClickedEvent = onBannerAdLoadedEvent = null;
        onBannerAdLoadFailedEvent = onInterstitialAdLoadFailedEvent = onInterstitialAdShowFailedEvent = onRewardedVideoAdShowFailedEvent = null;
        onInterstitialAdReadyEvent = onInterstitialAdShowSucceededEvent = onInterstitialAdClickedEvent = onInterstitialAdOpenedEvent = onInterstitialAdClosedEvent = null;
        onRewardedVideoAdOpenedEvent = onRewardedVideoAdClosedEvent = onRewardedVideoAdStartedEvent = onRewardedVideoAdEndedEvent = null;
        onRewardedVideoAdClickedEvent = onRewardedVideoAdRewardedEvent = null;
        pending.Clear();
    }

    internal static void InterstitialReady() => Post(() => onInterstitialAdReadyEvent?.Invoke());
    internal static void InterstitialLoadFailed(IronSourceError e) => Post(() => onInterstitialAdLoadFailedEvent?.Invoke(e));
    internal static void InterstitialShowFailed(IronSourceError e) => Post(() => onInterstitialAdShowFailedEvent?.Invoke(e));
    internal static void RewardedVideoShowFailed(IronSourceError e) => Post(() => onRewardedVideoAdShowFailedEvent?.Invoke(e));
    internal static void BannerLoaded() => Post(() => onBannerAdLoadedEvent?.Invoke());
    internal static void BannerLoadFailed(IronSourceError e) => Post(() => onBannerAdLoadFailedEvent?.Invoke(e));

    internal static void InterstitialShown() => Post(
        () => onInterstitialAdOpenedEvent?.Invoke(),
        () => onInterstitialAdShowSucceededEvent?.Invoke(),
        () => onInterstitialAdClosedEvent?.Invoke());

    // The reward comes before the close (the game treats a close without reward as a failure).
    internal static void RewardedVideoShown(IronSourcePlacement placement) => Post(
        () => onRewardedVideoAdOpenedEvent?.Invoke(),
        () => onRewardedVideoAdStartedEvent?.Invoke(),
        () => onRewardedVideoAdEndedEvent?.Invoke(),
        () => onRewardedVideoAdRewardedEvent?.Invoke(placement),
        () => onRewardedVideoAdClosedEvent?.Invoke());

    static void Post(params Action[] events)
    {
        if (dispatcher == null)
        {
            pending.Clear();
            GameObject go = new GameObject("IronSourceEvents");
            DontDestroyOnLoad(go);
            dispatcher = go.AddComponent<IronSourceEvents>();
        }
        pending.AddRange(events);
    }

    void Update()
    {
        // The queue is copied and emptied first, so an event that a handler posts waits for the
        // following frame instead of firing in this loop.
        Action[] due = pending.ToArray();
        pending.Clear();
        foreach (Action raise in due) raise();
    }
}
