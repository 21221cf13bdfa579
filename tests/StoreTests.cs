/*
 * Drives the store through the game screen's store button. The helpers switch tabs, find tiles in
 * the list by item index, and click them, waiting a fixed time after each action. Boot clears
 * preferences, saves the given values before starting so the store loads them, and turns the
 * network on; Dispose clears preferences after each test. In the saved keys, tab 0 items use
 * "store.element.1", tab 1 items use "store.element.2" and tab 2 items use "store.element.3".
 */
using System.Collections.Generic;
using System.Linq;
using Telretor;
using Telretor.Application;
using Telretor.Application.Misc;
using Telretor.Platform;
using UnityEngine;
using Xunit;
using static TestGame;

// The store opened from the Game screen, its tabs, rows, selecting, buying and unlocking.
public class StoreTests : System.IDisposable
{
    // Leaves no bought or selected item behind for the other tests.
    public void Dispose() => PlayerPrefs.DeleteAll();

    // A fresh install (no saved store, counter or tab) with these saved values, online.
    static Controller Boot(params (string key, int value)[] saved)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved)
        {
            Storage.SetInt(key, value);
        }
        Controller c = TestGame.Boot();
        Engine.NetworkAvailable = true;
        return c;
    }

    // Tenth-of-a-second frames keep the waits short.
    static void Open(Controller c, int tab)
    {
        // The tab index is saved before the click so the store opens on that tab.
        Storage.SetInt("tab.index", tab);
        Engine.Click(c.screens.game.buttons.store.gameObject);
        Wait(1f);
    }

    static void Tab(Controller c, int tab)
    {
        Engine.Click(c.screens.store.tabs[tab].button.gameObject);
        Wait(0.5f);
    }

    static IEnumerable<LoopListViewItem2> Rows(Controller c, int tab)
    {
        LoopListView2 list = c.screens.store.tabs[tab].listview;
        // Only items the list has laid out are returned; rows scrolled out of view are not
        // searched.
        return Enumerable.Range(0, list.ShownItemCount).Select(list.GetShownItemByIndex);
    }

    /// <summary>
    /// Separator rows have no DisplayStoreRow and count as empty; hidden tiles are skipped. First
    /// throws when the index is not shown, which fails the test.
    /// </summary>
    static DisplayStoreElement Tile(Controller c, int tab, int index) => Rows(c, tab)
        .SelectMany(r => r.GetComponent<DisplayStoreRow>()?.elements ?? new List<DisplayStoreElement>())
        .First(e => e.gameObject.activeSelf && e.item.index == index);

    static Item.State Click(DisplayStoreElement tile)
    {
        Engine.Click(tile.gameObject);
        Wait(1f);
        // The item's state is read after one second, once the click's effects have settled.
        return tile.item.state;
    }

    [Fact]
    public void StoreOpensOnTheLastTabAndTheTabsSwitchLists()
    {
        Controller c = Boot();
        Open(c, 1);
        Assert.Equal(Controller.State.STORE, c.state);
        Assert.Equal(1, c.screens.store.tabIndex);
        Assert.True(c.screens.store.tabs[1].section.gameObject.activeSelf);
        Assert.False(c.screens.store.tabs[2].section.gameObject.activeSelf);
        // Skins: the currency separator, one row of three (selected, random, 1000 to buy), then a
        // separator per further category.
        Assert.Equal(new[] { "CURRENCY BALLS", "2/3" }, Texts(Rows(c, 1).First()));
        Assert.NotNull(Rows(c, 1).ElementAt(1).GetComponent<DisplayStoreRow>());
        Assert.Contains("1000", Texts(Tile(c, 1, 2003).states.currency));

        Tab(c, 0);
        Assert.Equal(0, c.screens.store.tabIndex);
        Assert.True(c.screens.store.tabs[0].section.gameObject.activeSelf);
        Assert.False(c.screens.store.tabs[1].section.gameObject.activeSelf);
        // In tab 0, tile 8 shows its social state, tile 6 asks for 3 videos and tile 7 asks for 5
        // missions.
        Assert.True(Tile(c, 0, 8).states.facebook.gameObject.activeSelf);
        Assert.Contains("3", Texts(Tile(c, 0, 6).states.video));
        Assert.Contains("5", Texts(Tile(c, 0, 7).states.mission));
        Assert.Equal(5, Rows(c, 0).Count(r => r.GetComponent<DisplayStoreSeparator>()));
    }

    [Fact]
    public void AFirstVisitOpensOnSongsAndTabZeroIsKeptForTheNext()
    {
        Controller c = Boot();
        Engine.Click(c.screens.game.buttons.store.gameObject);
        Wait(1f);
        // With no saved tab, the first visit opens on tab 2.
        Assert.Equal(2, c.screens.store.tabIndex);
        Tab(c, 0);
        Engine.Click(c.screens.store.buttons.close.gameObject);
        Wait(1f);
        Engine.Click(c.screens.game.buttons.store.gameObject);
        Wait(1f);
        // Tab 0 chosen before closing is saved, and the next visit opens on it.
        Assert.Equal(0, c.screens.store.tabIndex);
        Assert.True(c.screens.store.tabs[0].section.gameObject.activeSelf);
        Assert.False(c.screens.store.tabs[2].section.gameObject.activeSelf);
    }

    [Fact]
    public void SelectingAnOwnedBallDemotesTheOtherAndIsSaved()
    {
        Controller c = Boot(("store.element.1.1.state", (int)Item.State.NORMAL));
        Open(c, 0);
        Tab(c, 0);
        Assert.Equal(Item.State.SELECTED, Click(Tile(c, 0, 1)));
        // Selecting ball 1 sets ball 0, the previously selected one, back to NORMAL; both states
        // are saved.
        Assert.Equal(Item.State.NORMAL, Tile(c, 0, 0).item.state);
        Assert.Equal((int)Item.State.SELECTED, Storage.GetInt("store.element.1.1.state"));
        Assert.Equal((int)Item.State.NORMAL, Storage.GetInt("store.element.1.0.state"));
        Assert.True(Tile(c, 0, 1).states.select.gameObject.activeSelf);
        c.environment.UpdateIndexes();
        // After UpdateIndexes, the environment uses ball 1.
        Assert.Equal(1, c.environment.indexes.ball);
    }

    [Fact]
    public void TappingTheSelectedBallLeavesTheStoreAsItsCloseDoes()
    {
        Controller c = Boot();
        Open(c, 0);
        Tab(c, 0);
        // On a fresh install ball 0 is already selected, so tapping it leaves the store.
        Click(Tile(c, 0, 0));
        Assert.Equal(Controller.State.GAME, c.state);
        Assert.False(c.screens.store.gameObject.activeSelf);
    }

    [Fact]
    public void BuyingTakesThePriceAndUnlocksOnce()
    {
        Controller c = Boot();
        c.counter.data.currency = 1200;
        c.counter.data.stage = 3;
        Open(c, 1);
        Assert.Equal(Item.State.SELECTED, Click(Tile(c, 1, 2003)));
        // The price of 1000 is taken from 1200, leaving 200 in memory and in storage.
        Assert.Equal(200, c.counter.data.currency);
        Assert.Equal(200, Storage.GetInt("counter.currency"));
        Assert.True(c.popups.unlock.index.gameObject.activeSelf);
        // The unlock popup opens without a song preview for this skin tile.
        Assert.False(c.popups.unlock.index.songPreview.gameObject.activeSelf);
        Assert.Equal((int)Item.State.SELECTED, Storage.GetInt("store.element.2.2003.state"));
    }

    [Fact]
    public void TooLittleCurrencyShakesTheTileAndLabelAndChangesNothing()
    {
        Controller c = Boot();
        // 999 is one short of the tile's 1000 price.
        c.counter.data.currency = 999;
        c.counter.data.stage = 3;
        Open(c, 1);
        DisplayStoreElement tile = Tile(c, 1, 2003);
        float x = tile.transform.localPosition.x, label = c.counter.currencyLabel.transform.localPosition.x;
        Engine.Click(tile.gameObject);
        Wait(0.2f);
        // The tile is shaking by 0.2 s, the currency label by 0.6 s, and the tile is back in place
        // after 1.6 s.
        Assert.NotEqual(x, tile.transform.localPosition.x);
        Wait(0.4f);
        Assert.NotEqual(label, c.counter.currencyLabel.transform.localPosition.x);
        Wait(1f);
        Assert.Equal(x, tile.transform.localPosition.x, 3);
        Assert.Equal(999, c.counter.data.currency);
        Assert.Equal(Item.State.LOCKED, tile.item.state);
        Assert.False(c.popups.unlock.index.gameObject.activeSelf);
    }

    [Fact]
    public void EachRewardedVideoCountsDownUntilTheBallUnlocks()
    {
        Controller c = Boot();
        Open(c, 0);
        Tab(c, 0);
        DisplayStoreElement tile = Tile(c, 0, 6);
        Click(tile);
        // Each accepted video lowers the count from 3, and the count is saved under the element's
        // "video" key.
        Assert.Equal(2, tile.item.video);
        Assert.Equal(2, Storage.GetInt("store.element.1.6.video"));
        Click(tile);
        // The third video unlocks and selects the ball.
        Assert.Equal(Item.State.SELECTED, Click(tile));
        Assert.True(c.popups.unlock.index.gameObject.activeSelf);
    }

    [Fact]
    public void OfflineAVideoIsNotCounted()
    {
        Controller c = Boot();
        Open(c, 0);
        Tab(c, 0);
        // The network goes off after the store is drawn, so only the video attempt runs offline.
        Engine.NetworkAvailable = false;
        DisplayStoreElement tile = Tile(c, 0, 6);
        Assert.Equal(Item.State.LOCKED, Click(tile));
        // The video count stays at 3 and no process popup opens.
        Assert.Equal(3, tile.item.video);
        Assert.False(c.popups.process.gameObject.activeSelf);
    }

    [Fact]
    public void AStageSongUnlocksOnceTheStageIsReachedAndIsNeverCharged()
    {
        Controller c = Boot();
        c.counter.data.currency = 1000;
        Open(c, 2);
        DisplayStoreElement tile = Tile(c, 2, 2);
        Assert.Equal(Item.State.LOCKED, Click(tile));
        // The locked song tile shows 5, the stage it needs.
        Assert.Contains("5", Texts(tile.states.stage));
        c.screens.store.OnClose();
        Wait(1f);

        c.counter.data.stage = 5;
        Open(c, 2);
        // Reopening the store after stage 5 is reached selects the song without a click, and
        // currency stays at 1000.
        Assert.Equal(Item.State.SELECTED, Tile(c, 2, 2).item.state);
        Assert.True(c.popups.unlock.index.gameObject.activeSelf);
        Assert.Equal(1000, c.counter.data.currency);
    }

    // A tile drawn before its stage was reached unlocks on its click once the stage equals it.
    [Fact]
    public void AStageSongUnlocksOnItsClickAtExactlyItsStage()
    {
        Controller c = Boot();
        c.counter.data.currency = 1000;
        c.counter.data.stage = 4;
        Open(c, 2);
        DisplayStoreElement tile = Tile(c, 2, 2);
        // At stage 4 the tile shows its stage badge; the stage is then raised without redrawing
        // the tile.
        Assert.True(tile.states.stage.gameObject.activeSelf);
        c.counter.data.stage = 5;
        Assert.Equal(Item.State.SELECTED, Click(tile));
        Assert.True(c.popups.unlock.index.gameObject.activeSelf);
        Assert.Equal(1000, c.counter.data.currency);
    }

    [Fact]
    public void AChallengeBallIsBoughtOnlyAfterItsMissions()
    {
        // Saving 5 as the mission index counts as 5 completed missions, the number tile 7 asks
        // for.
        Controller c = Boot(("missions.index", 5));
        Assert.Equal(5, c.controllers.mission.GetCompleteMissions());
        Open(c, 0);
        Tab(c, 0);
        DisplayStoreElement tile = Tile(c, 0, 7);
        // Once its missions are done, tile 7 shows a currency price, and clicking it selects the
        // ball.
        Assert.True(tile.states.currency.gameObject.activeSelf);
        Assert.Equal(Item.State.SELECTED, Click(tile));
    }

    [Fact]
    public void ASocialBallOpensThePublisherPageAndUnlocks()
    {
        Controller c = Boot();
        Open(c, 0);
        Tab(c, 0);
        var output = new System.IO.StringWriter();
        System.IO.TextWriter stdout = System.Console.Out;
        System.Console.SetOut(output);
        try { Assert.Equal(Item.State.SELECTED, Click(Tile(c, 0, 8))); }
        finally { System.Console.SetOut(stdout); }
        // The click must print an OpenURL line starting with this address.
        Assert.Contains("OpenURL: https://www.facebook.com/", output.ToString());
        Assert.True(c.popups.unlock.index.gameObject.activeSelf);
    }

    [Fact]
    public void TheVideoButtonGivesFiftyThroughThePromotionPopupAndTheLabelShowsTheBalance()
    {
        Controller c = Boot(("counter.currency", 300));
        Open(c, 2);
        Assert.Equal(new[] { "300" }, Texts(c.counter.currencyLabel));
        // The video button is the active object named "video" directly under the store screen.
        Engine.Click(Engine.ActiveObjects().First(g => g.name == "video" && g.transform.parent == c.screens.store.transform));
        Engine.Frame();
        Assert.True(c.popups.currency.promotion.gameObject.activeSelf);
        Wait(1f);
        // The promotion popup adds 50, so the saved 300 becomes 350 in storage and on the label.
        Assert.Equal(350, Storage.GetInt("counter.currency"));
        Assert.Equal(new[] { "350" }, Texts(c.counter.currencyLabel));
    }

    [Fact]
    public void ChoosingASongStartsARunWithIt()
    {
        Controller c = Boot(("store.element.3.1.state", (int)Item.State.NORMAL));
        Open(c, 2);
        DisplayStoreElement tile = Tile(c, 2, 1);
        Assert.Equal(Item.State.SELECTED, Click(tile));
        // A click on the song already selected starts a run with it and closes the store.
        Click(tile);
        Assert.Equal(Controller.State.GAME, c.state);
        Assert.False(c.screens.store.gameObject.activeSelf);
        Assert.Equal(1, c.environment.indexes.song);
        Assert.Same(c.controllers.songs.levels[1], c.controllers.songs.GetCurrentLevel());
    }

    [Fact]
    public void CloseGoesThroughFinishToANewRunAndKeepsTheTab()
    {
        Controller c = Boot();
        Open(c, 1);
        int finishes = Ad.counters.interstitial;
        Engine.Click(c.screens.store.buttons.close.gameObject);
        Wait(1f);
        Assert.Equal(Controller.State.GAME, c.state);
        // Closing passes through the finish, which raises the interstitial counter by one.
        Assert.Equal(finishes + 1, Ad.counters.interstitial);
        Assert.False(c.screens.store.gameObject.activeSelf);
        Assert.True(c.character.gameObject.activeSelf);
        // The tab opened (1) is still saved after the store closes.
        Assert.Equal(1, Storage.GetInt("tab.index"));
    }
}
