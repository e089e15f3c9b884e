/*
 * Tests Order on its own. Add accepts one bread, drink, fries and sausage each, plus sauces with
 * distinct indices. isEqual compares two orders, and TotalPrice sums item prices.
 */
using Xunit;

public class OrderTests : SceneTest
{
    [Fact]
    public void AddRefusesARepeatedSlotOrSauce()
    {
        Order order = new Order();
        Assert.True(order.Add(ItemType.Bread, 1));
        Assert.False(order.Add(ItemType.Bread, 2));
        Assert.True(order.Add(ItemType.Drink, 0));
        Assert.False(order.Add(ItemType.Drink, 1));
        Assert.True(order.Add(ItemType.Fries, 0));
        // Fries and sausage are single slots, so a second Add is refused even with the same index.
        Assert.False(order.Add(ItemType.Fries, 0));
        Assert.True(order.Add(ItemType.HotDog, 0));
        Assert.False(order.Add(ItemType.HotDog, 0));
        Assert.True(order.Add(ItemType.Sauce, 2));
        Assert.False(order.Add(ItemType.Sauce, 2));
        Assert.True(order.Add(ItemType.Sauce, 0));
        Assert.Equal(1, order.bread.index);
        Assert.Equal(0, order.drink.index);
        Assert.Equal(2, order.sauces.Count);
    }

    [Fact]
    public void EqualOrdersMatchSlotBySlotWithSaucesAsASet()
    {
        // Sauces match as a set: 0,2 equals 2,0, but a missing or different sauce breaks the
        // match.
        Order a = Make(1, 2, 0, 2), b = Make(1, 2, 2, 0);
        Assert.True(a.isEqual(b));
        Assert.False(a.isEqual(Make(0, 2, 0, 2)));
        Assert.False(a.isEqual(Make(1, 1, 0, 2)));
        Assert.False(a.isEqual(Make(1, 2, 0)));
        Assert.False(a.isEqual(Make(1, 2, 0, 1)));
        b.fries = false;
        Assert.False(a.isEqual(b));
        b = Make(1, 2, 0, 2);
        // A null drink on one side fails the comparison in both directions.
        b.drink = null;
        Assert.False(a.isEqual(b));
        Assert.False(b.isEqual(a));
    }

    [Fact]
    public void TotalPriceAddsEachSlotsPrice()
    {
        Order order = new Order();
        order.Add(ItemType.HotDog, 0);
        order.Add(ItemType.Fries, 0);
        order.Add(ItemType.Sauce, 1);
        // Sausage 5, fries 3 and sauce 1 give 5 + 3 + 1 = 9.
        Assert.Equal(9, order.TotalPrice());
        Assert.Equal(15, Make(2, 1, 0, 1, 2).TotalPrice());
    }

    /// <summary>
    /// Every order built here has the sausage and fries, so only bread, drink and sauces vary.
    /// </summary>
    private static Order Make(int bread, int drink, params int[] sauces)
    {
        Order order = new Order();
        order.Add(ItemType.Bread, bread);
        order.Add(ItemType.HotDog, 0);
        order.Add(ItemType.Drink, drink);
        order.Add(ItemType.Fries, 0);
        foreach (int sauce in sauces)
        {
            order.Add(ItemType.Sauce, sauce);
        }
        return order;
    }
}
