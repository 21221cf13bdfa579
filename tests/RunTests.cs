/*
 * Runs a booted game frame by frame through simulated pointer input and collisions, then checks
 * state, score, audio, screens and saved values. Boot wipes saved preferences, so every test
 * starts as a first launch. Contact sends a collision between the ball and a tagged object below
 * it. Drag feeds one pointer position per frame. Until steps frames until a condition holds and
 * returns the distinct states it passed through. Lose chains these helpers to reach the Revive
 * screen for the two revive tests.
 */
using System.Linq;
using Telretor.Application;
using Telretor.Application.Entities;
using UnityEngine;
using Xunit;

// A run played as the host plays it (drag, contact, pause) through the start.
public class RunTests
{
    // The ball touches the nearest enabled collider with the tag at or below it, as the host's `contact`.
    internal static GameObject Contact(Controller c, string tag)
    {
        // The ball's world height is the reference point; objects more than 0.01 above it are left
        // out, so a plate level with the ball still counts.
        float y = c.character.ballElement.transform.position.y;
        // Candidates are ordered by the gap y minus their height, so the closest one below comes
        // first; with the ball at 5 and plates at 4 and 2, the gaps are 1 and 3 and the plate at 4
        // wins. First throws when nothing matches, which fails the test.
        GameObject target = Engine.ActiveObjects().Where(g => g.CompareTag(tag) && g.GetComponent<Collider>() is Collider b && b.enabled
            && g.transform.position.y <= y + 0.01f).OrderBy(g => y - g.transform.position.y).First();
        // The contact goes to both the ball element and the character object, so whatever reacts
        // on either of them is triggered.
        Engine.Contact(c.character.ballElement.gameObject, target);
        Engine.Contact(c.character.gameObject, target);
        return target;
    }

    // A first start on the device (no best, no mission done yet).
    static Controller Boot()
    {
        PlayerPrefs.DeleteAll();
        return TestGame.Boot();
    }

    // Press, move DX pixels over ten frames, release one step further (a fling), as the host's `drag`.
    static void Drag(float dx)
    {
        // i runs from 0 to 10 inclusive, giving 11 pressed frames; with dx = -200 the pointer goes
        // 0, -20, and so on to -200 from the centre.
        Vector3 center = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        for (int i = 0; i <= 10; i++)
        {
            Engine.SetMouse(center + new Vector3(dx * i / 10f, 0f, 0f), true);
            Engine.Frame();
        }
        // The release lands at 1.1 times dx (-220 for -200), so the last frame still has movement
        // and leaves a fling velocity.
        Engine.SetMouse(center + new Vector3(dx * 1.1f, 0f, 0f), false);
        Engine.Frame();
    }

    // Runs frames (bounded) until the condition holds; the states passed on the way are collected.
    static System.Collections.Generic.List<Controller.State> Until(Controller c, System.Func<bool> done, int frames = 600, float dt = 1f / 60f)
    {
        // The list starts with the state before any frame, so it is never empty and states[^1] is
        // always valid.
        var states = new System.Collections.Generic.List<Controller.State> { c.state };
        // The condition is checked before each frame; if it already holds, no frame runs. The
        // frames argument caps the loop.
        for (int i = 0; i < frames && !done(); i++)
        {
            Engine.Frame(dt);
            // Only changes are recorded, so a state held for many frames appears once, and a state
            // entered and left within a single frame is not seen.
            if (states[^1] != c.state)
            {
                states.Add(c.state);
            }
        }
        // Reaching the frame cap without the condition holding fails the test here.
        Assert.True(done());
        return states;
    }

    // Texts shown by the object and everything under it.
    static string[] Texts(Component root) => Engine.Texts(root.gameObject).Concat(root.transform.Cast<Transform>().SelectMany(Texts)).ToArray();

    [Fact]
    public void ADragTurnsTheTowerWhichKeepsSpinningAndSlowsDown()
    {
        Controller c = Boot();
        // A leftward drag must produce a positive rotation.
        Drag(-200f);
        double released = c.control.rotation;
        Assert.True(released > 0);
        // The tower's local Y angle matches the rotation to two decimals; Unity reports euler
        // angles in 0 to 360, so this comparison assumes the value has not wrapped.
        Assert.Equal((float)released, c.environment.tower.transform.localEulerAngles.y, 2);
        Engine.Frames(10);
        // spun is the rotation gained over the first ten frames after release.
        double spun = c.control.rotation - released;
        Engine.Frames(10);
        // The next ten frames must still add rotation, but less than the first ten did, which
        // shows the spin slowing.
        Assert.True(spun > 0 && c.control.rotation - released - spun < spun);
    }

