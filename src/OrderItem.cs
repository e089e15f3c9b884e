/// <summary>
/// One chosen item: its type and its flavor index within that type.
/// </summary>
public class OrderItem
{
    public ItemType type;
    public int index;

    public OrderItem(ItemType _type, int _index)
    {
        this.type = _type;
        this.index = _index;
    }
}
