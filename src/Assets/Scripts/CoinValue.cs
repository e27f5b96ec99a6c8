/// <summary>
/// Three coin kinds stored as 0, 1 and 2, not as their face values.
/// </summary>
public enum CoinValue
{
    Coin_1,
    Coin_5,
    Coin_10,
}
