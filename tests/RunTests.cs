using System.Linq;
using Telretor.Application;
using Telretor.Application.Entities;
using UnityEngine;
using Xunit;

// Issue 9: a run played as the host plays it (drag, contact, pause) through the start.
public class RunTests
{
    // The ball touches the nearest enabled collider with the tag at or below it, as the host's `contact`.
    internal static GameObject Contact(Controller c, string tag)
    {
        float y = c.ih.ballElement.transform.position.y;
        GameObject target = Engine.ActiveObjects().Where(g => g.CompareTag(tag) && g.GetComponent<Collider>() is Collider b && b.enabled
            && g.transform.position.y <= y + 0.01f).OrderBy(g => y - g.transform.position.y).First();
        Engine.Contact(c.ih.ballElement.gameObject, target);
        Engine.Contact(c.ih.gameObject, target);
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
        Vector3 center = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        for (int i = 0; i <= 10; i++)
        {
            Engine.SetMouse(center + new Vector3(dx * i / 10f, 0f, 0f), true);
            Engine.Frame();
        }
        Engine.SetMouse(center + new Vector3(dx * 1.1f, 0f, 0f), false);
        Engine.Frame();
    }

    // Runs frames (bounded) until the condition holds; the states passed on the way are collected.
    static System.Collections.Generic.List<Controller.e> Until(Controller c, System.Func<bool> done, int frames = 600, float dt = 1f / 60f)
    {
        var states = new System.Collections.Generic.List<Controller.e> { c.ir };
        for (int i = 0; i < frames && !done(); i++)
        {
            Engine.Frame(dt);
            if (states[^1] != c.ir)
            {
                states.Add(c.ir);
            }
        }
        Assert.True(done());
        return states;
    }

    // Texts shown by the object and everything under it.
    static string[] Texts(Component root) => Engine.Texts(root.gameObject).Concat(root.transform.Cast<Transform>().SelectMany(Texts)).ToArray();

    [Fact]
    public void ADragTurnsTheTowerWhichKeepsSpinningAndSlowsDown()
    {
        Controller c = Boot();
        Drag(-200f);
        double released = c.ii.iRotation;
        Assert.True(released > 0);
        Assert.Equal((float)released, c.il.sq.transform.localEulerAngles.y, 2);
        Engine.Frames(10);
        double spun = c.ii.iRotation - released;
        Engine.Frames(10);
        Assert.True(spun > 0 && c.ii.iRotation - released - spun < spun);
    }

    [Fact]
    public void ALandingOnANormalPlateBouncesTheBallAndStartsTheSong()
    {
        Controller c = Boot();
        Assert.False(c.ig.songs.source.isPlaying);
        Contact(c, "Normal");
        Engine.Frames(10);
        Assert.True(c.ig.songs.source.isPlaying);
        Assert.True(c.ih.ballElement.transform.localPosition.y > 0.2f);
        Until(c, () => c.ih.GetComponent<Rigidbody>().velocity.y < 0f, 60);
        Assert.Equal(0f, c.ih.ballElement.transform.localPosition.y, 2);
    }

    [Fact]
    public void PassedPlatesBreakAndScoreAndThreeInARowBoostTheNextLandingEvenOnAFailArch()
    {
        Controller c = Boot();
        Contact(c, "Normal");
        Until(c, () => c.ih.IsBoost(), 300);
        Assert.Equal(1 + 2 + 3, c.ij.lb.lp.lk);
        Assert.Contains("6", Texts(c.io.game));

        // Boosted, even a Fail arch is a landing: its plate breaks.
        GameObject arch = Contact(c, "Fail");
        Engine.Frame();
        Assert.Equal(Controller.e.GAME, c.ir);
        Assert.True(arch.GetComponent<Arch>().mr.qp);
        Assert.NotNull(c.ie.main.GetTween("shake"));
        Assert.False(c.ih.IsBoost());
    }

    [Fact]
    public void AFinishLandingSavesAndMovesToTheNextStage()
    {
        Controller c = Boot();
        Contact(c, "Normal");
        Until(c, () => Engine.ActiveObjects().Any(g => g.CompareTag("Finish") && g.transform.position.y < c.ih.transform.position.y), 100, 0.25f);
        int best = c.ij.lb.lp.ll;
        Contact(c, "Finish");
        Assert.Equal(best, PlayerPrefs.GetInt("counter.best"));
        Until(c, () => c.ih.transform.position.y > -10f, 30, 0.1f);
        Assert.Equal(1, c.ik.uc.plate.stageCount);
        Engine.Frame();
        Contact(c, "Finish");
        Engine.Frame();
        Assert.Contains("2", Texts(c.io.game.bgb.levelFrom));
    }

