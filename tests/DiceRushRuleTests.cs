/*
 * Builds Dice Rush objects directly in the test process and checks limb fallback, aiming, throw
 * velocity, upgrade buying and two frame-driven scene runs. Enemy builds a target with a head and
 * a body for the first two tests. Near compares vectors within a thousandth of a unit. The last
 * two tests set Engine.sceneBuilder before loading DiceRush and then advance time with
 * Engine.Frame.
 */
using UnityEngine;
using Xunit;

/// <summary>Rules the Dice Rush jobs rest on, run in this process.</summary>
public class DiceRushRuleTests
{
    static Humanoid Enemy()
    {
        // The enemy stands at z 5, so the head point is (0, 1.7, 5) and the body point is (0, 1.1,
        // 5) in world space.
        var enemy = new GameObject("Enemy");
        enemy.transform.position = new Vector3(0, 0, 5);
        foreach (LimbType type in new[] { LimbType.Head, LimbType.Body })
        {
            var part = new GameObject(type.ToString());
            part.transform.SetParent(enemy.transform);
            part.transform.localPosition = new Vector3(0, type == LimbType.Head ? 1.7f : 1.1f, 0);
            part.AddComponent<Rigidbody>();
            Limb limb = part.AddComponent<Limb>();
            limb.type = type;
            limb.center = part.transform;
        }
        Humanoid h = enemy.AddComponent<Humanoid>();
        h.center = enemy.transform;
        return h;
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
    }

    /// <summary>
    /// Reaping limbs[0], which the test expects to be the head, moves the point to the body.
    /// Reaping both limbs leaves the humanoid centre (0, 0, 5).
    /// </summary>
    [Fact]
    public void GetLimbPointFallsBackToALivingLimbThenTheCentre()
    {
        Humanoid h = Enemy();
        Near(new Vector3(0, 1.7f, 5), h.GetLimbPoint(LimbType.Head));
        h.limbs[0].ReapOff();
        Near(new Vector3(0, 1.1f, 5), h.GetLimbPoint(LimbType.Head));
        h.limbs[1].ReapOff();
        Near(new Vector3(0, 0, 5), h.GetLimbPoint(LimbType.Head));
    }

    [Fact]
    public void AimTurnsToTheHeadWithTheHeadShotChanceElseToTheBody()
    {
        Humanoid h = Enemy();
        // A whole second per frame lets the single Aim call be checked against its final
        // direction. Chance 1 must face the head and chance 0 the body.
        Time.deltaTime = 1;
        foreach (float chance in new[] { 1f, 0f })
        {
            var aim = new GameObject("Aim").AddComponent<AimController>();
            aim.headShotChance = chance;
            aim.Aim(h, 1);
            Near(new Vector3(0, chance == 1 ? 1.7f : 1.1f, 5).normalized, aim.transform.forward);
        }
    }

    [Fact]
    public void ThrowVelocityReachesTheTargetInTheGivenTime()
    {
        Vector3 from = new Vector3(0, 1.5f, 0.5f), to = new Vector3(2, 1.1f, 10);
        // Checked with to = from + v·t + ½·g·t², where ½·1.5·1.5 = 1.125.
        Vector3 v = Grenade.CalculateBestThrowVelocity(from, to, 1.5f);
        Near(to, from + v * 1.5f + Physics.gravity * (0.5f * 1.5f * 1.5f));
    }

    [Fact]
    public void UpgradeBuysTheNextLevelAtItsPriceWithEnoughCoinsAndStopsAtTheLast()
    {
        int coins = 30, pops = 0;
        float value = 0;
        var u = new Upgrade { name = "test", values = new float[] { 1, 2, 3 }, prices = new[] { 10, 25, 50 }, setter = v => value = v,
            charge = p => coins -= p, onCantUpgrade = () => pops++, resource = () => coins };
        // Trace: Load sets value to 1. The first Buy pays prices[0] = 10 (30 → 20) and sets 2. The
        // second Buy can't pay 25, so it only calls onCantUpgrade. With 100 coins the third Buy
        // pays 25 (→ 75) and sets 3, and the fourth, at the last level, changes nothing and
        // doesn't pop.
        u.Load();
        Assert.Equal(1, value);
        u.Buy();
        Assert.Equal((20, 2f, 0), (coins, value, pops));
        u.Buy();
        Assert.Equal((20, 2f, 1), (coins, value, pops));
        coins = 100;
        u.Buy();
        u.Buy();
        Assert.Equal((75, 3f, 1), (coins, value, pops));
    }

    [Fact]
    public void AnAutoFireGunFiresWhileItHasATarget()
    {
        Engine.sceneBuilder = Scenes.Build;
        Engine.LoadScene("DiceRush");
        Player.Instance.gun.stats.autoFire = true;
        // One frame before Begin lets the scene start. After 90 frames exactly 10 of the 20 rounds
        // must be spent.
        Engine.Frame();
        Object.FindObjectsOfType<Game>()[0].Begin();
        for (int i = 0; i < 90; i++) Engine.Frame();
        Assert.Equal("10/20", UI.Instance.ammoText.text);
    }

    [Fact]
    public void AnEnemyBroughtBackAfterAKillWalksToItsDestination()
    {
        Engine.sceneBuilder = Scenes.Build;
        Engine.LoadScene("DiceRush");
        Engine.Frame();
        Humanoid enemy = Object.FindObjectsOfType<Humanoid>()[0];
        // After Kill and Begin the enemy must be able to move again and end below z 5.2.
        enemy.Kill();
        Object.FindObjectsOfType<Game>()[0].Begin();
        enemy.SetDestination(new Vector3(0, 0, 5));
        for (int i = 0; i < 120; i++) Engine.Frame();
        Assert.True(enemy.transform.position.z < 5.2f, enemy.transform.position.ToString());
    }
}
