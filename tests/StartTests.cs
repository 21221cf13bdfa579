using Telretor.Application;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartBootsIntoGameAndASecondStartKeepsTheSavedSessions()
    {
        Engine.Reset();
        Controller c = Start.Run();
        Engine.Seconds(1f);

        Assert.Equal(Controller.e.GAME, c.ir);
        Assert.True(c.io.game.gameObject.activeInHierarchy);
        Assert.Contains(c.ig.songs.GetCurrentLevel().title, Engine.Texts(c.io.game.bge.titleText.gameObject));
        int sessions = c.ij.lb.ls;

        Engine.Reset();
        c = Start.Run();
        Engine.Seconds(1f);

        Assert.Equal(Controller.e.GAME, c.ir);
        Assert.Equal(sessions + 1, c.ij.lb.ls);
    }
}