    [Fact]
    public void ANewBestShowsTheScoreNoticeAndLosingWithTheNetworkUpOffersARevive()
    {
        Controller c = Boot();
        Engine.NetworkAvailable = true;
        Contact(c, "Normal");
        Until(c, () => c.ij.lb.lp.lk > 0, 120);
        Assert.True(c.ig.notifications.jb.gameObject.activeSelf);
        Contact(c, "Fail");
        Assert.Equal(Controller.e.LOSE, c.ir);
        Until(c, () => c.ir == Controller.e.REVIVE, 60);
        Assert.True(c.io.revive.gameObject.activeSelf);
        Assert.Contains(c.ij.lb.lp.lk.ToString(), Texts(c.io.revive));
    }

    [Fact]
    public void LosingOfflineGoesStraightToFinishAndANewRun()
    {
        Controller c = Boot();
        Engine.NetworkAvailable = false;
        Contact(c, "Normal");
        Engine.Frames(30);
        Contact(c, "Fail");
        Until(c, () => c.ir == Controller.e.FINISH, 20, 0.1f);
        Assert.True(c.io.finish.gameObject.activeSelf);
        var states = Until(c, () => c.ir == Controller.e.GAME, 60, 0.1f);
        Assert.Equal(new[] { Controller.e.FINISH, Controller.e.GAME }, states);
        Assert.Equal(0, c.ij.lb.lp.lk);
    }

    // A run lost with the network up, on the Revive screen.
    static Controller Lose()
    {
        Controller c = Boot();
        Engine.NetworkAvailable = true;
        Contact(c, "Normal");
        Until(c, () => c.ij.lb.lp.lk > 0, 120);
        Contact(c, "Fail");
        Until(c, () => c.ir == Controller.e.REVIVE, 60);
        return c;
    }

    [Fact]
    public void TheReviveAdContinuesTheRunFromAFreshPlate()
    {
        Controller c = Lose();
        int score = c.ij.lb.lp.lk;
        Assert.True(Engine.Click(c.io.revive.bll.action.gameObject));
        Until(c, () => c.ir == Controller.e.GAME, 60);
        Engine.Frames(5);
        Assert.Equal(score, c.ij.lb.lp.lk);
        Assert.True(c.ih.ballElement.transform.localPosition.y > 0f);
        Assert.False(c.io.revive.gameObject.activeSelf);

        // The fresh plate keeps the lost one's place in the level: the ball bounces on and falls.
        Until(c, () => c.ih.GetComponent<Rigidbody>().velocity.y < 0f, 60);
        Contact(c, "Normal");
        Engine.Frames(10);
        Until(c, () => c.ih.GetComponent<Rigidbody>().velocity.y < 0f, 60);
    }

    [Fact]
    public void TheReviveCountdownFinishesAndAnInterstitialLeadsToANewRun()
    {
        Controller c = Lose();
        Telretor.Platform.Ad.counters.interstitial = Telretor.Settings.GetInterstitialFrequency() - 1;
        Telretor.Platform.Ad.Fetch(Telretor.Platform.Ad.Type.INTERSTITIAL);
        int shown = Firebase.Analytics.FirebaseAnalytics.Logged.Count(e => e.Name == "fad_impression");
        Until(c, () => c.ir == Controller.e.GAME, 60, 0.1f);
        Assert.Equal(0, Telretor.Platform.Ad.counters.interstitial);
        Assert.Equal(shown + 1, Firebase.Analytics.FirebaseAnalytics.Logged.Count(e => e.Name == "fad_impression"));
        Assert.Equal(0, c.ij.lb.lp.lk);
        Assert.True(c.io.game.gameObject.activeSelf);
    }

    [Fact]
    public void GoingToTheBackgroundPausesTheRunUntilThePopupIsClosed()
    {
        Controller c = Boot();
        Contact(c, "Normal");
        Engine.Frames(40);
        Engine.ApplicationPause(true);
        Engine.ApplicationPause(false);
        Assert.True(c.IsPause());
        Assert.True(c.ip.pause.gameObject.activeSelf);
        Assert.False(c.ig.songs.source.isPlaying);
        float y = c.ih.transform.position.y;
        Engine.Frames(10);
        Assert.Equal(y, c.ih.transform.position.y);

        Assert.True(Engine.Click(c.ip.pause.buttons.resume.gameObject));
        Until(c, () => !c.IsPause(), 60);
        Engine.Frames(10);
        Assert.True(c.ih.transform.position.y < y);
        Assert.True(c.ig.songs.source.isPlaying);
    }
}
