/// <summary>
/// The kinds of ingredient. Each has one or more flavours, counted by Economy.
/// </summary>
public enum ItemType
{
    Bread,
    HotDog,
    Sauce,
    Drink,
    Fries
}
