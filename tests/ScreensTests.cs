/*
 * Checks the timing of pause popup actions against their hide animations, re-showing a
 * notification from its own hide callback, the wrap of the daily reward index, and the global
 * Sound and Vibration switches. Sound and Vibration hold static state shared across tests, so
 * those tests force ENABLE first and toggle back at the end.
 */
using Telretor;
using Telretor.Application;
using Telretor.Application.Popups;
using Telretor.Audio;
using Telretor.Platform;
using UnityEngine;
using Xunit;

public class ScreensTests
{
    [Fact]
    public void PauseCloseResumesOnlyAfterItsHideAnimation()
    {
        Controller c = TestGame.Boot();
        c.Pause();
        Assert.True(c.popups.pause.gameObject.activeSelf);

        c.popups.pause.OnClose();
        Engine.Seconds(0.3f);
        // Resuming waits for the hide animation: the game is still paused at 0.3 s and running
        // again by 0.6 s.
        Assert.True(c.IsPause());
        Engine.Seconds(0.3f);
        Assert.False(c.IsPause());
        Assert.False(c.popups.pause.gameObject.activeSelf);
    }

    [Fact]
    public void PauseRestartResumesAndStartsANewGame()
    {
        Controller c = TestGame.Boot();
        c.Pause();
        c.popups.pause.OnRestart();
        Engine.Seconds(1.5f);
        Assert.False(c.IsPause());
        Assert.Equal(Controller.State.GAME, c.state);
        Assert.False(c.popups.pause.gameObject.activeSelf);
    }

    [Fact]
    public void AHideCallbackCanShowTheSameNotificationAgain()
    {
        Controller c = TestGame.Boot();
        Notification n = c.controllers.notifications.spareNotification;
        n.Show();
        Engine.Seconds(0.3f);
        n.Hide(() => n.Show());
        Engine.Seconds(0.6f);
        Assert.True(n.gameObject.activeSelf);
        Assert.True(n.status.shown);
    }

    [Fact]
    public void DailyRewardAfterDaySevenStartsAgainAtDayOneThenTwo()
    {
        Controller c = TestGame.Boot();
        Storage.SetInt("promotion.index", 7);
        // The last claim is dated 30 hours back, so OnShow grants the next reward; index 7 wraps
        // around to 1.
        Storage.SetInt("promotion.time", Times.Now() - Times.Hours(30));
        c.screens.promotion.OnShow();
        Assert.Equal(1, Storage.GetInt("promotion.index"));

        Storage.SetInt("promotion.time", Times.Now() - Times.Hours(30));
        c.screens.promotion.OnShow();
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

        // ChangeState returns the new state, here DISABLE.
        Assert.Equal(Sound.State.DISABLE, Sound.ChangeState());
        Sound.Play(source, -1, -1);
        Assert.False(source.isPlaying);
        // Switching back restores sound for the tests that follow.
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
        // Only the vibration made while the switch was on reaches the device, recorded as a single
        // 100.
        Assert.Equal(new long[] { 100 }, Engine.Vibrations);
    }
}
