/*
 * Drives the Dice Rush scene through the Host process with typed commands and checks the hierarchy
 * printed at each show. Run puts load DiceRush first. Shots expands to pairs of a Shoot click and
 * a 0.1 s wait. Each test reads the nth show block with Host.After and matches names, text,
 * positions and scales in it.
 */
using System.Linq;
using Xunit;

public class DiceRushTests
{
    static string[] Shots(int count)
    {
        return Host.Repeat(count, "click Shoot", "wait 0.1");
    }

    static string Run(params string[][] parts)
    {
        return Host.Run(new[] { "load DiceRush" }.Concat(parts.SelectMany(p => p)).ToArray());
    }

    /// <summary>
    /// A second Shoot with no wait must not fire, so ammo stays at 19/20 until 0.1 s passes. With
    /// 18 rounds left, 19 more shots empty the magazine and the spare click does nothing.
    /// </summary>
    [Fact]
    public void GunShootsAtItsFireRateWithRecoilLightAndFlashThenReloads()
    {
        string o = Run(new[] { "click Begin", "click Shoot", "show", "click Shoot", "show", "wait 0.1", "click Shoot", "show", "wait 0.1" }, Shots(19),
            new[] { "show", "click Reload", "wait 1", "show", "wait 1.4", "show" });
        string shot = Host.After(o, "show");
        Assert.Contains("Canvas/Ammo \"19/20\"", shot);
        Assert.Contains("ShotLight light", shot);
        Assert.Contains("MuzzleFlash particle", shot);
        Assert.Contains("Canvas/Crosshair scale=(0.22, 0.22, 0.22)", shot);
        Assert.Contains("Canvas/Ammo \"19/20\"", Host.After(o, "show", 2));
        Assert.Contains("Canvas/Ammo \"18/20\"", Host.After(o, "show", 3));
        string empty = Host.After(o, "show", 4);
        Assert.Contains("Canvas/Ammo \"0/20\"", empty);
        Assert.Contains("\nCanvas/Reload\n", empty);
        // One second into the reload the bar reads 0.4, and the shoot button, ammo text and reload
        // button are hidden. By 2.4 s the magazine is back to 20/20.
        string reloading = Host.After(o, "show", 5);
        Assert.Contains("Canvas/ReloadingBar/Fill fill=0.4", reloading);
        Assert.DoesNotContain("Canvas/Reload\n", reloading);
        Assert.DoesNotContain("Canvas/Shoot", reloading);
        Assert.DoesNotContain("Canvas/Ammo", reloading);
        string reloaded = Host.After(o, "show", 6);
        Assert.Contains("\nCanvas/Shoot\nCanvas/Ammo \"20/20\"", reloaded);
        Assert.DoesNotContain("ReloadingBar", reloaded);
    }

    /// <summary>
    /// Five shots halve the HP bar and ten kill the enemy. The kill pays 5 coins and leaves Head at
    /// the scene root. Five seconds later the enemy is hidden, and Begin restores it at z 10 with
    /// every limb back in place.
    /// </summary>
    [Fact]
    public void BulletsTakeHpUntilTheEnemyDiesAndIsHiddenThenRestoredForReuse()
    {
        string o = Run(new[] { "click Begin" }, Shots(5), new[] { "show" }, Shots(5), new[] { "show", "wait 5", "show", "click Begin", "show" });
        Assert.Contains("Enemy/HP/Bar scale=(0.5, 1, 1)", Host.After(o, "show"));
        string dead = Host.After(o, "show", 2);
        Assert.Contains("Canvas/Coins \"5\"", dead);
        Assert.DoesNotContain("Enemy/HP", dead);
        Assert.DoesNotContain("Enemy/Head", dead);
        Assert.Contains("\nHead pos=", dead);
        Assert.DoesNotContain("Enemy", Host.After(o, "show", 3));
        string back = Host.After(o, "show", 4);
        Assert.Contains("\nEnemy/HP/Bar pos=(0, 2.2, 10)", back);
        Assert.Contains("\nEnemy/Head pos=(0, 1.7, 10)\nEnemy/Body pos=(0, 1.1, 10)\nEnemy/Legs pos=(0, 0.35, 10)\n", back);
    }

    [Fact]
    public void PlayerAimsAtTheEnemysHeadOrBody()
    {
        // No Begin is clicked. Either pitch passes, one for the head and one for the body as the
        // aim target.
        string o = Run(new[] { "wait 2", "show" });
        Assert.Matches("\nPlayer pos=\\(0, 1\\.5, 0\\) rot=\\((2\\.29|358\\.85), 0, 0\\)\n", Host.After(o, "show"));
    }

