using Telretor.Application;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartBootsIntoGameAndASecondStartKeepsTheSavedSessions()
    {
        Controller c = TestGame.Boot();

        Assert.Equal(Controller.e.GAME, c.ir);
        Assert.True(c.io.game.gameObject.activeInHierarchy);
        Assert.Contains(c.ig.songs.GetCurrentLevel().title, Engine.Texts(c.io.game.bge.titleText.gameObject));
        Assert.Contains("BEST " + c.ij.lb.lp.ll, Engine.Texts(c.io.game.bgb.best.gameObject));
        int sessions = c.ij.lb.ls;

        c = TestGame.Boot();

        Assert.Equal(Controller.e.GAME, c.ir);
        Assert.Equal(sessions + 1, c.ij.lb.ls);
    }
}
