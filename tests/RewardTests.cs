/*
 * Each test writes the saved times or indices a reward feature reads to Storage and boots the
 * game. It then clicks through that feature's screens and checks currency, Controller.state, the
 * new stored time and the counter texts. Both Click helpers assert that the click landed, so a
 * hidden or missing button fails at the click itself rather than at a later check.
 */
using System.Linq;
using Telretor;
using Telretor.Application;
using Telretor.Application.Misc;
using Telretor.Application.Misc.Buttons;
using Telretor.Platform;
using UnityEngine;
using Xunit;
using static TestGame;

// The wheel, the present, the daily reward, capture and share, the social reward, each
// reached from the Game screen's buttons. Saved times are set in the prefs before the boot.
public class RewardTests
{
    // Each test starts from a fresh install, so no prize of another leaves the store without a selected item.
    public RewardTests() => PlayerPrefs.DeleteAll();

    static void Click(string name)
    {
        // Takes the last active object with that name that carries a Button, so a later-created
        // copy wins over an earlier one.
        Assert.True(Engine.Click(Engine.ActiveObjects().Last(g => g.name == name && g.GetComponent<Telretor.Entities.Button>() != null)));
    }

    static void Click(Component button)
    {
        // Clicks the component's own GameObject and fails if the click did not land.
        Assert.True(Engine.Click(button.gameObject));
    }

    // Long spins and popups: frames of 0.1 s keep the tests short.
    static T Find<T>() where T : Object => (T)Object.FindObjectOfType(typeof(T));

    // A spin lasts 5 s; its prize is currency (the promotion popup credits it) or a random unlock.
    static void AssertPrize(Controller c, int before)
    {
        // Passes on either outcome, so the test does not depend on which prize the wheel picks.
        Assert.True(c.counter.data.currency > before || c.popups.unlock.random.gameObject.activeSelf);
    }

    [Fact]
    public void FreeSpinGivesThePrizeAndMovesTheWheelTimeAnHourOn()
    {
        // A wheel time 10 s in the past makes the free spin available at the boot, shown by the
        // left wheel.
        Storage.SetInt("wheel.time", Times.Now() - 10);
        Controller c = TestGame.Boot();
        var button = Find<Wheel>();
        Assert.True(button.leftWheel.gameObject.activeSelf);
        int before = c.counter.data.currency;

        Click(button);
        Wait(1f);
        Assert.Equal(Controller.State.WHEEL, c.state);
        Click(c.screens.wheel.buttons.action1);
        // 9 s covers the spin and its popup, after which the next free spin is stored one hour
        // ahead.
        Wait(9f);

        AssertPrize(c, before);
        // The 10 s window allows for game time spent between storing wheel.time and this check;
        // the timer text likewise reads 00:59:xx or 01:00:00 depending on the second boundary.
        Assert.InRange(Storage.GetInt("wheel.time") - Times.Now(), Times.Hours(1) - 10, Times.Hours(1));
        Assert.Contains(Engine.Texts(c.screens.wheel.timer.gameObject.GetComponent<DisplayWheelCounter>().timerText.gameObject), t => t.StartsWith("00:59:") || t == "01:00:00");
        Click(c.screens.wheel.buttons.close);
        Wait(1f);
        // The menu hidden and shown again (as a run does) keeps the waiting wheel.
        c.screens.game.menu.Destroy(true);
        Wait(0.1f);
        c.screens.game.menu.Create(true);
        Wait(0.1f);
        // After the menu is rebuilt, the right wheel is shown instead of the left.
        Assert.True(button.rightWheel.gameObject.activeSelf);
        Assert.False(button.leftWheel.gameObject.activeSelf);
    }

    [Fact]
    public void ExtraSpinNeedsARewardedAdAndWithoutOneTheButtonShakesAndTheWheelCloses()
    {
        // With wheel.time 30 minutes ahead, only the extra spin is offered. Offline, action2 finds
        // no rewarded ad, the wheel closes back to GAME and wheel.time is untouched. Online, the
        // same button spins and pushes wheel.time further out.
        int wait = Times.Now() + Times.Minutes(30);
        Storage.SetInt("wheel.time", wait);
        Controller c = TestGame.Boot();
        Engine.NetworkAvailable = false;
        Click(Find<Wheel>());
        Wait(1f);
        Click(c.screens.wheel.buttons.action2);
        Wait(2f);
        Assert.Equal(Controller.State.GAME, c.state);
        Assert.Equal(wait, Storage.GetInt("wheel.time"));

        Engine.NetworkAvailable = true;
        int before = c.counter.data.currency;
        Click(Find<Wheel>());
        Wait(1f);
        Click(c.screens.wheel.buttons.action2);
        Wait(7f);
        AssertPrize(c, before);
        Assert.True(Storage.GetInt("wheel.time") > wait);
    }

