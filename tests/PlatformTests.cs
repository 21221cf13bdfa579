/*
 * Covers the platform layer: showing ads through Ad with its counters, banner, fetch modes and
 * enable/disable, event tracking through Tracker and TrackCounter, and remote config defaults. It
 * also covers Music playback and fades, the Traceback and Android audio bridges, the Play Games
 * wrappers and two Unity components. Most ad tests call Start, then read results from the recorded
 * analytics logs, IronSource.Agent flags, Storage and Engine.JavaCalls. Tests that change
 * Settings, tracker flags, music state or Engine.OnLog put the old value back in a finally block
 * or a closing call, so the tests after them see the usual configuration.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;
using PelviNia.AndroidNativeAudio;
using Soomla.Traceback;
using Telretor;
using Telretor.Audio;
using Telretor.Platform;
using UnityEngine;
using Xunit;
using Remote = Telretor.Platform.Firebase;

public class PlatformTests
{
    // As at the start: ads connected (the stand-in's init drops an earlier start's subscribers).
    static void Start(bool online = true)
    {
        Engine.Reset();
        Engine.NetworkAvailable = online;
        Ad.Connect();
        // One frame passes after Connect before the test body runs, so callbacks queued by the
        // connection have arrived.
        Engine.Frame();
    }

    [Fact]
    public void RewardedVideoRewardsAndTracks()
    {
        Start();
        bool? result = null;
        // The reward type is set before Show so the finish event carries "Revive" as its reward
        // parameter.
        Ad.rewardType = RewardType.Revive;
        Ad.Show(Ad.Type.INCENTIVIZED, r => result = r);
        // Show reports nothing at once; the result arrives on the next frame. Afterwards timeScale
        // is back at 1, and Firebase, Unity Analytics and AppsFlyer have each recorded the
        // rewarded ad.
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
        // With no network, Show calls back false synchronously, before any frame passes.
        Start(false);
        bool? result = null;
        Ad.Show(Ad.Type.INCENTIVIZED, r => result = r);
        Assert.False(result);
    }

    [Fact]
    public void InterstitialOnEveryThirdFinishWhileAdsAreOn()
    {
        Start();
        // Starting the counter at 0, the first two OnFinish calls report false straight away. The
        // third shows an interstitial whose true result arrives a frame later, and after it the
        // agent still reports an interstitial ready.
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

        // While ads are deactivated OnFinish reports false; Enable switches them back on for the
        // tests that follow.
        Ad.Deactivate();
        Ad.OnFinish(r => result = r);
        Ad.Enable();
        Assert.False(result);
    }

    [Fact]
    public void BannerShowsInGameUntilAdsAreDisabled()
    {
        Start();
        // OnGame raises the banner on the next frame and logs its impression, and Hide takes it
        // down. Display returns false yet puts the banner back up. Disable followed by Enable
        // leaves it hidden.
        Ad.counters.banner = 0;
        Ad.OnGame();
        Engine.Frame();
        Assert.True(IronSource.Agent.bannerShown);
        Assert.Contains(FirebaseAnalytics.Logged, e => e.Name == "bad_impression");
        Ad.Hide(Ad.Type.BANNER);
        Assert.False(IronSource.Agent.bannerShown);
        Assert.False(Ad.Display(Ad.Type.BANNER));
        Assert.True(IronSource.Agent.bannerShown);
        Ad.Disable();
        Ad.Enable();
        Assert.False(IronSource.Agent.bannerShown);
    }

    [Fact]
    public void TrackCounterCountsAcrossCalls()
    {
        // Start is not called here, so the stored count may already hold earlier increments; the
        // check is relative to the value read first. Each OnCounter adds one and logs the new
        // total as a string parameter.
        int before = Storage.GetInt("counters.pro_bad_click");
        TrackCounter.OnCounter(CountType.pro_bad_click);
        TrackCounter.OnCounter(CountType.pro_bad_click);
        Assert.Equal(before + 2, Storage.GetInt("counters.pro_bad_click"));
        Assert.Equal((before + 2).ToString(), FirebaseAnalytics.Logged.Last().Parameters["pro_bad_click"]);
    }

    [Fact]
    public void RemoteConfigAnswersFromTheDefaults()
    {
        // After Connect each getter answers with the default set for its key. GetFloat converts
        // 2.5, and an unknown key gives 0.
        Remote.RemoteConfig.Default();
        Remote.RemoteConfig.Default("speed", 2.5);
        Remote.RemoteConfig.Default("lives", 3);
        Remote.RemoteConfig.Default("title", "x");
        Remote.Connect();
        Assert.Equal(2.5, Remote.RemoteConfig.GetDouble("speed"));
        Assert.Equal(3, Remote.RemoteConfig.GetInt("lives"));
        Assert.Equal("x", Remote.RemoteConfig.GetString("title"));
        Assert.Equal(2.5f, Remote.RemoteConfig.GetFloat("speed"));
        Assert.Equal(0, Remote.RemoteConfig.GetInt("missing"));
    }

    // Runs a test with another interstitial fetch mode than the settings file's, put back after.
    static void WithInterstitialFetch(Ad.FetchMode mode, System.Action test)
    {
        Ad.FetchMode saved = Settings.GetInstance().ad.interstitial.fetch;
        Settings.GetInstance().ad.interstitial.fetch = mode;
        // The finally block restores the saved mode even when an assertion inside test throws.
        try { test(); }
        finally { Settings.GetInstance().ad.interstitial.fetch = saved; }
    }

    [Fact]
    public void GameConnectsAdsAndTracebackAtItsStart()
    {
        // The banner is hidden and its counter set to 5 before the boot; after the boot the
        // counter reads 1 and the banner is up.
        Ad.Hide(Ad.Type.BANNER);
        Ad.counters.banner = 5;
        TestGame.Boot();
        // Connect reset the banner count, so the game's OnGame banner went up.
        Assert.True(IronSource.Agent.bannerShown);
        Assert.Equal(1, Ad.counters.banner);
        // Exactly one active object carries SoomlaTraceback after the boot, and a further
        // Initialize call does not add a second.
        Assert.Single(Engine.ActiveObjects(), g => g.GetComponent<SoomlaTraceback>() != null);
        SoomlaTraceback.Initialize("project", "user");
        Assert.Single(Engine.ActiveObjects(), g => g.GetComponent<SoomlaTraceback>() != null);
    }

    [Fact]
    public void DynamicInterstitialLoadsOnItsFirstTryAndShowsOnTheNext()
    {
        WithInterstitialFetch(Ad.FetchMode.FETCH_DYNAMIC, () =>
        {
            TestGame.Boot();
            // In dynamic mode no interstitial is ready after the boot. Show reports loading true
            // and has one loaded within half a second. Only after three more half-second frames
            // does it report true, with loading turned off.
            Assert.False(IronSource.Agent.isInterstitialReady());
            bool? result = null;
            var loading = new List<bool>();
            Ad.Show(Ad.Type.INTERSTITIAL, r => result = r, l => loading.Add(l));
            Engine.Frame(0.5f);
            Assert.Null(result);
            Assert.True(IronSource.Agent.isInterstitialReady());
            for (int i = 0; i < 3; i++) Engine.Frame(0.5f);
            Assert.True(result);
            Assert.Equal(new[] { true, false }, loading);
            Assert.Equal(1f, Time.timeScale);
        });
    }

    [Fact]
    public void DynamicRewardedVideoGivesUpAfterTenSecondsWhenNoneIsAvailable()
    {
        Ad.IncentivizedSettings saved = Settings.GetInstance().ad.incentivized;
        // With display NONE and dynamic fetch, 18 half-second frames (9 s) pass with no result.
        // Two more frames reach 10 s, and Show gives up with false after reporting loading on and
        // then off.
        Settings.GetInstance().ad.incentivized = new Ad.IncentivizedSettings { display = Ad.DisplayMode.NONE, fetch = Ad.FetchMode.FETCH_DYNAMIC };
        try
        {
            TestGame.Boot();
            bool? result = null;
            var loading = new List<bool>();
            Ad.Show(Ad.Type.INCENTIVIZED, r => result = r, l => loading.Add(l));
            for (int i = 0; i < 18; i++) Engine.Frame(0.5f);
            Assert.Null(result);
            Engine.Frame(0.5f);
            Engine.Frame(0.5f);
            Assert.False(result);
            Assert.Equal(new[] { true, false }, loading);
        }
        finally { Settings.GetInstance().ad.incentivized = saved; }
    }

    [Fact]
    public void FinishWithoutFetchModeTellsTheCallerNothingShowed()
    {
        WithInterstitialFetch(Ad.FetchMode.NONE, () =>
        {
            Start();
            // The counter is set one below the frequency, so this OnFinish is the one that would
            // show an interstitial; with fetch mode NONE it reports false instead.
            Ad.counters.interstitial = Settings.GetInterstitialFrequency() - 1;
            bool? result = null;
            Ad.OnFinish(r => result = r);
            Assert.False(result);
        });
    }

    [Fact]
    public void AudioPlaysAgainAfterAnAdUnlessMusicIsOff()
    {
        Start();
        AudioSource source = new GameObject("music").AddComponent<AudioSource>();
        // ChangeState toggles the state, so it is called only when music is not already ENABLE.
        if (Music.CurrentState != Music.State.ENABLE) Music.ChangeState();
        Music.Play(source);
        // The source is still playing after each ad type once its frame has passed.
        Ad.Show(Ad.Type.INTERSTITIAL);
        Engine.Frame();
        Assert.True(source.isPlaying);
        Ad.Show(Ad.Type.INCENTIVIZED);
        Engine.Frame();
        Assert.True(source.isPlaying);

        // With music off, the source is not playing after another interstitial is loaded and
        // shown. The last ChangeState turns music back on.
        Music.ChangeState();
        IronSource.Agent.loadInterstitial();
        Ad.Show(Ad.Type.INTERSTITIAL);
        Engine.Frame();
        Assert.False(source.isPlaying);
        Music.ChangeState();
    }

    [Fact]
    public void TheLostRunsSongWaitsThroughTheReviveVideoForTheRunToGoOn()
    {
        // Prefs are cleared so the boot starts from a fresh install. Contact with "Normal" and
        // then "Fail" loses the run, and up to 60 frames are allowed for the controller to reach
        // REVIVE.
        PlayerPrefs.DeleteAll();
        var c = TestGame.Boot();
        Engine.NetworkAvailable = true;
        RunTests.Contact(c, "Normal");
        Engine.Frames(30);
        RunTests.Contact(c, "Fail");
        for (int i = 0; i < 60 && c.state != Telretor.Application.Controller.State.REVIVE; i++) Engine.Frame();
        AudioSource song = c.controllers.songs.source;
        Assert.False(song.isPlaying);
        // Clicking the revive action starts the rewarded video. For a frame the state stays REVIVE
        // with the song silent, and once the run returns to GAME the song plays again.
        Assert.True(Engine.Click(c.screens.revive.buttons.action.gameObject));
        Engine.Frame();
        Assert.Equal(Telretor.Application.Controller.State.REVIVE, c.state);
        Assert.False(song.isPlaying);
        for (int i = 0; i < 60 && c.state != Telretor.Application.Controller.State.GAME; i++) Engine.Frame();
        Assert.Equal(Telretor.Application.Controller.State.GAME, c.state);
        Assert.True(song.isPlaying);
    }

    [Fact]
    public void GameWithoutRewardedVideoAlsoAsksForTheBanner()
    {
        Start();
        Ad.counters.banner = 0;
        // OnGameHideIncentivized also raises the banner on the next frame and counts it once.
        Ad.OnGameHideIncentivized();
        Engine.Frame();
        Assert.True(IronSource.Agent.bannerShown);
        Assert.Equal(1, Ad.counters.banner);
    }

    [Fact]
    public void IsReadyAnswersForTheTypeAsked()
    {
        Start();
        // After Start, interstitial and rewarded video are ready, while BANNER and VIDEO both
        // report not ready.
        Assert.True(Ad.IsReady(Ad.Type.INTERSTITIAL));
        Assert.True(Ad.IsReady(Ad.Type.INCENTIVIZED));
        Assert.False(Ad.IsReady(Ad.Type.BANNER));
        Assert.False(Ad.IsReady(Ad.Type.VIDEO));
    }

    [Fact]
    public void AdsOffStopEveryAdButRewardedVideo()
    {
        Start();
        Ad.Hide(Ad.Type.BANNER);
        Ad.counters.banner = 0;
        // Deactivate stores DISABLE under states.ad. After it, the interstitial callback never
        // fires and the banner stays hidden, yet the rewarded video still reports true. Enable in
        // finally stores ENABLE again.
        Ad.Deactivate();
        try
        {
            Assert.Equal((int)Ad.State.DISABLE, Storage.GetInt("states.ad"));
            bool? interstitial = null, rewarded = null;
            Ad.Show(Ad.Type.INTERSTITIAL, r => interstitial = r);
            Ad.Show(Ad.Type.BANNER);
            Ad.Show(Ad.Type.INCENTIVIZED, r => rewarded = r);
            Engine.Frame();
            Assert.Null(interstitial);
            Assert.False(IronSource.Agent.bannerShown);
            Assert.True(IronSource.Agent.isInterstitialReady());
            Assert.True(rewarded);
        }
        finally { Ad.Enable(); }
        Assert.Equal((int)Ad.State.ENABLE, Storage.GetInt("states.ad"));
    }

    [Fact]
    public void EveryTrackerEventReachesBothServicesWithItsValues()
    {
        // Both logs are cleared so their indices follow the twelve calls below, which each service
        // must record in the same order under the same names.
        FirebaseAnalytics.Logged.Clear();
        UnityEngine.Analytics.Analytics.Sent.Clear();
        Tracker.Song.SongResult("7", "Song A", "Free", "30", "12", "5");
        Tracker.Song.SongFail("7", "Song A", "Free", "30", "plate");
        Tracker.Share.Send();
        Tracker.Iap.IapImpression();
        Tracker.Iap.IapClick("noads", "1", "2");
        Tracker.Ads.Send(AdsEvent.rad_click, "Revive");
        Tracker.Item.ItemUsage("", "ball", "3");
        Tracker.Item.ItemBuy(default, "Ball", "ball", "3", 40);
        Tracker.ABTesting.Send("ab", "A", "d");
        Tracker.CurrencyIncome.Send(default, 10);
        Tracker.ScreenView.Send();
        Tracker.Core.Send(FireEvent.Ad, "m");
        string[] names = { "song_result", "song_fail", "share", "iap_impression", "iap_click", "rad_click", "item_usage", "item_buy", "abtesting", "currency_income", "screen", "Ad" };
        Assert.Equal(names, FirebaseAnalytics.Logged.Select(e => e.Name));
        Assert.Equal(names, UnityEngine.Analytics.Analytics.Sent.Select(e => e.Name));
        // Values are checked as sent: the song name arrives lower-cased and ItemUsage's third
        // argument lands in item_name. The integer 40 becomes the string "40", and Core's message
        // is keyed by its event name.
        Assert.Equal("song a", FirebaseAnalytics.Logged[0].Parameters["song_name"]);
        Assert.Equal("3", FirebaseAnalytics.Logged[6].Parameters["item_name"]);
        Assert.Equal("40", UnityEngine.Analytics.Analytics.Sent[7].Data["item_value"]);
        Assert.Equal("m", FirebaseAnalytics.Logged[11].Parameters["Ad"]);
    }

    [Fact]
    public void TrackerSkipsAServiceTheSettingsTurnOff()
    {
        FirebaseAnalytics.Logged.Clear();
        UnityEngine.Analytics.Analytics.Sent.Clear();
        // Firebase tracking is off only for this Send, so the event reaches Unity Analytics alone.
        Settings.GetTrackerSettings().firebase = false;
        try { Tracker.ScreenView.Send(); }
        finally { Settings.GetTrackerSettings().firebase = true; }
        Assert.Empty(FirebaseAnalytics.Logged);
        Assert.Single(UnityEngine.Analytics.Analytics.Sent);
    }

    [Fact]
    public void MusicFadesThenCallsBackAndStops()
    {
        Engine.Reset();
        AudioSource source = new GameObject("music").AddComponent<AudioSource>();
        if (Music.CurrentState != Music.State.ENABLE) Music.ChangeState();
        AudioSource faded = null;
        // The source starts playing at once. After 0.5 s the volume is partway, and after 1.1 s in
        // total it has reached 0.8 and the callback has received this source.
        Music.Fade(source, 1d, 0d, 0.8d, a => faded = a);
        Assert.True(source.isPlaying);
        Engine.Seconds(0.5f);
        Assert.InRange(source.volume, 0.1f, 0.7f);
        Assert.Null(faded);
        Engine.Seconds(0.6f);
        Assert.Equal(0.8f, source.volume, 3);
        Assert.Same(source, faded);
        Music.Stop(source);
        Assert.False(source.isPlaying);
    }

    [Fact]
    public void MusicOffPlaysNothing()
    {
        Engine.Reset();
        AudioSource source = new GameObject("music").AddComponent<AudioSource>();
        // With music off, neither Play nor Fade starts the source; the last ChangeState switches
        // music back.
        if (Music.CurrentState == Music.State.ENABLE) Music.ChangeState();
        Music.Play(source);
        Music.Fade(source, 1d, 0d, 1d, a => { });
        Assert.False(source.isPlaying);
        Music.ChangeState();
    }

    [Fact]
    public void TracebackLogsErrorsAndWarningsButNoDebugInARelease()
    {
        var logged = new List<(LogType, string)>();
        System.Action<LogType, string> saved = Engine.OnLog;
        // Engine.OnLog is swapped for a collector and restored in finally. Debug messages are
        // dropped, and the others arrive as the tag, a space and the message.
        Engine.OnLog = (t, m) => logged.Add((t, m));
        try
        {
            TracebackUtils.LogDebug("TAG", "debug");
            TracebackUtils.LogWarning("TAG", "warn");
            TracebackUtils.LogError("TAG", "error");
        }
        finally { Engine.OnLog = saved; }
        Assert.Equal(new[] { (LogType.Warning, "TAG warn"), (LogType.Error, "TAG error") }, logged);
        // GetClassName gives the plain type name of the object passed.
        Assert.Equal("Pairs", TracebackUtils.GetClassName(new Pairs()));
    }

    /// <summary>
    /// Exposes ObjectDictionary's protected ChangeKeyValue and KeyValuePairs so the test can drive
    /// them directly.
    /// </summary>
    class Pairs : ObjectDictionary
    {
        public void Set(string key, string value) => ChangeKeyValue(key, value);
        public List<UnityEngine.Soomla.Traceback.UnityKeyValuePair<string, string>> All { get => KeyValuePairs; set => KeyValuePairs = value; }
    }

    [Fact]
    public void ObjectDictionaryKeepsItsPairs()
    {
        var d = new Pairs();
        // Starting from a null list, setting a key twice keeps the latest value and setting one to
        // null drops it, leaving only a=3.
        d.All = null;
        d.Set("a", "1");
        d.Set("b", "2");
        d.Set("a", "3");
        d.Set("b", null);
        Assert.Equal(new[] { "a=3" }, d.All.Select(p => p.Key + "=" + p.Value));
        // Replacing KeyValuePairs with a list holding c=4 adds that pair to values, while a=3
        // stays.
        d.All = new List<UnityEngine.Soomla.Traceback.UnityKeyValuePair<string, string>> { new("c", "4") };
        Assert.Equal(new[] { "a=3", "c=4" }, d.values.Select(p => p.Key + "=" + p.Value));
    }

    [Fact]
    public void AndroidAudioListenersRelayTheDevicesCallbacks()
    {
        var got = new List<int>();
        // The listener hands the second element of the argument array to its callback.
        new OnLoadCompleteListener(got.Add).Invoke("onLoadComplete", new object[] { null, 7, 0 });
        Assert.Equal(new[] { 7 }, got);
        new GameObject("ana").AddComponent<ANAMusicBackgroundPause>();
        // ANAMusicBackgroundPause copies the application's pause state into
        // ANAMusic.applicationPaused, on pause and on resume.
        Engine.ApplicationPause(true);
        Assert.True(ANAMusic.applicationPaused);
        Engine.ApplicationPause(false);
        Assert.False(ANAMusic.applicationPaused);
    }

    [Fact]
    public void CompletionListenerRelaysThePlayersAudioSession()
    {
        var player = new AndroidJavaObject("android.media.MediaPlayer");
        var got = new List<int>();
        var listener = new OnCompletionListener(got.Add);
        // Each player yields its own audio session id, and the first value matches the player's
        // getAudioSessionId.
        listener.Invoke("onCompletion", new object[] { player });
        listener.Invoke("onCompletion", new object[] { new AndroidJavaObject("android.media.MediaPlayer") });
        Assert.Equal(player.Call<int>("getAudioSessionId"), got[0]);
        Assert.NotEqual(got[0], got[1]);
    }

    [Fact]
    public void TracebackCallsReachTheDevice()
    {
        Engine.Reset();
        // Each call reaches Java in order and is recorded as class, method and arguments.
        // Initialize is preceded by a logDebug False call, and tag lists go out as JSON arrays.
        SoomlaTraceback.Initialize("project", "user", true);
        SoomlaTraceback.SetUserConsent(false);
        SoomlaTraceback.AddTags(new List<string> { "a", "b" });
        SoomlaTraceback.RemoveTags(new List<string> { "a" });
        SoomlaTraceback.OnInAppPurchaseCompleted("noads", 0.99, "USD");
        const string s = "com.soomla.traceback.unity.SoomlaTraceback ";
        Assert.Equal(new[] { "com.soomla.traceback.LogUtils logDebug False", s + "initialize android.app.Activity project user True", s + "setUserConsent False",
            s + "addTags [\"a\",\"b\"]", s + "removeTags [\"a\"]", s + "onInAppPurchaseCompleted noads 0.99 USD" }, Engine.JavaCalls);
    }

    [Fact]
    public void PlayGamesWrappersCallJavaThroughJavaObjWrapper()
    {
        // A zero pointer is enough to build the client, and building the method implementation
        // around it must not throw.
        var client = new Com.Google.Android.Gms.Common.Api.GoogleApiClient(System.IntPtr.Zero);
        new Com.Google.Android.Gms.Games.Games_BaseGamesApiMethodImpl<Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResult>(client);
        // Java hands the result to the plugin as a raw reference.
        var raw = new AndroidJavaObject("com.google.android.gms.games.stats.Stats$LoadPlayerStatsResult").GetRawObject();
        // The result wrapper built from the raw reference returns typed Status and
        // PlayerStatsObject wrappers.
        var result = new Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject(raw);
        Assert.IsType<Com.Google.Android.Gms.Common.Api.Status>(result.getStatus());
        Assert.IsType<Com.Google.Android.Gms.Games.Stats.PlayerStatsObject>(result.getPlayerStats());
    }

    [Fact]
    public void Benchmark02SpawnsItsLabelsOnStart()
    {
        Engine.Reset();
        var bench = new GameObject("bench").AddComponent<TMPro.Examples.Benchmark02>();
        // With the default spawn type, three labels appear after one frame, each showing "!".
        bench.objectCount = 3;
        Engine.Frame();
        var labels = Engine.ActiveObjects().Where(g => g.GetComponent<TMPro.Examples.TextMeshProFloatingText>() != null).ToList();
        Assert.Equal(3, labels.Count);
        Assert.All(labels, g => Assert.Equal(new[] { "!" }, Engine.Texts(g)));

        // The canvas labels stand in the world, where each canvas is placed and scaled.
        Engine.Reset();
        bench = new GameObject("bench").AddComponent<TMPro.Examples.Benchmark02>();
        // Spawn type 2 instead creates three canvases, all in world space.
        bench.spawnType = 2;
        bench.objectCount = 3;
        Engine.Frame();
        var canvases = Engine.ActiveObjects().Select(g => g.GetComponent<Canvas>()).Where(c => c != null).ToList();
        Assert.Equal(3, canvases.Count);
        Assert.All(canvases, c => Assert.Equal(RenderMode.WorldSpace, c.renderMode));
    }

    [Fact]
    public void CullingWidensTheCameraUntilDisabled()
    {
        Engine.Reset();
        Camera cam = new GameObject("camera").AddComponent<Camera>();
        Matrix4x4 normal = cam.cullingMatrix;
        // Adding Culling changes the camera's culling matrix after a frame; disabling the
        // component restores the original at once.
        Culling culling = cam.gameObject.AddComponent<Culling>();
        Engine.Frame();
        Assert.NotEqual(normal, cam.cullingMatrix);
        culling.enabled = false;
        Assert.Equal(normal, cam.cullingMatrix);
    }
}
