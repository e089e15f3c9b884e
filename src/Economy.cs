using System.Collections;
using UnityEngine;

/// <summary>
/// Plain lazy singleton like GameManager: coins, day, tutorial flag and unlocked flavours, saved in
/// PlayerPrefs. Coins are kept under "coins", which GameManager also reads.
/// </summary>
public class Economy
{
    private static Economy instance;

    // Indexed by ItemType: Bread, HotDog, Sauce, Drink, Fries. Sauces are 0 ketchup, 1 mustard and
    // 2 mayo.
    private readonly int[] flavors = { 3, 1, 3, 3, 1 };
    private readonly int[] prices = { 2, 5, 1, 2, 3 };
    private readonly int[] costs = { 25, 0, 10, 15, 20 };

    private int coins;
    private int day;
    private bool tutorial;
    private bool[][] enabled;

    /// <summary>
    /// Set every third completed day; the main menu clears it when it shows the rate prompt.
    /// </summary>
    public bool ShowRateUs { get; set; }

    private Economy()
    {
        Load();
    }

    public static Economy Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Economy();
            }
            return instance;
        }
    }

    public int Coins
    {
        get { return coins; }
    }

    public int Day
    {
        get { return day; }
    }

    /// <summary>
    /// Orders to serve today: two more than the day number.
    /// </summary>
    public int Goal
    {
        get { return day + 2; }
    }

    /// <summary>
    /// Customers served at once: one more every other day, three at most.
    /// </summary>
    public int Customers
    {
        get { return System.Math.Min(3, (day + 1) / 2); }
    }

    public bool Tutorial
    {
        get { return tutorial; }
        set
        {
            tutorial = value;
            Save();
        }
    }

    public bool GetEnabled(ItemType type, int flavor)
    {
        return enabled[(int)type][flavor];
    }

    /// <summary>
    /// The enabled flavour indexes of a type, as ints.
    /// </summary>
    public ArrayList GetEnabled(ItemType type)
    {
        ArrayList list = new ArrayList();
        for (int i = 0; i < flavors[(int)type]; i++)
        {
            if (enabled[(int)type][i])
            {
                list.Add(i);
            }
        }
        return list;
    }

    /// <summary>
    /// What unlocking the item costs in the store.
    /// </summary>
    public int GetCost(ItemType type, int flavor)
    {
        return costs[(int)type];
    }

    /// <summary>
    /// What the item adds to an order's price.
    /// </summary>
    public int Price(ItemType type, int index)
    {
        return prices[(int)type];
    }

    public void BuyItem(ItemType type, int flavor)
    {
        coins -= GetCost(type, flavor);
        enabled[(int)type][flavor] = true;
        Save();
    }

    /// <summary>
    /// True when some locked item costs no more than the coins.
    /// </summary>
    public bool CanBuy()
    {
        for (int type = 0; type < flavors.Length; type++)
        {
            for (int flavor = 0; flavor < flavors[type]; flavor++)
            {
                if (!enabled[type][flavor] && costs[type] <= coins)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Banks the day's coins and moves on to the next day.
    /// </summary>
    public void DayComplete(int dayCoins)
    {
        coins += dayCoins;
        day++;
        if ((day - 1) % 3 == 0)
        {
            ShowRateUs = true;
        }
        Save();
    }

    /// <summary>
    /// Rereads the saved state; what was never saved takes its start value.
    /// </summary>
    public void Load()
    {
        coins = PlayerPrefs.GetInt("coins", 0);
        day = PlayerPrefs.GetInt("day", 1);
        tutorial = PlayerPrefs.GetInt("tutorial", 1) == 1;
        enabled = new bool[flavors.Length][];
        for (int type = 0; type < flavors.Length; type++)
        {
            enabled[type] = new bool[flavors[type]];
            for (int flavor = 0; flavor < flavors[type]; flavor++)
            {
                enabled[type][flavor] = PlayerPrefs.GetInt(Key(type, flavor), IsStartItem(type, flavor) ? 1 : 0) == 1;
            }
        }
    }

    /// <summary>
    /// Back to the start: no coins, day 1, tutorial on, only the first bread and the sausage
    /// unlocked.
    /// </summary>
    public void Reset()
    {
        coins = 0;
        day = 1;
        tutorial = true;
        ShowRateUs = false;
        for (int type = 0; type < flavors.Length; type++)
        {
            for (int flavor = 0; flavor < flavors[type]; flavor++)
            {
                enabled[type][flavor] = IsStartItem(type, flavor);
            }
        }
        Save();
    }

    private void Save()
    {
        PlayerPrefs.SetInt("coins", coins);
        PlayerPrefs.SetInt("day", day);
        PlayerPrefs.SetInt("tutorial", tutorial ? 1 : 0);
        for (int type = 0; type < flavors.Length; type++)
        {
            for (int flavor = 0; flavor < flavors[type]; flavor++)
            {
                PlayerPrefs.SetInt(Key(type, flavor), enabled[type][flavor] ? 1 : 0);
            }
        }
        PlayerPrefs.Save();
    }

    private bool IsStartItem(int type, int flavor)
    {
        return flavor == 0 && ((ItemType)type == ItemType.Bread || (ItemType)type == ItemType.HotDog);
    }

    private string Key(int type, int flavor)
    {
        return "unlocked" + (ItemType)type + flavor;
    }
}
