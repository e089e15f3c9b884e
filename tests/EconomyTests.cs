/*
 * Exercises the Economy singleton: its starting unlocks, its fixed costs and prices, how
 * DayComplete banks coins and advances the day, how BuyItem spends coins and unlocks items, and
 * how saved values survive Load and Reset. Each test expects to begin from the state the first
 * test asserts: day 1, no coins, the tutorial on, and only bread 0 and sausage 0 enabled.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class EconomyTests : SceneTest
{
    private readonly Economy economy = Economy.Instance;

    [Fact]
    public void StartsWithTheFirstBreadAndTheSausageOnly()
    {
        Assert.Equal(0, economy.Coins);
        Assert.Equal(1, economy.Day);
        Assert.True(economy.Tutorial);
        // Given only a type, GetEnabled lists the enabled indices; given an index as well, it
        // answers for that one item.
        Assert.Equal(new ArrayList { 0 }, economy.GetEnabled(ItemType.Bread));
        Assert.Equal(new ArrayList { 0 }, economy.GetEnabled(ItemType.HotDog));
        Assert.Empty(economy.GetEnabled(ItemType.Sauce));
        Assert.Empty(economy.GetEnabled(ItemType.Drink));
        Assert.Empty(economy.GetEnabled(ItemType.Fries));
        Assert.False(economy.GetEnabled(ItemType.Bread, 1));
        Assert.False(economy.CanBuy());
    }

    [Fact]
    public void CostsPricesGoalAndCustomersByDay()
    {
        Assert.Equal(new[] { 25, 10, 15, 20 }, new[] { economy.GetCost(ItemType.Bread, 2), economy.GetCost(ItemType.Sauce, 1), economy.GetCost(ItemType.Drink, 0), economy.GetCost(ItemType.Fries, 0) });
        Assert.Equal(new[] { 2, 5, 1, 2, 3 }, new[] { economy.Price(ItemType.Bread, 1), economy.Price(ItemType.HotDog, 0), economy.Price(ItemType.Sauce, 2), economy.Price(ItemType.Drink, 1), economy.Price(ItemType.Fries, 0) });
        int[] goals = new int[7], customers = new int[7];
        // Each DayComplete(0) moves to the next day without adding coins, so the loop samples days
        // 1 to 7. The goal rises by one a day from 3, and the customer count goes 1, 1, 2, 2 and
        // then stays at 3.
        for (int day = 0; day < 7; day++)
        {
            goals[day] = economy.Goal;
            customers[day] = economy.Customers;
            economy.DayComplete(0);
        }
        Assert.Equal(new[] { 3, 4, 5, 6, 7, 8, 9 }, goals);
        Assert.Equal(new[] { 1, 1, 2, 2, 3, 3, 3 }, customers);
    }

    [Fact]
    public void DayCompleteBanksCoinsAndAsksForARatingEveryThirdDay()
    {
        economy.DayComplete(9);
        Assert.Equal(9, economy.Coins);
        Assert.Equal(2, economy.Day);
        // 9 coins buy nothing, but one more coin does, because the cheapest cost checked here is
        // 10, for sauce 1.
        Assert.False(economy.CanBuy());
        economy.DayComplete(1);
        Assert.True(economy.CanBuy());
        Assert.False(economy.ShowRateUs);
        // The rating prompt turns on when the third day is completed and the game moves to day 4.
        economy.DayComplete(0);
        Assert.True(economy.ShowRateUs);
    }

    [Fact]
    public void BuyingTakesTheCostAndUnlocksUntilNothingIsLeftToBuy()
    {
        economy.DayComplete(10);
        economy.BuyItem(ItemType.Sauce, 1);
        Assert.Equal(0, economy.Coins);
        Assert.Equal(new ArrayList { 1 }, economy.GetEnabled(ItemType.Sauce));
        Assert.True(economy.GetEnabled(ItemType.Sauce, 1));
        // Buying flavors 2, 1 and 0 of bread, sauce and drink still leaves fries 0 for CanBuy, and
        // once fries 0 is bought nothing is left.
        economy.DayComplete(1000);
        foreach (ItemType type in new[] { ItemType.Bread, ItemType.Sauce, ItemType.Drink })
        {
            economy.BuyItem(type, 2);
            economy.BuyItem(type, 1);
            economy.BuyItem(type, 0);
        }
        Assert.True(economy.CanBuy());
        economy.BuyItem(ItemType.Fries, 0);
        Assert.False(economy.CanBuy());
    }

    [Fact]
    public void SavedStateIsReadBackAndResetRestoresTheStart()
    {
        // Drink 2 costs 15, so 40 − 15 = 25 coins remain, and the saved "coins" key already holds
        // 25.
        economy.DayComplete(40);
        economy.BuyItem(ItemType.Drink, 2);
        economy.Tutorial = false;
        // Path is set to its own value before each Load. The checks after it expect every value
        // set earlier, including the Tutorial flag that was changed only on the object.
        PlayerPrefs.Path = PlayerPrefs.Path;
        economy.Load();
        Assert.Equal(25, economy.Coins);
        Assert.Equal(25, PlayerPrefs.GetInt("coins"));
        Assert.Equal(2, economy.Day);
        Assert.False(economy.Tutorial);
        Assert.True(economy.GetEnabled(ItemType.Drink, 2));

        // Reset puts back the start state, and the second Load shows that the saved values were
        // reset as well.
        economy.Reset();
        PlayerPrefs.Path = PlayerPrefs.Path;
        economy.Load();
        Assert.Equal(0, economy.Coins);
        Assert.Equal(1, economy.Day);
        Assert.True(economy.Tutorial);
        Assert.False(economy.GetEnabled(ItemType.Drink, 2));
    }
}