    [Fact]
    public void ALandingOnANormalPlateBouncesTheBallAndStartsTheSong()
    {
        Controller c = Boot();
        Assert.False(c.controllers.songs.source.isPlaying);
        Contact(c, "Normal");
        Engine.Frames(10);
        Assert.True(c.controllers.songs.source.isPlaying);
        // Ten frames after landing, the ball element sits more than 0.2 above its rest position.
        Assert.True(c.character.ballElement.transform.localPosition.y > 0.2f);
        Until(c, () => c.character.GetComponent<Rigidbody>().velocity.y < 0f, 60);
        // Once the body falls again, the ball element is back at local height 0.
        Assert.Equal(0f, c.character.ballElement.transform.localPosition.y, 2);
    }

    [Fact]
    public void PassedPlatesBreakAndScoreAndThreeInARowBoostTheNextLandingEvenOnAFailArch()
    {
        Controller c = Boot();
        Contact(c, "Normal");
        // Passing three plates in a row scores 1, 2 and 3, giving the 6 expected on the counter
        // and on the game screen.
        Until(c, () => c.character.IsBoost(), 300);
        Assert.Equal(1 + 2 + 3, c.counter.data.score.current);
        Assert.Contains("6", Texts(c.screens.game));

        // Boosted, even a Fail arch is a landing: its plate breaks.
        GameObject arch = Contact(c, "Fail");
        // One frame lets the Fail contact be handled before the checks run.
        Engine.Frame();
        // Because the ball was boosted, the Fail contact does not end the run.
        Assert.Equal(Controller.State.GAME, c.state);
        Assert.True(arch.GetComponent<Arch>().plate.isBroken);
        Assert.NotNull(c.cameras.main.GetTween("shake"));
        // That landing used up the boost.
        Assert.False(c.character.IsBoost());
    }

    [Fact]
    public void AFinishLandingSavesAndMovesToTheNextStage()
    {
        Controller c = Boot();
        Contact(c, "Normal");
        // Quarter-second frames, capped at 100 (25 simulated seconds), until a Finish object lies
        // below the character.
        Until(c, () => Engine.ActiveObjects().Any(g => g.CompareTag("Finish") && g.transform.position.y < c.character.transform.position.y), 100, 0.25f);
        // best is read before the finish so the value saved under "counter.best" can be compared
        // to it.
        int best = c.counter.data.score.best;
        Contact(c, "Finish");
        Assert.Equal(best, PlayerPrefs.GetInt("counter.best"));
        // The next stage places the character low; this waits for it to rise above -10.
        Until(c, () => c.character.transform.position.y > -10f, 30, 0.1f);
        Assert.Equal(1, c.generator.parts.plate.stageCount);
        Engine.Frame();
        Contact(c, "Finish");
        Engine.Frame();
        // A second Finish contact moves the level display to 2.
        Assert.Contains("2", Texts(c.screens.game.texts.levelFrom));
    }

    [Fact]
    public void ANewBestShowsTheScoreNoticeAndLosingWithTheNetworkUpOffersARevive()
    {
        Controller c = Boot();
        // With the network up, a loss offers a revive; the offline test below goes straight to
        // FINISH.
        Engine.NetworkAvailable = true;
        Contact(c, "Normal");
        Until(c, () => c.counter.data.score.current > 0, 120);
        // On a fresh boot there is no best yet, so the first points already count as a new best.
        Assert.True(c.controllers.notifications.scoreNotification.gameObject.activeSelf);
        Contact(c, "Fail");
        // The Fail contact switches to LOSE at once; REVIVE follows within 60 frames.
        Assert.Equal(Controller.State.LOSE, c.state);
        Until(c, () => c.state == Controller.State.REVIVE, 60);
        Assert.True(c.screens.revive.gameObject.activeSelf);
        Assert.Contains(c.counter.data.score.current.ToString(), Texts(c.screens.revive));
    }

