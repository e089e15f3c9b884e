/*
 * A customer order or a plate's contents: at most one each of fries, hot dog, bread and drink,
 * plus a list of sauces. Add fills a slot only while it is empty. isEqual compares two orders
 * field by field, and TotalPrice sums Economy prices for what the order holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Order
{
    /// <summary>
    /// Add keeps each sauce once, refusing a repeated type and index.
    /// </summary>
    public List<OrderItem> sauces;
    /// <summary>
    /// Null while the order has no bread; the index is the flavor.
    /// </summary>
    public OrderItem bread;
    public OrderItem drink;

    public bool fries;

    public bool hotDog;

    public Order()
    {
        this.sauces = new List<OrderItem>();
        this.bread = null;
        this.drink = null;
        this.fries = false;
        this.hotDog = false;
    }

    /// <summary>
    /// Returns true only when the item was added. A second fries, hot dog, bread or drink is
    /// refused, as is a sauce already in the list, and any other type gives false.
    /// </summary>
    public bool Add(ItemType _type, int _index)
    {
        bool success = false;
        switch (_type)
        {
            case ItemType.Fries:
                if(!fries)
                {
                    fries = true;
                    success = true;
                }
                break;
            case ItemType.HotDog:
                if(!hotDog)
                {
                    hotDog = true;
                    success = true;
                }
                break;
            case ItemType.Bread:
                if(bread == null)
                {
                    bread = new OrderItem(_type, _index);
                    success = true;
                }
                break;
            case ItemType.Drink:
                if(drink == null)
                {
                    drink = new OrderItem(_type, _index);
                    success = true;
                }
                break;
            case ItemType.Sauce:
                // Sauces are compared on both type and index: adding sauce 1 twice fails the
                // second time, while sauce 1 then sauce 2 both succeed.
                foreach (OrderItem item in sauces)
                {
                    if(item.type == _type && item.index == _index)
                    {
                        return false;
                    }
                }
                sauces.Add(new OrderItem(_type, _index));
                success = true;
                break;
        }
        return success;
    }

    /// <summary>
    /// The order of the sauces doesn't matter, so sauces [0, 2] equal sauces [2, 0].
    /// </summary>
    public bool isEqual(Order _order)
    {
        if(this.fries != _order.fries)
        {
            return false;
        }
        if(this.hotDog != _order.hotDog)
        {
            return false;
        }
        // Drinks match when both are null or both have the same type and index; bread below
        // follows the same rule.
        if((this.drink == null && _order.drink != null) || (_order.drink == null && this.drink != null))
        {
            return false;
        }
        else if(this.drink != null && _order.drink != null)
        {
            if(this.drink.type != _order.drink.type || this.drink.index != _order.drink.index)
            {
                return false;
            }
        }
        if((this.bread == null && _order.bread != null) || (_order.bread == null && this.bread != null))
        {
            return false;
        }
        else if(this.bread != null && _order.bread != null)
        {
            if(this.bread.type != _order.bread.type || this.bread.index != _order.bread.index)
            {
                return false;
            }
        }

        // The lists match when they have equal counts and every sauce of this order is found in
        // the other; each inner search stops at the first hit.
        if (this.sauces.Count != _order.sauces.Count)
        {
            return false;
        }
        int sameSauce = 0;
        for (int i = 0; i < this.sauces.Count; i++)
        {
            for (int j = 0; j < _order.sauces.Count; j++)
            {
                if (this.sauces[i].type == _order.sauces[j].type && this.sauces[i].index == _order.sauces[j].index)
                {
                    sameSauce++;
                    break;
                }
            }
        }
        if (sameSauce != this.sauces.Count)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Fries and the hot dog are priced at index 0, while drink, bread and each sauce use their own
    /// index. Example: fries, drink 1 and sauces 0 and 2 give Price(Fries,0) + Price(Drink,1) +
    /// Price(Sauce,0) + Price(Sauce,2).
    /// </summary>
    public int TotalPrice()
    {
        int price = 0;
        if(fries)
        {
            price += Economy.Instance.Price(ItemType.Fries, 0);
        }
        if(hotDog)
        {
            price += Economy.Instance.Price(ItemType.HotDog, 0);
        }
        if(drink != null)
        {
            price += Economy.Instance.Price(ItemType.Drink, drink.index);
        }
        if(bread != null)
        {
            price += Economy.Instance.Price(ItemType.Bread, bread.index);
        }
        for (int i = 0; i < sauces.Count; i++)
        {
            price += Economy.Instance.Price(ItemType.Sauce, sauces[i].index);
        }
        return price;
    }
}
