/*
 * Plays the GamePlay scene through scripted steps. Do runs commands that wait, drag one object
 * onto another, tap a button or press a key. The tests then read positions, texts, sprites, the
 * Game and Plate state, and the sound, ad and scene entries in Host.Log. Economy calls made before
 * Load set the day, coins, unlocks and tutorial flag the scene starts from. The timings follow one
 * day: the day panel slides in, the first customer orders by 3.2 s, the sausage cooks and later
 * burns, and unserved customers cost lives until the game is over.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : SceneTest
{
    [Fact]
    public void DayStartsWithItsGoalThenACustomerOrdersOnlyUnlockedItems()
    {
        // DayComplete(100) makes this day 2, whose goal is 4 with one customer. The purchases add
        // sauce 1 and drink 2 to bread 0 and the sausage.
        Economy.Instance.DayComplete(100);
        Economy.Instance.BuyItem(ItemType.Sauce, 1);
        Economy.Instance.BuyItem(ItemType.Drink, 2);
        Economy.Instance.Tutorial = false;
        Load("GamePlay");
        Do("wait 1.1");
        Assert.Equal("Day 2", TextOf("DayText"));
        Assert.Equal("Goal 4", TextOf("GoalText"));
        Assert.Equal(0f, X("DayPanel"));
        Assert.Null(Find("Customer0"));

        // By 3.2 s the first order exists, and it may use only enabled items: bread 0, the
        // sausage, at most drink 2, and sauces only of index 1. It never has fries, since none
        // were bought.
        Do("wait 2.1");
        Order order = Game.customerOrders[0];
        Assert.Equal(0, order.bread.index);
        Assert.True(order.hotDog);
        Assert.False(order.fries);
        Assert.True(order.drink == null || order.drink.index == 2);
        Assert.All(order.sauces, sauce => Assert.Equal(1, sauce.index));
        Assert.Same(order, Find("Order0").GetComponent<OrderScript>().currentOrder);
        Assert.Equal("Bread0 order", SpriteOf("Order0.breadFront"));
        Assert.Equal(-5f, X("Customer0UI"));
        Assert.Null(Find("Customer1"));
        // The day panel has slid back out to x −10, and only one customer is present.
        Assert.Equal(-10f, X("DayPanel"));

        OrderScript bubble = Find("Order0").GetComponent<OrderScript>();
        // Setting a second order on the same bubble must clear the ketchup sprite left from the
        // first one.
        for (int sauce = 0; sauce < 2; sauce++)
        {
            order = new Order();
            order.Add(ItemType.Bread, 0);
            order.Add(ItemType.Sauce, sauce);
            bubble.SetOrder(order);
        }
        Assert.Null(Find("Order0.sauceKetchup").GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void ItemsDroppedOnThePlateAreAddedOnceWithTheirSoundsLockedOnesStay()
    {
        Economy.Instance.DayComplete(100);
        Economy.Instance.BuyItem(ItemType.Sauce, 2);
        Economy.Instance.BuyItem(ItemType.Drink, 1);
        Economy.Instance.BuyItem(ItemType.Fries, 0);
        Load("GamePlay");
        // Bread 1 was never bought, so dropping it leaves the plate without bread.
        Do("drag Bread1 CurrentOrder");
        Assert.Null(Plate.currentOrder.bread);
        // The second Bread0 drop is refused because the bread slot is taken, so each select sound
        // plays only once.
        Do("drag Bread0 CurrentOrder", "drag Bread0 CurrentOrder", "drag Sauce2 CurrentOrder", "drag Drink1 CurrentOrder", "drag Fries0 CurrentOrder");
        Order plate = Plate.currentOrder;
        Assert.Equal(0, plate.bread.index);
        Assert.Equal(2, Assert.Single(plate.sauces).index);
        Assert.Equal(1, plate.drink.index);
        Assert.True(plate.fries);
        Assert.Equal(1, Count("sound selectBread play"));
        Assert.Equal(1, Count("sound selectSauce play"));
        Assert.Equal(1, Count("sound selectDrink play"));
        Assert.Equal(1, Count("sound selectFries play"));
        Assert.Equal("Sauce2 order", SpriteOf("Plate.sauceMayo"));
        // After its drag, Bread0 goes back to x −7.4, and Sauce2 ends with no rotation.
        Assert.Equal(-7.4f, X("Bread0"));
        Assert.Equal(0f, Find("Sauce2").transform.eulerAngles.z);
    }

    [Fact]
    public void RawSausageCooksOnThePanAndGoesOnlyOnABread()
    {
        Load("GamePlay");
        GameObject sausage = Find("Pan").GetComponent<PanScript>().hotDog;
        Assert.False(sausage.activeSelf);
        // The plate refuses the raw sausage. Only the pan takes it, and the pan then shows its
        // sausage.
        Do("drag HotDogUnCooked CurrentOrder");
        Assert.False(Plate.currentOrder.hotDog);
        Do("drag HotDogUnCooked Pan");
        Assert.True(sausage.activeSelf);
        Assert.Equal(2.9f, X("HotDogUnCooked"));
        // On the pan, cooking finishes between 1.2 and 1.8 s: AnimState goes from 0 to 1 and the
        // fry sound plays.
        Do("wait 1.2");
        Assert.Equal(0, sausage.GetComponent<Animator>().GetInteger("AnimState"));
        Do("wait 0.6");
        Assert.Equal(1, sausage.GetComponent<Animator>().GetInteger("AnimState"));
        Assert.Contains("sound fryHotDog play", Host.Log);
        // A cooked sausage still needs bread on the plate, and once the plate takes it, the pan's
        // sausage is hidden.
        Do("drag HotDog CurrentOrder");
        Assert.False(Plate.currentOrder.hotDog);
        Assert.True(sausage.activeSelf);
        Do("drag Bread0 CurrentOrder", "drag HotDog CurrentOrder");
        Assert.True(Plate.currentOrder.hotDog);
        Assert.False(sausage.activeSelf);
    }

    [Fact]
    public void SausageBurnsThreeSecondsAfterCookingIsRefusedAndIsRemoved()
    {
        Load("GamePlay");
        GameObject sausage = Find("Pan").GetComponent<PanScript>().hotDog;
        // At 4.4 s the sausage is still cooked, and by 4.8 s it is burned (AnimState 2), about
        // three seconds after cooking. The plate refuses it, and the pan clears it within 0.8 s.
        Do("drag Bread0 CurrentOrder", "drag HotDogUnCooked Pan", "wait 4.4");
        Assert.Equal(1, sausage.GetComponent<Animator>().GetInteger("AnimState"));
        Do("wait 0.4");
        Assert.Equal(2, sausage.GetComponent<Animator>().GetInteger("AnimState"));
        Do("drag HotDog CurrentOrder");
        Assert.False(Plate.currentOrder.hotDog);
        Do("wait 0.8");
        Assert.False(sausage.activeSelf);
    }

    [Fact]
    public void AMatchingPlateEarnsTheOrderAndFreesTheSlotAnotherIsRefused()
    {
        Load("GamePlay");
        // The first day-1 order is bread 0 with a sausage, so bread alone does not match. The
        // customer stays, no coins are earned and the plate keeps its bread.
        Do("wait 3.2", "drag Bread0 CurrentOrder", "drag CurrentOrder Customer0");
        GameObject customer = Find("Customer0");
        Assert.True(customer.activeSelf);
        Assert.Equal(0, Game.dayCoins);
        Assert.NotNull(Plate.currentOrder.bread);

        Order order = Game.customerOrders[0];
        Do("drag HotDogUnCooked Pan", "wait 2.1", "drag HotDog CurrentOrder", "drag CurrentOrder Customer0");
        Assert.Equal(order.TotalPrice(), Game.dayCoins);
        // 7 = 5 for the sausage + 2 for the bread. A successful serve hides the customer, frees
        // slot 0, empties the plate and returns it to x 0.
        Assert.Equal(7, Game.dayCoins);
        Assert.False(customer.activeSelf);
        Assert.True(Find("Customers").GetComponent<CustomersScript>().IsAvailable(0));
        Assert.Null(Plate.currentOrder.bread);
        Assert.Contains("sound orderSuccess play", Host.Log);
        Assert.Equal(0f, X("CurrentOrder"));
    }

    [Fact]
    public void TrashEmptiesThePlateAndOpens()
    {
        Load("GamePlay");
        // Dropping the plate on the trash empties it, switches the trash to its open sprite and
        // plays the trash sound.
        Do("drag Bread0 CurrentOrder", "drag CurrentOrder Trash");
        Assert.Null(Plate.currentOrder.bread);
        Assert.Equal("trash open", SpriteOf("Trash"));
        Assert.Contains("sound trash play", Host.Log);
        Assert.Equal(0f, X("CurrentOrder"));
    }

    [Fact]
    public void WaitingCustomersTurnSadThenLeaveTakingALifeUntilTheGameIsOver()
    {
        Load("GamePlay");
        // The first customer is still content at 12.8 s, turns sad by 13.4 s and starts the alarm
        // sound.
        Do("wait 12.8");
        Assert.Equal("customer0", SpriteOf("Customer0UI"));
        Do("wait 0.6");
        Assert.Equal("customer0 sad", SpriteOf("Customer0UI"));
        Assert.Contains("sound timeLeftAlarm play", Host.Log);
        // By 23.4 s the customer has left unserved. One life is lost, Life0 is the icon that shows
        // it, and the alarm stops.
        Do("wait 10");
        Assert.Null(Find("Customer0"));
        Assert.Equal(2, Game.lives);
        Assert.Equal(new[] { "life lost", "life", "life" }, new[] { SpriteOf("Life0"), SpriteOf("Life1"), SpriteOf("Life2") });
        Assert.Contains("sound orderFailed play", Host.Log);
        Assert.Contains("sound timeLeftAlarm stop", Host.Log);

        // After another 47 s no lives remain, and the game-over panel, an interstitial ad and the
        // failed-day sound follow. No customer appears in the 5 s after that.
        Do("wait 47");
        Assert.Equal(0, Game.lives);
        Assert.Equal("life lost", SpriteOf("Life2"));
        Assert.Equal(0f, X("GameOverPanel"));
        Assert.Contains("ad interstitial shown", Host.Log);
        Assert.Contains("sound dayFailed play", Host.Log);
        Do("wait 5");
        Assert.Null(Find("Customer0"));
        Find("Lives").GetComponent<LivesScript>().SetLives(3);
        Assert.Equal("life", SpriteOf("Life0"));
        // Replay reloads the scene, so "scene GamePlay" is logged a second time.
        Do("tap Replay");
        Assert.Equal(2, Count("scene GamePlay"));
    }

    [Fact]
    public void ServingTheGoalBanksTheCoinsAndOffersTheStoreDuringTheTutorial()
    {
        // Day 1 has goal 3 and each of its orders earns 7 coins, so the day banks 3 × 7 = 21.
        PlayDay();
        Assert.Null(Find("Customer0"));
        Assert.Equal(2, Economy.Instance.Day);
        Assert.Equal(21, Economy.Instance.Coins);
        Assert.Equal(21, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0f, X("DayEndPanel"));
        Assert.Equal("You completed day 1", TextOf("DayEndText"));
        Assert.Equal("21 coins earned. Get new flavors.", TextOf("EarnedText"));
        // During the tutorial the day end offers the store but no NextDay button.
        Assert.Null(Find("NextDay"));
        Assert.Contains("sound dayComplete play", Host.Log);
        Do("tap Store");
        Assert.Equal("Store", Host.Scene);
    }

    [Fact]
    public void TheDayEndsCleanlyWhenItsLastTwoOrdersAreServedTogether()
    {
        Economy.Instance.DayComplete(0);
        Economy.Instance.DayComplete(0);
        Load("GamePlay");
        // Day 3 brings two customers. Setting goalsCompleted two short of the goal means serving
        // both waiting orders finishes the day.
        Game.goalsCompleted = Economy.Instance.Goal - 2;
        Do("wait 3.2", "drag HotDogUnCooked Pan", "wait 2.1", "drag Bread0 CurrentOrder", "drag HotDog CurrentOrder", "drag HotDogUnCooked Pan", "wait 0.8");
        // Customer1 and Customer0 are served back to back. The day must advance only once, to 4
        // and not 5, and both customers must be gone.
        Do("drag CurrentOrder Customer1", "drag Bread0 CurrentOrder", "drag HotDog CurrentOrder", "drag CurrentOrder Customer0", "wait 2.2");
        Assert.Equal(4, Economy.Instance.Day);
        Assert.Null(Find("Customer0"));
        Assert.Null(Find("Customer1"));
    }

    [Fact]
    public void ACustomerStillWaitingWhenTheDayEndsCostsNoLifeTheNextDay()
    {
        Economy.Instance.DayComplete(0);
        Economy.Instance.DayComplete(0);
        Load("GamePlay");
        Do("wait 3.2", "drag HotDogUnCooked Pan", "wait 2.1", "drag Bread0 CurrentOrder", "drag HotDog CurrentOrder", "wait 14.8");
        // Now only one more serve is needed, so serving Customer1 ends the day while Customer0 is
        // still waiting.
        Game.goalsCompleted = Economy.Instance.Goal - 1;
        Do("drag CurrentOrder Customer1", "wait 6.5");
        // At 3.2 + 2.1 + 14.8 + 6.5 = 26.6 s after load, Customer0 is still there and no life is
        // lost. An unserved first customer on day 1 had already left by 23.4 s.
        Assert.True(Find("Customer0").activeSelf);
        Assert.Equal(3, Game.lives);
    }

    [Fact]
    public void OutsideTheTutorialTheDayEndOffersResumeToTheNextDay()
    {
        Economy.Instance.Tutorial = false;
        PlayDay();
        Assert.NotNull(Find("Store"));
        // Outside the tutorial the day end shows both Store and NextDay. NextDay starts day 2, and
        // the panel slides out to x −10.
        Do("tap NextDay", "wait 1.1");
        Assert.Equal("Day 2", TextOf("DayText"));
        Assert.Equal(-10f, X("DayEndPanel"));
    }

    [Fact]
    public void WithNothingToBuyTheNextDayStartsByItself()
    {
        Economy.Instance.DayComplete(200);
        foreach (ItemType type in new[] { ItemType.Bread, ItemType.Sauce, ItemType.Drink, ItemType.Fries })
        {
            // Flavors 0 to 2 are bought for every type except fries, where the condition stops
            // after flavor 0.
            for (int flavor = 0; flavor < 3 && (flavor == 0 || type != ItemType.Fries); flavor++)
            {
                Economy.Instance.BuyItem(type, flavor);
            }
        }
        Economy.Instance.Tutorial = false;
        PlayDay();
        // DayComplete(200) already made this day 2. With nothing left to buy, the earned text ends
        // after the coin count and neither button is shown.
        Assert.Equal("You completed day 2", TextOf("DayEndText"));
        Assert.EndsWith(" coins earned", TextOf("EarnedText"));
        Assert.Null(Find("Store"));
        Assert.Null(Find("NextDay"));
        // Day 3 then starts on its own within 1.5 s.
        Do("wait 1.5");
        Assert.Equal("Day 3", TextOf("DayText"));
    }

    [Fact]
    public void ASavedGameThatCanShopInTheTutorialOpensOnTheStoreLink()
    {
        // 10 coins are enough for sauce 1, so a tutorial game that can shop shows the store prompt
        // and link after 1.1 s, without NextDay.
        Economy.Instance.DayComplete(10);
        Load("GamePlay");
        Do("wait 1.1");
        Assert.Equal("Go to store to unlock new items.", TextOf("EarnedText"));
        Assert.NotNull(Find("Store"));
        Assert.Null(Find("NextDay"));
    }

    [Fact]
    public void PauseStopsTimeOnceSlidInResumeRestartsItMainMenuLeaves()
    {
        Load("GamePlay");
        // Escape opens the pause panel. Time keeps running at 0.5 s and stops by 1.1 s, once the
        // panel has slid in to x 0.
        Do("wait 3.2", "key escape", "wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Do("wait 0.6");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, X("PausePanel"));
        Assert.Contains("ad interstitial shown", Host.Log);
        // Resume restores the time scale and slides the panel back out. Going to the main menu
        // from pause also leaves time running.
        Do("tap Resume", "wait 1.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-10f, X("PausePanel"));
        Do("tap Pause", "wait 1.1", "tap PauseMainMenu");
        Assert.Equal("MainMenu", Host.Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TutorialHandLeadsFromTheNextMissingIngredientToThePlateThenToTheCustomer()
    {
        Load("GamePlay");
        Do("wait 2.1");
        Assert.True(Visits("Bread0", "CurrentOrder"));
        Do("drag Bread0 CurrentOrder");
        Assert.True(Visits("HotDogUnCooked", "Pan"));
        Do("drag HotDogUnCooked Pan", "wait 2.1", "drag HotDog CurrentOrder");
        Assert.True(Visits("CurrentOrder", "Customer0"));
    }

    /// <summary>
    /// Whether, over two runs of its animation, the hand stands on one object and comes close to
    /// the other.
    /// </summary>
    private static bool Visits(string from, string to)
    {
        // Game.tutorial is the hand, and positions are recorded only while it is shown.
        GameObject hand = Game.tutorial;
        List<Vector3> path = new List<Vector3>();
        // 50 samples taken 0.05 s apart cover 2.5 s.
        for (int i = 0; i < 50; i++)
        {
            Do("wait 0.05");
            if (hand.activeSelf)
            {
                path.Add(hand.transform.position);
            }
        }
        // The hand must stand within 0.01 of the start object and come within 0.6 of the target.
        return path.Any(p => Near(p, from, 0.01f)) && path.Any(p => Near(p, to, 0.6f));
    }

    private static bool Near(Vector3 p, string name, float distance)
    {
        // Only x and y count, and squared lengths are compared, so no square root is needed.
        Vector3 d = p - Find(name).transform.position;
        return d.x * d.x + d.y * d.y <= distance * distance;
    }
}
