using System;
using UnityEngine;

/// <summary>
/// An upgrade: its saved level sets a value, and the next level costs its price
/// </summary>
public class Upgrade
{
    public string name;
    public float[] values;
    public int[] prices;
    public Action<float> setter;
    public Action<int> charge;
    public Action onCantUpgrade;
    public Func<int> resource;

    public int level { get; private set; }

    public void Load()
    {
        level = PlayerPrefs.GetInt("upgrade_" + name);
        setter(values[level]);
    }

    /// <summary>
    /// Buys the next level, if there is one and the resource covers its price
    /// </summary>
    public void Buy()
    {
        if (level >= values.Length - 1)
        {
            return;
        }
        if (resource() < prices[level])
        {
            onCantUpgrade();
            return;
        }
        charge(prices[level]);
        level++;
        PlayerPrefs.SetInt("upgrade_" + name, level);
        setter(values[level]);
    }
}
