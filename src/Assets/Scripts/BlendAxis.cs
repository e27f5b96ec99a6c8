/// <summary>
/// Names the axes X, Y and Z; X is zero and so the default.
/// </summary>
public enum BlendAxis
{
    X,
    Y,
    Z,
}
