/*
 * Boots the game through TestGame with prepared PlayerPrefs and checks how missions are rolled,
 * loaded, advanced, paid and skipped, and how notifications wait for one another. Each test starts
 * by clearing PlayerPrefs, most through Seed, which writes one ready mission slot straight into
 * Storage so that boot loads it. Time passes with Engine.Seconds, taps go through Engine.Click,
 * and Engine.NetworkAvailable decides whether the lose state offers a revive and whether an
 * interstitial can play. Results are read back from the mission controller, the counter, Storage
 * and the texts on the finish panel and popups.
 */
using System.Linq;
using Telretor;
using Telretor.Application;
using Telretor.Application.Misc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

// Missions, their rewards and the notifications, through the start.
public class MissionTests
{
    // Saves mission slot i (already generated) as the current one; slot i + 1 is left to roll.
    static void Seed(int i, Mission.Kind kind, int complete, int start = 0, int attempts = 0, int skipped = 0)
    {
        // Clears keys left by earlier tests, so that only the slot written below exists.
        PlayerPrefs.DeleteAll();
        // The stored index is the slot before the current one. After slot 1 is finished it reads 1
        // and the current mission is 2, as the reward test checks.
        Storage.SetInt("missions.index", i - 1);
        Storage.SetInt("missions.skipped", skipped);
        Storage.SetInt($"missions.{i}", 1);
        Storage.SetInt($"missions.{i}.behaviour", (int)Mission.Behaviour.PROGRESSIVE);
        Storage.SetInt($"missions.{i}.state", (int)Mission.State.NORMAL);
        Storage.SetInt($"missions.{i}.type", (int)kind);
        Storage.SetInt($"missions.{i}.values.complete", complete);
        Storage.SetInt($"missions.{i}.values.start", start);
        Storage.SetInt($"missions.{i}.values.attempts", attempts);
        // This reward is the 40 that the tests look for as "+40" and in the currency totals.
        Storage.SetInt($"missions.{i}.values.currency", 40);
    }

    // The run ends (as a fall does) and the game screen hides; offline there is no revive offer.
    static void Lose(Controller c, bool online)
    {
        Engine.NetworkAvailable = online;
        c.ChangeState(Controller.State.LOSE);
        // One second lets the game screen finish hiding before the test looks at popups or state.
        Engine.Seconds(1f);
    }

    [Fact]
    public void AMissionIsRolledAtStartWithAKindUnlikeTheTwoBeforeAndLoadedAgainLater()
    {
        PlayerPrefs.DeleteAll();
        Storage.SetInt("missions.1.type", (int)Mission.Kind.GAMES);
        Storage.SetInt("missions.2.type", (int)Mission.Kind.CURRENCY);
        // The index of 2 makes slot 3 the one to roll. With GAMES and CURRENCY in the two slots
        // before it, SCORE is the kind the test expects.
        Storage.SetInt("missions.index", 2);
        Controller c = TestGame.Boot();

        Mission m = c.controllers.mission.GetCurrentMission();
        Assert.Equal(3, m.index);
        Assert.Equal(Mission.Kind.SCORE, m.kind);
        Assert.Equal(3, Storage.GetInt("missions.3.type"));
        Assert.True(m.values.currency >= 30 && m.values.currency <= 80 && m.values.currency % 10 == 0);
        Assert.True(m.values.complete >= 1000 && m.values.complete % 1000 == 0);
        string description = c.controllers.mission.GetCurrentMissionDescription();
        Assert.StartsWith("GET ", description);

        // A second boot must load the saved slot 3 rather than roll again, so the description has
        // to match word for word.
        c = TestGame.Boot();
        Assert.Equal(description, c.controllers.mission.GetCurrentMissionDescription());
    }