    [Fact]
    public void LosingOfflineGoesStraightToFinishAndANewRun()
    {
        Controller c = Boot();
        Engine.NetworkAvailable = false;
        Contact(c, "Normal");
        Engine.Frames(30);
        Contact(c, "Fail");
        // Tenth-of-a-second frames, 2 simulated seconds at most.
        Until(c, () => c.state == Controller.State.FINISH, 20, 0.1f);
        Assert.True(c.screens.finish.gameObject.activeSelf);
        var states = Until(c, () => c.state == Controller.State.GAME, 60, 0.1f);
        // Offline, the run passes from FINISH directly to GAME with no other state in between, and
        // the score resets.
        Assert.Equal(new[] { Controller.State.FINISH, Controller.State.GAME }, states);
        Assert.Equal(0, c.counter.data.score.current);
    }

    // A run lost with the network up, on the Revive screen.
    static Controller Lose()
    {
        Controller c = Boot();
        Engine.NetworkAvailable = true;
        Contact(c, "Normal");
        Until(c, () => c.counter.data.score.current > 0, 120);
        Contact(c, "Fail");
        Until(c, () => c.state == Controller.State.REVIVE, 60);
        return c;
    }

    [Fact]
    public void TheReviveAdContinuesTheRunFromAFreshPlate()
    {
        Controller c = Lose();
        int score = c.counter.data.score.current;
        // The click must be accepted for the revive to start.
        Assert.True(Engine.Click(c.screens.revive.buttons.action.gameObject));
        Until(c, () => c.state == Controller.State.GAME, 60);
        Engine.Frames(5);
        // The revive keeps the score of the lost run.
        Assert.Equal(score, c.counter.data.score.current);
        Assert.True(c.character.ballElement.transform.localPosition.y > 0f);
        Assert.False(c.screens.revive.gameObject.activeSelf);

        // The fresh plate keeps the lost one's place in the level: the ball bounces on and falls.
        Until(c, () => c.character.GetComponent<Rigidbody>().velocity.y < 0f, 60);
        // Landing on a Normal plate again must bounce the ball and then let it fall again.
        Contact(c, "Normal");
        Engine.Frames(10);
        Until(c, () => c.character.GetComponent<Rigidbody>().velocity.y < 0f, 60);
    }

    [Fact]
    public void TheReviveCountdownFinishesAndAnInterstitialLeadsToANewRun()
    {
        Controller c = Lose();
        // Setting the counter one below the frequency makes the next finish the one that shows an
        // interstitial; the Fetch call loads that interstitial first.
        Telretor.Platform.Ad.counters.interstitial = Telretor.Settings.GetInterstitialFrequency() - 1;
        Telretor.Platform.Ad.Fetch(Telretor.Platform.Ad.Type.INTERSTITIAL);
        // This counts impression events before the run ends, so exactly one new event can be
        // checked afterwards.
        int shown = Firebase.Analytics.FirebaseAnalytics.Logged.Count(e => e.Name == "fad_impression");
        Until(c, () => c.state == Controller.State.GAME, 60, 0.1f);
        // Showing the interstitial resets its counter to 0.
        Assert.Equal(0, Telretor.Platform.Ad.counters.interstitial);
        Assert.Equal(shown + 1, Firebase.Analytics.FirebaseAnalytics.Logged.Count(e => e.Name == "fad_impression"));
        Assert.Equal(0, c.counter.data.score.current);
        Assert.True(c.screens.game.gameObject.activeSelf);
    }

    [Fact]
    public void GoingToTheBackgroundPausesTheRunUntilThePopupIsClosed()
    {
        Controller c = Boot();
        Contact(c, "Normal");
        Engine.Frames(40);
        // A pause followed by a resume mimics leaving for the background and coming back; the game
        // must stay paused.
        Engine.ApplicationPause(true);
        Engine.ApplicationPause(false);
        Assert.True(c.IsPause());
        Assert.True(c.popups.pause.gameObject.activeSelf);
        Assert.False(c.controllers.songs.source.isPlaying);
        float y = c.character.transform.position.y;
        Engine.Frames(10);
        // The character does not move while paused.
        Assert.Equal(y, c.character.transform.position.y);

        Assert.True(Engine.Click(c.popups.pause.buttons.resume.gameObject));
        Until(c, () => !c.IsPause(), 60);
        Engine.Frames(10);
        // After resuming, the character keeps falling from where it stopped.
        Assert.True(c.character.transform.position.y < y);
        Assert.True(c.controllers.songs.source.isPlaying);
    }
}
