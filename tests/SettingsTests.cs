/*
 * Opens the settings screen (state MORE) and the game screen's sound button. It checks that
 * switches are saved under "states." keys, with 1 meaning off, that links print OpenURL lines,
 * that a paid purchase or restore turns ads off, that services sign in before showing
 * leaderboards, and that the other-app tile opens its store page. AllOn and Unpaid reset the
 * static settings, billing and ad state that tests share. Printed captures console output, where
 * opened addresses are written.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using Telretor;
using Telretor.Application;
using Telretor.Application.Misc;
using Telretor.Application.Misc.Buttons;
using Telretor.Application.Screens;
using Telretor.Audio;
using Telretor.Platform;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsMenuTests
{
    static void AllOn()
    {
        // Each ChangeState call toggles the setting, so it is called only when the setting is not
        // already enabled; every setting ends up ENABLE.
        if (Sound.CurrentState != Sound.State.ENABLE) Sound.ChangeState();
        if (Music.CurrentState != Music.State.ENABLE) Music.ChangeState();
        if (Vibration.CurrentState != Vibration.State.ENABLE) Vibration.ChangeState();
    }

    // Opens the settings screen with every setting on (Controller.OpenSettings' state change).
    static More Open(Controller c)
    {
        AllOn();
        c.ChangeState(Controller.State.MORE, 1);
        // One second lets the screen finish appearing before its buttons are used.
        Engine.Seconds(1f);
        return c.screens.more;
    }

    // Whether the button moves away from where it stands within the given seconds.
    static bool Shakes(Node button, float seconds)
    {
        float x = button.transform.localPosition.x;
        bool moved = false;
        // t advances by 1/60 per frame, so 0.5 s is about 30 frames and 1.2 s about 72.
        for (float t = 0; t < seconds; t += 1f / 60f)
        {
            Engine.Frame();
            // The |= keeps a move from any frame, even when the button returns to its starting x
            // later.
            moved |= button.transform.localPosition.x != x;
        }
        return moved;
    }

    static string Printed(Action action)
    {
        TextWriter old = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // The console is restored even when the action throws, so later output is not
            // swallowed.
            Console.SetOut(old);
        }
        return output.ToString();
    }

    // Leaves the next test unpaid, with ads on.
    static void Unpaid()
    {
        Billing.BillingClient.SetPaid(Keys.GRID_UNLOCK, false);
        Ad.state = Ad.State.ENABLE;
        Storage.SetInt("states.ad", 0);
    }

    [Fact]
    public void SwitchesFlipAreSavedAndDriveMusicAndVibration()
    {
        Controller c = TestGame.Boot();
        More m = Open(c);
        AudioSource song = c.controllers.songs.source;
        Music.Play(song);

        Engine.Click(m.buttons.music.gameObject);
        // Turning music off saves 1 and stops the playing song; turning it back on saves 0 and
        // restarts it.
        Assert.Equal(1, Storage.GetInt("states.music"));
        Assert.Equal(Switch.SWITCH.DISABLE, m.buttons.music.state);
        Assert.False(song.isPlaying);
        Engine.Click(m.buttons.music.gameObject);
        Assert.Equal(0, Storage.GetInt("states.music"));
        Assert.True(song.isPlaying);

        Engine.Click(m.buttons.sound.gameObject);
        Assert.Equal(1, Storage.GetInt("states.sound"));
        Assert.Equal(Switch.SWITCH.DISABLE, m.buttons.sound.state);
        Engine.Click(m.buttons.sound.gameObject);

        Engine.Click(m.buttons.vibration.gameObject);
        Assert.Equal(1, Storage.GetInt("states.vibration"));
        Engine.Click(m.buttons.vibration.gameObject);
        Engine.Seconds(0.3f);
        Assert.Equal(0, Storage.GetInt("states.vibration"));
        // Across these two vibration clicks the device must have recorded exactly 40 and then 60.
        Assert.Equal(new long[] { 40, 60 }, Engine.Vibrations);
    }

    [Fact]
    public void GameSoundButtonSwitchesSoundAndMusicTogether()
    {
        Controller c = TestGame.Boot();
        AllOn();
        Game game = c.screens.game;
        // The sound button stays hidden until more is clicked, and that click also hides the store
        // button.
        Assert.False(game.buttons.sound.gameObject.activeSelf);
        Engine.Click(game.buttons.more.gameObject);
        Assert.False(game.buttons.store.gameObject.activeSelf);

        Engine.Click(game.buttons.sound.gameObject);
        Assert.Equal(1, Storage.GetInt("states.sound"));
        // One click switches sound and music off together, saving 1 for both; the next click turns
        // both back to ENABLE.
        Assert.Equal(1, Storage.GetInt("states.music"));
        Engine.Click(game.buttons.sound.gameObject);
        Assert.Equal(Sound.State.ENABLE, Sound.CurrentState);
        Assert.Equal(Music.State.ENABLE, Music.CurrentState);
    }

    [Fact]
    public void WithMusicOffTheRunsSongStaysSilent()
    {
        Controller c = TestGame.Boot();
        AllOn();
        Music.ChangeState();
        try
        {
            RunTests.Contact(c, "Normal");
            Engine.Frames(10);
            Assert.False(c.controllers.songs.source.isPlaying);
        }
        finally
        {
            // Music is switched back on even if an assertion fails, so later tests are not left
            // silent.
            AllOn();
        }
    }

    [Fact]
    public void LinksOpenTheAddressesOfTheSettings()
    {
        Controller c = TestGame.Boot();
        // With 5 sessions the rate button is shown; the next test shows it hidden at 4.
        c.counter.data.sessions = 5;
        More m = Open(c);
        string printed = Printed(() =>
        {
            Engine.Click(m.buttons.facebook.gameObject);
            Engine.Click(m.buttons.twitter.gameObject);
            Engine.Click(m.buttons.instagram.gameObject);
            Engine.Click(m.buttons.rate.gameObject);
        });
        Media.Addresses media = Settings.GetInstance().media;
        // The expected output is each address followed by a newline, in the order the buttons were
        // clicked.
        Assert.Equal(string.Join("", new[] { media.facebook, media.twitter, media.instagram, media.review }
            .Select(a => "OpenURL: " + a + System.Environment.NewLine)), printed);
    }

    [Fact]
    public void RateIsHiddenForNewPlayers()
    {
        Controller c = TestGame.Boot();
        c.counter.data.sessions = 4;
        Assert.False(Open(c).buttons.rate.gameObject.activeSelf);
    }

    [Fact]
    public void RemoveAdsOnlyAfterAPaidPurchase()
    {
        Controller c = TestGame.Boot();
        More m = Open(c);
        Engine.Click(m.buttons.ad.gameObject);
        TestGame.Wait(16, 0.5f);
        // Without a paid purchase, the click leaves ads on.
        Assert.Equal(Ad.State.ENABLE, Ad.state);

        Billing.BillingClient.SetPaid(Keys.GRID_UNLOCK, true);
        try
        {
            Assert.True(Engine.Click(m.buttons.ad.gameObject));
            TestGame.Wait(16, 0.5f);
            Assert.Equal(Ad.State.DISABLE, Ad.state);
            Assert.Equal(1, Storage.GetInt("states.ad"));
            // Once ads are off, the button's green colour channel changes to this value.
            Assert.Equal(0.4862745f, m.buttons.ad.GetComponent<Image>().color.g, 3);
            Engine.Click(m.buttons.ad.gameObject);
            // A further click on the ad button opens no process popup.
            Assert.False(c.popups.process.gameObject.activeSelf);
        }
        finally
        {
            Unpaid();
        }
    }

    [Fact]
    public void RestoreShakesWhenNothingIsPaidAndARestoredNoadsTurnsAdsOff()
    {
        Controller c = TestGame.Boot();
        More m = Open(c);
        GameObject restore = m.buttons.restore.gameObject;
        Engine.Click(restore);
        TestGame.Wait(14, 0.5f);
        // With nothing paid, a restore shakes its button within 1.2 s and leaves ads on.
        Assert.True(Shakes(m.buttons.restore, 1.2f));
        Assert.Equal(Ad.State.ENABLE, Ad.state);

        Billing.BillingClient.SetPaid(Keys.GRID_UNLOCK, true);
        try
        {
            Engine.Click(restore);
            Engine.Frame();
            // With the purchase paid, one frame after the restore click is enough for ads to be
            // off.
            Assert.Equal(Ad.State.DISABLE, Ad.state);
            Assert.Equal(0.4862745f, m.buttons.ad.GetComponent<Image>().color.g, 3);
        }
        finally
        {
            Unpaid();
        }
    }

    [Fact]
    public void ServicesSignInThenShowTheLeaderboards()
    {
        Controller c = TestGame.Boot();
        Engine.NetworkAvailable = true;
        More m = Open(c);
        // The leaderboard counter is read first, so the test can check for exactly one more
        // showing.
        int shown = PlayGamesPlatform.Instance.LeaderboardUIShown;
        Engine.Click(m.buttons.services.gameObject);
        // The first click signs in; after the wait, the second click shows the leaderboards.
        Assert.True(Services.State());
        TestGame.Wait(6, 0.5f);
        Engine.Click(m.buttons.services.gameObject);
        Assert.Equal(shown + 1, PlayGamesPlatform.Instance.LeaderboardUIShown);
    }

    [Fact]
    public void ServicesOfflineShakeTheButton()
    {
        Controller c = TestGame.Boot();
        Engine.NetworkAvailable = false;
        More m = Open(c);
        Engine.Click(m.buttons.services.gameObject);
        Assert.True(Shakes(m.buttons.services, 0.5f));
        // Offline, the click shakes the button and does not sign in.
        Assert.False(Services.State());
    }

    [Fact]
    public void OtherAppShowsAnApplicationAndOpensIt()
    {
        Controller c = TestGame.Boot();
        More m = Open(c);
        DisplayApplication app = m.GetComponentInChildren<DisplayApplication>();
        string name = Engine.Texts(app.nameText.gameObject).Single();
        ControllerApplications.Structure.Application shown = Array.Find(
            Json.Get<ControllerApplications.Structure>("structure.applications").applications, a => a.name == name);
        Assert.NotNull(shown);
        // Clicking the tile prints a market address built from that entry's bundle.
        Assert.Equal("OpenURL: market://details?id=" + shown.bundle + System.Environment.NewLine, Printed(() => Engine.Click(app.gameObject)));
    }

    [Fact]
    public void CloseGoesBackToTheStateBefore()
    {
        Controller c = TestGame.Boot();
        More m = Open(c);
        Engine.Click(m.buttons.close.gameObject);
        Engine.Seconds(0.5f);
        // Closing returns to GAME, the state that was active before the settings opened.
        Assert.Equal(Controller.State.GAME, c.state);
        Assert.False(m.gameObject.activeSelf);
    }
}
