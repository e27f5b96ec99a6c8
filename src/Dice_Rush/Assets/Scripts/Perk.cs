using UnityEngine;

/// <summary>
/// A perk, unlocked with a skill point; saved
/// </summary>
[System.Serializable]
public class Perk
{
    public string name;

    public bool unlocked
    {
        get { return PlayerPrefs.GetInt("perk_" + name) == 1; }
        set { PlayerPrefs.SetInt("perk_" + name, value ? 1 : 0); }
    }
}
