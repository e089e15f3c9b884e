/*
 * Shows the plate being built, or a customer's order, as layered sprites. Awake starts from an
 * empty Order, and AddItem fills it one item at a time, one per slot. SetOrder swaps in a whole
 * order and starts a ClockScript found on this object or its children. Flush empties the order and
 * stops that clock. Each change is followed by SetUI, which redraws every slot from currentOrder.
 */
using UnityEngine;
using System.Collections.Generic;

public class OrderScript : MonoBehaviour {

    public GameObject fries;
    public GameObject drink;
    public GameObject breadBack;
    public GameObject breadFront;
    public GameObject hotDog;
    public GameObject sauceMayo;
    public GameObject sauceMustad;
    public GameObject sauceKetchup;

    /// <summary>
    /// SetOrder and Flush replace this reference, so a caller holding the old Order keeps its own
    /// object.
    /// </summary>
    public Order currentOrder;

    protected List<GameObject> currentOrderGO;

    public Vector3 newScale = new Vector3(0.5f, 0.5f, 1f);

    protected int sortingOrder = 11;

    void Awake()
    {
        currentOrder = new Order();
        currentOrderGO = new List<GameObject>();
        SetUI();
    }

    public void SetOrder(Order order)
    {
        currentOrder = order;
        SetUI();
        // GetComponentInChildren also checks this object itself; when no ClockScript is found, the
        // order is shown without a timer.
        ClockScript clock = gameObject.GetComponentInChildren<ClockScript>();
        if(clock)
        {
            clock.StartTimer();
        }
    }

    /// <summary>
    /// Returns true and redraws only when the item fills an empty slot; otherwise nothing changes
    /// and false is returned.
    /// </summary>
    public bool AddItem(ItemType _type, int _index)
    {
        switch (_type)
        {
            case ItemType.Fries:
                if (!currentOrder.fries)
                {
                    currentOrder.fries = true;
                    SetUI();
                    return true;
                }
                break;
            case ItemType.Drink:
                if (currentOrder.drink == null)
                {
                    currentOrder.drink = new OrderItem(_type, _index);
                    SetUI();
                    return true;
                }
                break;
            case ItemType.Bread:
                if (currentOrder.bread == null)
                {
                    currentOrder.bread = new OrderItem(_type, _index);
                    SetUI();
                    return true;
                }
                break;
            case ItemType.Sauce:
                // Makes sure currentOrder has a sauce list before it is searched.
                if(currentOrder.sauces == null)
                {
                    currentOrder.sauces = new List<OrderItem>();
                }
                bool sameSauce = false;
                foreach (OrderItem os in currentOrder.sauces)
                {
                    // Only the index is compared, so each sauce flavor can be added once: 0 then 2
                    // both succeed, while 0 then 0 fails.
                    if(os.index == _index)
                    {
                        sameSauce = true;
                        break;
                    }
                }
                if(!sameSauce)
                {
                    currentOrder.sauces.Add(new OrderItem(_type, _index));
                    SetUI();
                    return true;
                }
                break;
            case ItemType.HotDog:
                // A hot dog is accepted only once bread is already on the plate, and only once.
                if(!currentOrder.hotDog && currentOrder.bread != null)
                {
                    currentOrder.hotDog = true;
                    SetUI();
                    return true;
                }
                break;
        }
        return false;
    }

    /// <summary>
    /// Empty slots get a null sprite, so they draw nothing. Every sauce sprite is cleared before the
    /// order's sauces are drawn, so a sauce from an earlier order does not stay.
    /// </summary>
    public void SetUI()
    {
        if(!currentOrder.fries)
        {
            fries.GetComponent<SpriteRenderer>().sprite = null;
        }
        else
        {
            fries.GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetOrderSprite(ItemType.Fries, 0);
        }

        if (!currentOrder.hotDog)
        {
            hotDog.GetComponent<SpriteRenderer>().sprite = null;
        }
        else
        {
            hotDog.GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetOrderSprite(ItemType.HotDog, 0);
        }

        if (currentOrder.bread == null)
        {
            breadBack.GetComponent<SpriteRenderer>().sprite = null;
            breadFront.GetComponent<SpriteRenderer>().sprite = null;
        }
        else
        {
            breadBack.GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetBreadBack();
            breadFront.GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetOrderSprite(ItemType.Bread, currentOrder.bread.index);
        }

        if (currentOrder.drink == null)
        {
            drink.GetComponent<SpriteRenderer>().sprite = null;
        }
        else
        {
            drink.GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetOrderSprite(ItemType.Drink, currentOrder.drink.index);
        }

        sauceMayo.GetComponent<SpriteRenderer>().sprite = null;
        sauceKetchup.GetComponent<SpriteRenderer>().sprite = null;
        sauceMustad.GetComponent<SpriteRenderer>().sprite = null;
        // Sauces are drawn only over bread; without bread, any stored sauces stay in the order but
        // are not shown.
        if(currentOrder.bread != null)
        {
            foreach (OrderItem os in currentOrder.sauces)
            {
                // Index 0 goes to sauceKetchup, 1 to sauceMustad and 2 to sauceMayo; any other
                // index draws nothing.
                switch (os.index)
                {
                    case 0:
                        sauceKetchup.GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetOrderSprite(ItemType.Sauce, os.index);
                        break;
                    case 1:
                        sauceMustad.GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetOrderSprite(ItemType.Sauce, os.index);
                        break;
                    case 2:
                        sauceMayo.GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.GetOrderSprite(ItemType.Sauce, os.index);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    public void Flush()
    {
        if(currentOrder != null)
        {
            // Resets sortingOrder to its starting 11, replaces the order with an empty one and
            // stops the clock if one is found.
            sortingOrder = 11;
            currentOrder = new Order();
            SetUI();
            ClockScript clock = gameObject.GetComponentInChildren<ClockScript>();
            if (clock)
            {
                clock.StopTimer();
            }
        }
    }
}
