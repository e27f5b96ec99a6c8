/// <summary>
/// Three item identifiers, numbered 0 to 2 in declaration order.
/// </summary>
public enum ItemId
{
    item1,
    item2,
    item3,
}
