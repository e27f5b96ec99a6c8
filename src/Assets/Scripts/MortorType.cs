/// <summary>
/// Three values, Rear, Front and FourWheel, with Rear as the zero default.
/// </summary>
public enum MortorType
{
    Rear,
    Front,
    FourWheel,
}
