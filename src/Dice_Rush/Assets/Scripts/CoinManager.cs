using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's coins: saved, and shown on the coin counter
/// </summary>
public class CoinManager : Singleton<CoinManager>
{
    public Text counter;

    static readonly int[] values = { 1, 5, 10 };

    public int amount
    {
        get { return PlayerPrefs.GetInt("coins"); }
        set
        {
            PlayerPrefs.SetInt("coins", value);
            counter.text = value.ToString();
        }
    }

    protected override void OnAwake()
    {
        amount = amount;
    }

    void Update()
    {
        counter.transform.localScale = Vector3.Lerp(counter.transform.localScale, Vector3.one, Time.deltaTime * 5);
    }

    /// <summary>
    /// Pops the counter, when there are too few coins
    /// </summary>
    public void PopUpCoin()
    {
        counter.transform.localScale = Vector3.one * 1.5f;
    }

    /// <summary>
    /// Coins of a value burst from a point and are added
    /// </summary>
    public void Burst(int count, Vector3 position, CoinValue value)
    {
        amount += count * values[(int)value];
    }
}
