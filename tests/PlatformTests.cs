using System.Linq;
using Firebase.Analytics;
using Telretor;
using Telretor.Audio;
using Telretor.Platform;
using UnityEngine;
using Xunit;
using Remote = Telretor.Platform.Firebase;

public class PlatformTests
{
    static bool connected;

    // Ad.Connect subscribes the IronSource events, so it runs once per test run, as at the start.
    static void Start(bool online = true)
    {
        Engine.Reset();
        Engine.NetworkAvailable = online;
        if (!connected)
        {
            Ad.Connect();
            connected = true;
        }
        Engine.Frame();
    }

    [Fact]
    public void RewardedVideoRewardsAndTracks()
    {
        Start();
        bool? result = null;
        Ad.rewardType = RewardType.Revive;
        Ad.Show(Ad.Type.INCENTIVIZED, r => result = r);
        Assert.Null(result);
        Engine.Frame();
        Assert.True(result);
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains(FirebaseAnalytics.Logged, e => e.Name == "rad_finish" && e.Parameters["reward"] == "Revive");
        Assert.Contains(UnityEngine.Analytics.Analytics.Sent, e => e.Name == "rad_impression");
        Assert.Contains(AppsFlyer.Tracked, e => e.Name == "af_ad_view" && e.Values["af_adrev_ad_type"] == "rewarded_video");
    }

    [Fact]
    public void OfflineShowFailsAtOnce()
    {
        Start(false);
        bool? result = null;
        Ad.Show(Ad.Type.INCENTIVIZED, r => result = r);
        Assert.False(result);
    }

    [Fact]
    public void InterstitialOnEveryThirdFinishWhileAdsAreOn()
    {
        Start();
        Ad.counters.interstitial = 0;
        bool? result = null;
        Ad.OnFinish(r => result = r);
        Ad.OnFinish(r => result = r);
        Assert.False(result);
        result = null;
        Ad.OnFinish(r => result = r);
        Engine.Frame();
        Assert.True(result);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(IronSource.Agent.isInterstitialReady());

        Ad.Deactivate();
        Ad.OnFinish(r => result = r);
        Ad.Enable();
        Assert.False(result);
    }

    [Fact]
    public void BannerShowsInGameUntilAdsAreDisabled()
    {
        Start();
        Ad.counters.banner = 0;
        Ad.OnGame();
        Engine.Frame();
        Assert.True(IronSource.Agent.bannerShown);
        Assert.Contains(FirebaseAnalytics.Logged, e => e.Name == "bad_impression");
        Ad.Disable();
        Ad.Enable();
        Assert.False(IronSource.Agent.bannerShown);
    }

    [Fact]
    public void TrackCounterCountsAcrossCalls()
    {
        int before = Storage.GetInt("counters.pro_bad_click");
        TrackCounter.OnCounter(CountType.pro_bad_click);
        TrackCounter.OnCounter(CountType.pro_bad_click);
        Assert.Equal(before + 2, Storage.GetInt("counters.pro_bad_click"));
        Assert.Equal((before + 2).ToString(), FirebaseAnalytics.Logged.Last().Parameters["pro_bad_click"]);
    }

    [Fact]
    public void RemoteConfigAnswersFromTheDefaults()
    {
        Remote.ir.Default();
        Remote.ir.Default("speed", 2.5);
        Remote.ir.Default("lives", 3);
        Remote.ir.Default("title", "x");
        Remote.Connect();
        Assert.Equal(2.5, Remote.ir.GetDouble("speed"));
        Assert.Equal(3, Remote.ir.GetInt("lives"));
        Assert.Equal("x", Remote.ir.GetString("title"));
        Assert.Equal(0, Remote.ir.GetInt("missing"));
    }

    [Fact]
    public void MusicOffPausesEveryPlayingSource()
    {
        Engine.Reset();
        AudioSource source = new GameObject("music").AddComponent<AudioSource>();
        if (Music.CurrentState != Music.State.ENABLE) Music.ChangeState();
        Music.Play(source);
        Assert.Equal(Music.State.DISABLE, Music.ChangeState());
        Assert.False(source.isPlaying);
        Assert.Equal(1, Storage.GetInt("states.music"));
        Music.ChangeState();
        Assert.True(source.isPlaying);
    }
}
