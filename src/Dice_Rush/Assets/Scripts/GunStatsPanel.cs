/*
 * Builds the gun upgrade track for an upgrade panel: six entries, each with ten stat values that
 * pair one-to-one with the ten shared prices, and each writing the chosen value straight into the
 * player's gun stats. The coin manager supplies the balance, takes payment and reacts when a step
 * can't be afforded, and each entry gets these callbacks before Load is called on it.
 */
using UnityEngine;
public class GunStatsPanel : UpgradePanel
{
    /// <summary>
    /// Ten prices, one per value step; every upgrade is given this same array instance, so changing
    /// it changes the cost of all six.
    /// </summary>
    public int[] prices = { 25, 50, 100, 150, 250, 500, 750, 2500, 5000, 10000 };
    public override Upgrade[] GetUpgrades()
    {
        Upgrade[] upgrades = new Upgrade[]
        {
            new Upgrade
            {
                name = "射速",

                values = new float[]{0.15f, 0.13f, 0.11f, 0.09f, 0.08f, 0.07f, 0.06f, 0.05f, 0.04f, 0.035f},
                setter = (fr) =>
                {
                    // Gun.Shoot fires only when more than fireRate seconds have passed since the
                    // last shot, so these falling values speed up firing, e.g. 0.15 allows under
                    // seven shots a second.
                    Player.Instance.gun.stats.fireRate = fr;
                }
            },
            new Upgrade
            {
                name = "子弹伤害",
                values = new float[]{1, 1.2f, 1.4f, 1.8f, 2, 2.5f,3, 3.5f, 5, 10},
                setter = (fr) =>
                {
                    Player.Instance.gun.stats.damage = fr;
                }
            },
            new Upgrade
            {
                name = "装弹速度",

                values = new float[]{2.3f, 2.2f, 2.1f, 1.7f, 1.5f, 1.4f, 1.3f, 1.2f, 1.1f, 0.8f},
                setter = (fr) =>
                {
                    Player.Instance.gun.stats.reloadTime = fr;
                }
            },
            new Upgrade
            {
                name = "子弹容量",
                values = new float[]{20, 25, 30, 35, 50, 80, 100, 200, 500, 1000},
                setter = (fr) =>
                {
                    // The capacity values are whole numbers stored as floats, so the cast loses
                    // nothing.
                    Player.Instance.gun.stats.magCapacity = (int)fr;
                }
            },
            new Upgrade
            {
                name = "目标速度",

                values = new float[]{4.5f, 5, 5.5f, 6, 6.5f, 7, 7.5f, 8, 8.5f, 9},
                setter = (fr) =>
                {
                    Player.Instance.gun.stats.aimSpeed = fr;
                }
            },
            new Upgrade
            {
                name = "爆头率",
                values = new float[]{0.25f, 0.3f, 0.4f,0.5f,0.6f, 0.65f, 0.7f, 0.8f, 0.9f, 1},
                setter = (fr) =>
                {
                    Player.Instance.gun.stats.headShotAim = fr;   
                }
            },
        };
        foreach(Upgrade u in upgrades)
        {
            u.prices = prices;
            u.charge = (price) =>
            {
                CoinManager.Instance.amount -= price;
            };
            u.onCantUpgrade = () =>
            {
                CoinManager.Instance.PopUpCoin();
            };
            u.resource = () =>
            {
                return CoinManager.Instance.amount;
            };
            u.Load();
        }
        return upgrades;
    }
}
