/*
 * Checks store purchases: enough coins pays the cost, unlocks the item, hides its lock and buy
 * button, shows the unlocked panel and ends the tutorial, while too few coins shows another panel
 * and changes nothing.
 */
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
    [Fact]
    public void BuyingTakesTheCoinsUnlocksTheItemAndEndsTheTutorial()
    {
        Economy.Instance.DayComplete(30);
        Load("Store");
        Do("wait 0.1");
        // Held before buying so that their activeSelf can be checked after the purchase.
        GameObject lockObject = Find("LockSauce0");
        GameObject buyButton = Find("BuySauce0");
        Assert.Equal("10", TextOf("CostSauce0"));
        Assert.Equal("30", TextOf("Coins"));
        // Bread0 has no lock object.
        Assert.Null(Find("LockBread0"));

        Do("tap BuySauce0", "wait 1.2");
        // 30 coins minus the cost of 10 shown for Sauce0 leaves 20.
        Assert.Equal(20, Economy.Instance.Coins);
        Assert.True(Economy.Instance.GetEnabled(ItemType.Sauce, 0));
        Assert.False(lockObject.activeSelf);
        Assert.False(buyButton.activeSelf);
        Assert.Equal(0f, X("UnlockedMenu"));
        Assert.Equal("New sauce Unlocked.", TextOf("NewItemText"));
        Assert.Equal("Sauce0 store", SpriteOf("UnlockedItem"));
        Assert.False(Economy.Instance.Tutorial);

        Do("tap UnlockedBack");
        // The back button loads Store again, so the log holds two "scene Store" lines: the first
        // load and the reload.
        Assert.Equal(2, Count("scene Store"));
        Assert.Equal(-10f, X("UnlockedMenu"));
    }

    [Fact]
    public void NotEnoughCoinsShowsItsPanelAndKeepsTheCoins()
    {
        // 20 coins are not enough for Bread1, so the balance stays 20 and the item stays locked.
        Economy.Instance.DayComplete(20);
        Load("Store");
        Do("tap BuyBread1", "wait 1.2");
        Assert.Equal(0f, X("NoCoinsMenu"));
        Assert.Equal(20, Economy.Instance.Coins);
        Assert.False(Economy.Instance.GetEnabled(ItemType.Bread, 1));
        Do("tap NoCoinsBack");
        Assert.Equal(2, Count("scene Store"));
    }
}
