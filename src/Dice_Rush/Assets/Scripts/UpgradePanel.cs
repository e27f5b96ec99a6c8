using UnityEngine;

/// <summary>
/// A panel of upgrades, bought by index
/// </summary>
public abstract class UpgradePanel : MonoBehaviour
{
    protected Upgrade[] upgrades;

    public abstract Upgrade[] GetUpgrades();

    void Start()
    {
        upgrades = GetUpgrades();
    }

    public void Buy(int index)
    {
        upgrades[index].Buy();
    }
}
