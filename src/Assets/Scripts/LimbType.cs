/// <summary>
/// Four body-part categories; Head is zero and so the default value.
/// </summary>
public enum LimbType
{
    Head,
    Body,
    Arm,
    Leg,
}