    [Fact]
    public void APlatePrizeOnceNoSkinIsLockedShowsAnOwnedOneAndTheWheelStillCloses()
    {
        Storage.SetInt("wheel.time", Times.Now() - 10);
        Controller c = TestGame.Boot();
        Engine.NetworkAvailable = true;
        Click(Find<Wheel>());
        Wait(1f);
        // Every slot is forced to PLATE so the spin lands on a plate. On a fresh install the first
        // plate prize selects skin 2003, and a second spin still ends with the random unlock
        // popup.
        foreach (Telretor.Application.Entities.DisplayWheelElement e in c.screens.wheel.display.elements) e.value = DisplayWheel.Type.PLATE;
        Click(c.screens.wheel.buttons.action1);
        Wait(9f);
        Assert.Equal(Item.State.SELECTED, c.controllers.store.GetItemByIndex(Item.Type.SKIN, 2003).state);

        Click(c.screens.wheel.buttons.action2);
        Wait(9f);
        Assert.True(c.popups.unlock.random.gameObject.activeSelf);
        Click(c.screens.wheel.buttons.close);
        Wait(2f);
        Assert.Equal(Controller.State.GAME, c.state);
    }

    [Fact]
    public void WhenTheWaitEndsTheOpenWheelOffersTheFreeSpinAgain()
    {
        Storage.SetInt("wheel.time", Times.Now() + Times.Minutes(30));
        Controller c = TestGame.Boot();
        Click(Find<Wheel>());
        Wait(1f);
        Assert.True(c.screens.wheel.timer.gameObject.activeSelf);

        // Moving wheel.time into the past while the wheel is open swaps the timer for the
        // free-spin button within 2 s.
        Storage.SetInt("wheel.time", Times.Now() - 1);
        Wait(2f);
        Assert.True(c.screens.wheel.buttons.action1.gameObject.activeSelf);
        Assert.False(c.screens.wheel.timer.gameObject.activeSelf);
    }

    [Fact]
    public void ReadyPresentOpensTheGiftOf50AndItsAdAdds50More()
    {
        // These three values make the present ready at the boot. Opening it pays 50 and stores a
        // 15-minute wait, and the popup's ad button pays 50 more before the popup closes.
        Storage.SetInt("present.time.current", Times.Now() - Times.Minutes(6));
        Storage.SetInt("present.time.elapsed", Times.Minutes(5));
        Storage.SetInt("present.index", 1);
        Controller c = TestGame.Boot();
        Engine.NetworkAvailable = true;
        var present = Find<Present>();
        Assert.Contains("OPEN", Engine.Texts(present.readyText.gameObject));
        int before = c.counter.data.currency;

        Click(present);
        Wait(1f);
        Assert.Equal(before + 50, c.counter.data.currency);
        Assert.Equal(Times.Minutes(15), Storage.GetInt("present.time.elapsed"));
        Assert.Contains(Engine.Texts(present.timerText.gameObject), t => t.StartsWith("14:") || t == "15:00");

        Wait(2f);
        Click(c.popups.currency.present.buttons.action);
        Wait(2f);
        Assert.Equal(before + 100, c.counter.data.currency);
        Wait(3f);
        Assert.False(c.popups.currency.present.gameObject.activeSelf);
    }

    [Fact]
    public void DailyRewardTrackPaysTheCurrentDay()
    {
        // 30 hours since the last reward with index 2 lets the promotion open and moves the index
        // to 3. Day 3 pays 250 once, starting a 24-hour countdown, and a second day3 click or a
        // day4 click pays nothing.
        Storage.SetInt("promotion.time", Times.Now() - Times.Hours(30));
        Storage.SetInt("promotion.index", 2);
        Controller c = TestGame.Boot();
        int before = c.counter.data.currency;
        Click("promotion");
        Wait(2f);
        Assert.Equal(Controller.State.PROMOTION, c.state);
        Assert.Equal(3, Storage.GetInt("promotion.index"));

        Click(c.screens.promotion.day3);
        Wait(3f);
        Assert.Equal(before + 250, c.counter.data.currency);
        Assert.Contains(Engine.Texts(Find<DisplayPromotionCounter>().promotionCounter.gameObject), t => t.StartsWith("23:59:") || t == "24:00:00");
        Click(c.screens.promotion.day3);
        Click(c.screens.promotion.day4);
        Wait(3f);
        Assert.Equal(before + 250, c.counter.data.currency);
    }

    [Fact]
    public void DailyRewardIsNotOfferedBeforeItsDay()
    {
        // Only 20 hours have passed, so the promotion button leaves the controller in GAME.
        Storage.SetInt("promotion.time", Times.Now() - Times.Hours(20));
        Controller c = TestGame.Boot();
        Click("promotion");
        Wait(1f);
        Assert.Equal(Controller.State.GAME, c.state);
    }

