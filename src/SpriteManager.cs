using UnityEngine;

/// <summary>
/// The scene's sprites, set in the inspector, handed out by item, customer and trash state. Item
/// sprites are laid out three a type in ItemType order: index (int)type * 3 + flavor.
/// </summary>
public class SpriteManager : MonoBehaviour
{
    public Sprite[] itemSprites;
    public Sprite[] lockedSprites;
    public Sprite[] storeSprites;
    public Sprite[] orderSprites;
    public Sprite breadBack;
    public Sprite[] customers;
    public Sprite[] sadCustomers;
    public Sprite trashClosed;
    public Sprite trashOpen;

    private static SpriteManager _instance;

    public static SpriteManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SpriteManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The table sprite, or its locked look when the item is not enabled.
    /// </summary>
    public Sprite GetSprite(ItemType type, int flavor, bool enabled)
    {
        return enabled ? itemSprites[Index(type, flavor)] : lockedSprites[Index(type, flavor)];
    }

    public Sprite GetStoreSprite(ItemType type, int flavor)
    {
        return storeSprites[Index(type, flavor)];
    }

    public Sprite GetOrderSprite(ItemType type, int index)
    {
        return orderSprites[Index(type, index)];
    }

    public Sprite GetBreadBack()
    {
        return breadBack;
    }

    public Sprite GetCustomer(int index, bool isSad)
    {
        return isSad ? sadCustomers[index] : customers[index];
    }

    public Sprite GetTrashSprite(bool open)
    {
        return open ? trashOpen : trashClosed;
    }

    private int Index(ItemType type, int flavor)
    {
        return (int)type * 3 + flavor;
    }
}