    [Fact]
    public void GrenadeFliesToTheTargetExplodesAfterItsDelayAndIsHiddenByANewGame()
    {
        // One second into its flight the grenade is between y 3.1 and 3.3 and between z 7.4 and
        // 7.6. After 3.1 s it has exploded, the coins read 5 and the grenade is gone. A second
        // throw, 0.5 s in, lies on the ground near z 5 or 6, and Begin hides it.
        string o = Run(new[] { "click Begin", "click Throw", "wait 1", "show", "wait 2.1", "show", "wait 5", "click Throw", "wait 0.5", "show", "click Begin", "show" });
        Assert.Matches("\nGrenade pos=\\(0, 3\\.[12][0-9]*, 7\\.[45][0-9]*\\)", Host.After(o, "show"));
        string exploded = Host.After(o, "show", 2);
        Assert.Contains("Explosion particle", exploded);
        Assert.Contains("Canvas/Coins \"5\"", exploded);
        Assert.DoesNotContain("\nGrenade", exploded);
        Assert.Matches("\nGrenade pos=\\(0, 0, [56]\\.[0-9]+\\)", Host.After(o, "show", 3));
        Assert.DoesNotContain("\nGrenade", Host.After(o, "show", 4));
    }

    [Fact]
    public void UpgradeCostsItsPriceAndChangesTheGunOrPopsTheCounter()
    {
        // With 0 coins, Upgrade3 only pops the coin counter to a scale between 1.1 and 1.5. Five
        // grenade rounds bring the coins to 25, which Upgrade3 spends to make the magazine 25, as
        // seen after Begin.
        string o = Run(new[] { "click Upgrade3", "show" }, Host.Repeat(5, "click Begin", "click Throw", "wait 3.2"),
            new[] { "show", "click Upgrade3", "click Begin", "show" });
        Assert.Matches("Canvas/Coins \"0\" scale=\\(1\\.[1-4]", Host.After(o, "show"));
        Assert.Contains("Canvas/Coins \"25\"\n", Host.After(o, "show", 2));
        string upgraded = Host.After(o, "show", 3);
        Assert.Contains("Canvas/Coins \"0\"\n", upgraded);
        Assert.Contains("Canvas/Ammo \"25/25\"", upgraded);
    }

    [Fact]
    public void XpLevelsUpGivesSkillPointsAndOneUnlocksAutoReload()
    {
        // The game starts at level 1 with 0/10 XP. After the grenade kill it is level 2 at 10/30
        // with 2 skill points. AutoReload spends one point, so emptying the magazine with 21 shots
        // starts the reload bar without showing the Reload button. Loading the scene again keeps
        // level 2 and the one point, with the XP bar at 0.
        string o = Run(new[] { "show", "click Begin", "click Throw", "wait 5", "show", "click AutoReload", "click Begin" }, Shots(21),
            new[] { "show", "load DiceRush", "show" });
        string start = Host.After(o, "show");
        Assert.Contains("Canvas/Level/XPBar fill=0\nCanvas/Level/LevelText \"等级 1\"\nCanvas/Level/XP \"0/10\"", start);
        string up = Host.After(o, "show", 2);
        Assert.Contains("Canvas/Level/SkillPoints \"2\"", up);
        Assert.Contains("Canvas/Level/LevelText \"等级 2\"\nCanvas/Level/XP \"10/30\"", up);
        string auto = Host.After(o, "show", 3);
        Assert.Contains("Canvas/Level/SkillPoints \"1\"", auto);
        Assert.Contains("Canvas/ReloadingBar/Fill", auto);
        Assert.DoesNotContain("Canvas/Reload\n", auto);
        Assert.Contains("Canvas/Level/SkillPoints \"1\"\nCanvas/Level/SkillStart\nCanvas/Level/SkillEnd\nCanvas/Level/XPBar fill=0\nCanvas/Level/LevelText \"等级 2\"",
            Host.After(o, "show", 4));
    }

    [Fact]
    public void HeartsShowTheMaxLivesAndTheHpBarIsFull()
    {
        // All five shown hearts must be clones, and the Heart template itself must not be in the
        // output.
        string o = Host.After(Run(new[] { "show" }), "show");
        Assert.Equal(5, Host.Count(o, "Canvas/Hearts/Heart(Clone)\n"));
        Assert.DoesNotContain("Canvas/Hearts/Heart\n", o);
        Assert.Contains("\nEnemy/HP/Bar pos=", o);
    }
}
