/*
 * Boots twice and checks that the game screen shows the current song title and best score. The
 * second boot does not clear saved data, so the session count read back from storage rises by one.
 */
using Telretor.Application;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartBootsIntoGameAndASecondStartKeepsTheSavedSessions()
    {
        Controller c = TestGame.Boot();

        Assert.Equal(Controller.State.GAME, c.state);
        Assert.True(c.screens.game.gameObject.activeInHierarchy);
        Assert.Contains(c.controllers.songs.GetCurrentLevel().title, Engine.Texts(c.screens.game.displaySong.titleText.gameObject));
        Assert.Contains("BEST " + c.counter.data.score.best, Engine.Texts(c.screens.game.texts.best.gameObject));
        int sessions = c.counter.data.sessions;

        c = TestGame.Boot();

        Assert.Equal(Controller.State.GAME, c.state);
        Assert.Equal(sessions + 1, c.counter.data.sessions);
    }
}
