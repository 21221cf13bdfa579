using System;
using System.IO;
using Telretor;
using Telretor.Application;
using Telretor.Application.Misc;
using Telretor.Application.Popups;
using Telretor.Audio;
using Telretor.Platform;
using UnityEngine;
using Xunit;

public class ScreensTests
{
    static Controller Boot()
    {
        Engine.Reset();
        Controller c = Start.Run();
        Engine.Seconds(1f);
        return c;
    }

    // The process popup waits 5 or 15 s: long frames keep the tests short.
    static void Wait(int seconds)
    {
        for (int i = 0; i < seconds * 2; i++)
        {
            Engine.Frame(0.5f);
        }
    }

    [Fact]
    public void PauseCloseResumesOnlyAfterItsHideAnimation()
    {
        Controller c = Boot();
        c.Pause();
        Assert.True(c.ip.pause.gameObject.activeSelf);

        c.ip.pause.OnClose();
        Engine.Seconds(0.3f);
        Assert.True(c.IsPause());
        Engine.Seconds(0.3f);
        Assert.False(c.IsPause());
        Assert.False(c.ip.pause.gameObject.activeSelf);
    }

    [Fact]
    public void PauseRestartResumesAndStartsANewGame()
    {
        Controller c = Boot();
        c.Pause();
        c.ip.pause.OnRestart();
        Engine.Seconds(1.5f);
        Assert.False(c.IsPause());
        Assert.Equal(Controller.e.GAME, c.ir);
        Assert.False(c.ip.pause.gameObject.activeSelf);
    }

    [Fact]
    public void AHideCallbackCanShowTheSameNotificationAgain()
    {
        Controller c = Boot();
        Notification n = c.ig.notifications.ja;
        n.Show();
        Engine.Seconds(0.3f);
        n.Hide(() => n.Show());
        Engine.Seconds(0.6f);
        Assert.True(n.gameObject.activeSelf);
        Assert.True(n.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f);
    }

    [Fact]
    public void PurchaseIsConfirmedOnlyWhenTheStoreSaysPaid()
    {
        Controller c = Boot();
        var results = new System.Collections.Generic.List<bool>();
        c.ip.process.Show(Process.Type.PURCHASE, results.Add, "0");
        Wait(16);
        Billing.BillingClient.SetPaid(Keys.GRID_UNLOCK, true);
        try
        {
            c.ip.process.Show(Process.Type.PURCHASE, results.Add, "0");
            Wait(16);
        }
        finally
        {
            Billing.BillingClient.SetPaid(Keys.GRID_UNLOCK, false);
        }
        Assert.Equal(new[] { false, true }, results);
        Assert.False(c.ip.process.gameObject.activeSelf);
    }

    [Fact]
    public void ServicesSignInFirstThenShowLeaderboards()
    {
        Controller c = Boot();
        Engine.NetworkAvailable = true;
        var results = new System.Collections.Generic.List<bool>();
        c.ip.process.Show(Process.Type.SERVICES, results.Add, string.Empty);
        Wait(6);
        c.ip.process.Show(Process.Type.SERVICES, results.Add, string.Empty);
        Assert.Equal(new[] { false, true }, results);
        Assert.True(Services.State());
    }

    [Fact]
    public void StoreListBuildsItsRowsFromThePrefabs()
    {
        Controller c = Boot();
        LoopListView2 list = c.io.store.bmz[0].listview;
        Assert.True(list.btg > 0);
        Assert.NotNull(list.GetShownItemByIndex(0).GetComponent<DisplayStoreRow>());
        Assert.Equal("reference.store.row", list.GetShownItemByIndex(0).ItemPrefabName);
        Assert.Null(list.GetShownItemByIndex(list.btg));
    }

    [Fact]
    public void DailyRewardAfterDaySevenStartsAgainAtDayOneThenTwo()
    {
        Controller c = Boot();
        Storage.SetInt("promotion.index", 7);
        Storage.SetInt("promotion.time", Times.Now() - Times.Hours(30));
        c.io.promotion.OnShow();
        Assert.Equal(1, Storage.GetInt("promotion.index"));

        Storage.SetInt("promotion.time", Times.Now() - Times.Hours(30));
        c.io.promotion.OnShow();
        Assert.Equal(2, Storage.GetInt("promotion.index"));
    }

    [Fact]
    public void SoundSwitchedOffPlaysNothing()
    {
        Engine.Reset();
        AudioSource source = new GameObject("source").AddComponent<AudioSource>();
        if (Sound.CurrentState != Sound.State.ENABLE)
        {
            Sound.ChangeState();
        }
        Sound.Play(source, -1, -1);
        Assert.True(source.isPlaying);
        source.Stop();

        Assert.Equal(Sound.State.DISABLE, Sound.ChangeState());
        Sound.Play(source, -1, -1);
        Assert.False(source.isPlaying);
        Sound.ChangeState();
    }

    [Fact]
    public void VibrationReachesTheDeviceOnlyWhenOn()
    {
        Engine.Reset();
        if (Vibration.CurrentState != Vibration.State.ENABLE)
        {
            Vibration.ChangeState();
        }
        Vibration.Vibrate(Vibration.Vibrations.heavily);
        Vibration.ChangeState();
        Vibration.Vibrate(Vibration.Vibrations.heavily);
        Vibration.ChangeState();
        Assert.Equal(new long[] { 100 }, Engine.Vibrations);
    }

    [Fact]
    public void OpenApplicationOpensItsStorePage()
    {
        TextWriter old = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Media.OpenApplication("7", "com.example.app");
        }
        finally
        {
            Console.SetOut(old);
        }
        Assert.Contains("OpenURL: market://details?id=com.example.app", output.ToString());
    }
}