    [Fact]
    public void WithAdsOffTheDailyRewardOpensAndItsSpinnerGoes()
    {
        Storage.SetInt("promotion.time", Times.Now() - Times.Hours(30));
        Controller c = TestGame.Boot();
        Engine.NetworkAvailable = true;
        // Ad.state is set directly rather than through Deactivate, and restored in finally.
        Ad.state = Ad.State.DISABLE;
        try
        {
            Click("promotion");
            Wait(2f);
            Assert.True(c.screens.promotion.gameObject.activeSelf);
            Assert.False(c.popups.process.gameObject.activeSelf);
        }
        finally
        {
            Ad.state = Ad.State.ENABLE;
        }
    }

    [Fact]
    public void DaySevenUnlocksARandomSkinWithoutTakingItsPrice()
    {
        Storage.SetInt("promotion.time", Times.Now() - Times.Hours(30));
        // Index 6 makes day 7 current. Its prize selects skin 2003 through the random unlock popup
        // without the song part, and currency is unchanged.
        Storage.SetInt("promotion.index", 6);
        Controller c = TestGame.Boot();
        int before = c.counter.data.currency;
        Click("promotion");
        Wait(2f);

        Click(c.screens.promotion.day7);
        Wait(1f);
        Assert.True(c.popups.unlock.random.gameObject.activeSelf);
        Assert.False(c.popups.unlock.random.song.gameObject.activeSelf);
        Assert.Equal(Item.State.SELECTED, c.controllers.store.GetItemByIndex(Item.Type.SKIN, 2003).state);
        Assert.Equal(before, c.counter.data.currency);
    }

    [Fact]
    public void DaySevenWithEverySkinOwnedShowsAnOwnedOneAndIsDone()
    {
        Storage.SetInt("promotion.time", Times.Now() - Times.Hours(30));
        Storage.SetInt("promotion.index", 6);
        // Storing skin 2003 as NORMAL leaves no skin locked. With ThrowExceptions on, any
        // exception raised by the day-7 click fails the test, and afterwards day 7 shows its
        // default text rather than the highlight.
        Storage.SetInt("store.element.2.2003.state", (int)Item.State.NORMAL);
        Controller c = TestGame.Boot();
        Click("promotion");
        Wait(2f);

        // Day 7 has no check mark: its complete look must not reach for one.
        Engine.ThrowExceptions = true;
        try
        {
            Click(c.screens.promotion.day7);
            Wait(1f);
        }
        finally
        {
            Engine.ThrowExceptions = false;
        }
        Assert.True(c.popups.unlock.random.gameObject.activeSelf);
        DisplayPromotionElement day7 = c.screens.promotion.day7.GetComponent<DisplayPromotionElement>();
        Assert.True(day7.defaultText.gameObject.activeSelf);
        Assert.False(day7.highlightText.gameObject.activeSelf);
    }

    [Fact]
    public void CaptureSharesThroughThePhoneThenPays150AndFinishes()
    {
        Controller c = TestGame.Boot();
        int before = c.counter.data.currency;
        Click("capture");
        Wait(1f);
        Assert.Equal(Controller.State.CAPTURE, c.state);

        // The capture action sends one text/plain share intent, moves the controller to FINISH and
        // pays 150, with the process popup gone.
        Click(c.screens.capture.buttons.action);
        Wait(2f);
        Assert.StartsWith("android.intent.action.SEND text/plain", Assert.Single(Engine.Activities));
        Assert.Equal(Controller.State.FINISH, c.state);
        Assert.Equal(before + 150, c.counter.data.currency);
        Assert.False(c.popups.process.gameObject.activeSelf);
    }

    [Fact]
    public void SocialButtonPays50OnceAndStaysAwayAfterwards()
    {
        // With social.instagram false the button's image shows at the boot. Only the first of
        // three taps pays 50, the flag is then stored true, and a new boot keeps the image hidden.
        Storage.SetBool("social.instagram", false);
        Controller c = TestGame.Boot();
        var social = Find<Social>();
        Assert.True(social.image.gameObject.activeSelf);
        int before = c.counter.data.currency;

        // A second tap while the image still hides, and one after it is gone, pay nothing more.
        Click(social);
        Wait(0.1f);
        Click(social);
        Wait(2f);
        Click(social);
        Wait(2f);
        Assert.Equal(before + 50, c.counter.data.currency);
        Assert.True(Storage.GetBool("social.instagram"));

        TestGame.Boot();
        Assert.False(Find<Social>().image.gameObject.activeSelf);
    }
}
