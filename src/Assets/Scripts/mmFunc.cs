/// <summary>
/// Four operation names; order_n is zero and so the default value.
/// </summary>
public enum mmFunc
{
    order_n,
    order_time,
    query,
    unsubscribe,
}