    [Fact]
    public void PlayAdvancesTheMissionAndItsCompletionShowsTheMissionNotification()
    {
        Seed(1, Mission.Kind.SCORE, 10);
        // The scores in this test stay below a best of 100, so none of them is a new best.
        Storage.SetInt("counter.best", 100);
        Controller c = TestGame.Boot();
        c.counter.OnScore(4);
        Assert.Equal(4, c.controllers.mission.GetCurrentMission().values.current);

        // Only play (GAME) counts.
        c.state = Controller.State.PAUSE;
        c.counter.OnScore(6);
        Assert.Equal(Mission.State.NORMAL, c.controllers.mission.GetCurrentMission().state);
        c.state = Controller.State.GAME;
        c.counter.OnScore(6);
        Assert.Equal(Mission.State.COMPLETE, c.controllers.mission.GetCurrentMission().state);
        Assert.Equal((int)Mission.State.COMPLETE, Storage.GetInt("missions.1.state"));
        Assert.True(c.controllers.notifications.missionNotification.gameObject.activeSelf);
        // The mission notification hides by itself within three seconds.
        Engine.Seconds(3f);
        Assert.False(c.controllers.notifications.missionNotification.gameObject.activeSelf);
        // Clears what this test saved, so the completed slot is not left behind.
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void ANewBestShowsTheScoreNotificationAfterHidingTheShownOne()
    {
        PlayerPrefs.DeleteAll();
        Controller c = TestGame.Boot();
        c.controllers.notifications.Show(ControllerNotifications.Kind.SKIN);
        Assert.True(c.controllers.notifications.skinNotification.gameObject.activeSelf);
        // A new best while the skin notification is up must not show the score one at once. It
        // appears only after the skin notification has hidden, within half a second.
        c.counter.OnScore(c.counter.data.score.best + 1);
        Assert.False(c.controllers.notifications.scoreNotification.gameObject.activeSelf);
        Engine.Seconds(0.5f);
        Assert.False(c.controllers.notifications.skinNotification.gameObject.activeSelf);
        Assert.True(c.controllers.notifications.scoreNotification.gameObject.activeSelf);
    }

    [Fact]
    public void ACompletedMissionPaysItsRewardAtTheEndOfTheRunThenTheNextMissionFollows()
    {
        // A goal of one game is met by the single lost run below.
        Seed(1, Mission.Kind.GAMES, 1);
        Controller c = TestGame.Boot();
        Assert.Equal(Mission.State.NORMAL, c.controllers.mission.GetCurrentMission().state);
        int currency = c.counter.data.currency;

        Lose(c, true);
        Assert.Equal(Controller.State.LOSE, c.state);
        Assert.Contains("+40", Texts(c.popups.currency.mission));
        // The popup pays the 40 over the next seconds, into both the counter and Storage.
        Engine.Seconds(3f);
        Assert.Equal(currency + 40, c.counter.data.currency);
        Assert.Equal(currency + 40, Storage.GetInt("counter.currency"));

        // Closing the popup moves the game to FINISH and advances to slot 2, while the stored
        // index becomes 1.
        Engine.Click(c.popups.currency.mission.buttons.close.gameObject);
        Engine.Seconds(1f);
        Assert.Equal(Controller.State.FINISH, c.state);
        Assert.Equal(2, c.controllers.mission.GetCurrentMissionIndex());
        Assert.Equal(1, Storage.GetInt("missions.index"));
        Assert.Contains("MISSION 2", Texts(c.screens.finish.missions));
    }

    [Fact]
    public void TheMissionPopupCannotBeClosedBeforeItsRewardIsPaid()
    {
        Seed(1, Mission.Kind.GAMES, 1);
        Controller c = TestGame.Boot();
        int currency = c.counter.data.currency;
        // Offline there is no revive offer, so the mission popup comes up straight away.
        Lose(c, false);
        // Click returns false because the close button does not respond before the reward is paid.
        // After three seconds the state is still LOSE and the currency has been paid.
        Assert.False(Engine.Click(c.popups.currency.mission.buttons.close.gameObject));
        Engine.Seconds(3f);
        Assert.Equal(Controller.State.LOSE, c.state);
        Assert.Equal(currency + 40, c.counter.data.currency);
    }

    // Opens the store from the Game screen and closes it (through FINISH to a new run).
    static void VisitStore(Controller c)
    {
        // Going through the store ends in a new run, since VisitStore asserts the state is GAME
        // again.
        Engine.Click(c.screens.game.buttons.store.gameObject);
        Engine.Seconds(1f);
        Engine.Click(c.screens.store.buttons.close.gameObject);
        Engine.Seconds(1f);
        Assert.Equal(Controller.State.GAME, c.state);
    }

    [Fact]
    public void AMissionCompletedByThePresentKeepsItsRewardThroughAStoreVisitUntilTheNextLostRun()
    {
        Seed(1, Mission.Kind.CURRENCY, 50);
        // Dates the present so that a tap at boot collects it. Its payout then meets the CURRENCY
        // goal of 50.
        Storage.SetInt("present.time.current", Times.Now() - Times.Minutes(6));
        Storage.SetInt("present.time.elapsed", Times.Minutes(5));
        Controller c = TestGame.Boot();
        Engine.Click(((Component)Object.FindObjectOfType(typeof(Telretor.Application.Misc.Buttons.Present))).gameObject);
        Engine.Seconds(6f);
        Assert.Equal(Mission.State.COMPLETE, c.controllers.mission.GetCurrentMission().state);
        int currency = c.counter.data.currency;

        VisitStore(c);
        // The store visit neither pays the reward nor moves on to slot 2. Both wait for the next
        // lost run.
        Assert.Equal(1, c.controllers.mission.GetCurrentMissionIndex());
        Lose(c, false);
        Assert.True(c.popups.currency.mission.gameObject.activeSelf);
        Engine.Seconds(3f);
        Assert.Equal(currency + 40, c.counter.data.currency);
        Engine.Click(c.popups.currency.mission.buttons.close.gameObject);
        Engine.Seconds(1f);
        Assert.Contains("MISSION 2", Texts(c.screens.finish.missions));
    }

    [Fact]
    public void PlayGamesCountsLostRunsNotTheBootOrAStoreVisit()
    {
        Seed(1, Mission.Kind.GAMES, 2);
        Controller c = TestGame.Boot();
        VisitStore(c);
        Mission m = c.controllers.mission.GetCurrentMission();
        // Neither the boot nor the store visit may count as a game played, so start plus current
        // is still 0.
        Assert.Equal(0, m.values.start + m.values.current);
        Lose(c, false);
        // Only the lost run counts, giving 1 of the goal of 2.
        Assert.Contains("1/2", Texts(c.screens.finish.missions));
    }

    [Fact]
    public void TheFinishPanelShowsTheProgressAndAfterFiveAttemptsAnInterstitialSkipsTheMission()
    {
        // With 4 attempts seeded, the loss below makes the fifth, which is the count at which the
        // skip button appears.
        Seed(1, Mission.Kind.SCORE, 1000, start: 300, attempts: 4);
        Controller c = TestGame.Boot();
        Lose(c, false);
        Assert.Equal(Controller.State.FINISH, c.state);
        DisplayMissions panel = c.screens.finish.missions;
        Assert.Equal(new[] { "MISSION 1", "GET 1000 POINTS", "300/1000" }, Texts(panel));
        // The fill is the seeded start over the goal: 300 / 1000 = 0.3, checked to three decimals.
        Assert.Equal(0.3f, ((DisplayMissionsProgress)panel.progress).progressBar.GetComponent<Image>().fillAmount, 3);
        // The skip button is checked only after 1.5 seconds.
        Engine.Seconds(1.5f);
        GameObject skip = panel.buttons.skip.gameObject;
        Assert.True(skip.activeInHierarchy);

        // Offline the interstitial fails: the button only shakes.
        Engine.Click(skip);
        Engine.Seconds(0.5f);
        Assert.Equal(1, c.controllers.mission.GetCurrentMissionIndex());

        // Online, with an interstitial loaded (as an earlier run's finish fetches one).
        Engine.NetworkAvailable = true;
        // Loads an interstitial first, so that the second tap on skip can play it.
        Telretor.Platform.Ad.Fetch(Telretor.Platform.Ad.Type.INTERSTITIAL);
        Engine.Click(skip);
        Engine.Seconds(2f);
        // A skip moves to slot 2 and raises missions.skipped to 1. It leaves the complete count at
        // 0.
        Assert.Equal(2, c.controllers.mission.GetCurrentMissionIndex());
        Assert.Equal(1, Storage.GetInt("missions.skipped"));
        Assert.Equal(0, c.controllers.mission.GetCompleteMissions());
        Assert.Contains("MISSION 2", Texts(panel));
    }

    [Fact]
    public void TheStoresMissionBallCountsOnlyCompletedMissionsNotSkippedOnes()
    {
        // Slot 4 is current, after three earlier slots of which one is stored as skipped.
        Seed(4, Mission.Kind.SCORE, 1000, skipped: 1);
        Controller c = TestGame.Boot();
        // Set after boot and before the store is opened.
        Storage.SetInt("tab.index", 0);
        Engine.Click(c.screens.game.buttons.store.gameObject);
        Engine.Seconds(1f);
        Engine.Click(c.screens.store.tabs[0].button.gameObject);
        Engine.Seconds(0.5f);
        // Picks the store tile of the ball with index 7, the one whose mission state text is
        // checked.
        DisplayStoreElement tile = Engine.ActiveObjects().Select(g => g.GetComponent<DisplayStoreElement>())
            .First(e => e != null && e.item.type == Item.Type.BALL && e.item.index == 7);
        Assert.Equal(new[] { "3" }, Texts(tile.states.mission));
    }
}
