/*
 * Runs the maze game through Host and checks level play with the joystick, pausing, level
 * chaining, touch camera control, the shop, screen-size layouts, tweens and joystick clamping.
 * Each test types a script of clicks, waits, joystick, touch and drag commands. It then checks the
 * printed hierarchy, the scene-load lines and the logged sound or ad calls.
 */
using System.Linq;
using Xunit;

public class MazeLevelTests
{
    /// <summary>
    /// Full joystick moves the player 3 units per second, so after 1 s the player is at z 3, one
    /// diamond is taken and the first star is on. At the end the window shows 00 : 03, 30 coins and
    /// all three stars. The menu then has LevelBtn2 unlocked and LevelBtn3 still locked.
    /// </summary>
    [Fact]
    public void DiamondsAddStarsAndTheCircleEndsTheLevelWithCoinsAndTheNextLevelUnlocked()
    {
        string o = Host.Run("click Play", "click LevelBtn1", "joystick 0 1", "wait 1", "show", "wait 3", "joystick 0 0", "wait 1", "show",
            "click Menu", "click Play", "show");
        string moving = Host.After(o, "show");
        Assert.Contains("\nPlayer/Main anim=Run pos=(0, 0, 3)\nPlayer/Main/Bubble", moving);
        Assert.Contains("Canvas/Star1 [star_on]\nCanvas/Star2 [star_off]", moving);
        Assert.Contains("MazeAudioTypeGetDiamond", Host.After(o, "wait 1"));
        string end = Host.After(o, "show", 2);
        Assert.Contains("\nPlayer/Main pos=", end);
        Assert.Contains("Canvas/EndWindow/EndTime \"00 : 03\"\nCanvas/EndWindow/EndCoins \"30\"", end);
        Assert.Contains("Canvas/Star3 [star_on]", end);
        Assert.Contains("\nDiamondParticle(Clone) pos=(0, 2.5, 3)", end);
        Assert.Contains("\nDiamond2Source audio=diamond vol=1", end);
        Assert.DoesNotContain("\nDiamond3", end);
        string menu = Host.After(o, "show", 3);
        Assert.Contains("LevelBtn1/Star3 [star_on]", menu);
        Assert.DoesNotContain("LevelBtn2/Lock", menu);
        Assert.Contains("LevelBtn3/Lock", menu);
    }

    /// <summary>
    /// While paused for 5 s the timer stays at 00 : 02 and an ad call is logged. One second after
    /// Resume it reads 00 : 03. Restart reloads Level0 and each Next loads the following level, so
    /// the 14th Next reaches Level14. The 15th Next goes back through GameInit to MainMenu.
    /// </summary>
    [Fact]
    public void LevelUiTimesPausesWithAnAdResumesRestartsAndLeavesAfterTheLastLevel()
    {
        string o = Host.Run(new[] { "click Play", "click LevelBtn1", "wait 2", "click Pause", "wait 5", "show", "click Resume", "wait 1", "show", "click Pause", "click Restart" }
            .Concat(Host.Repeat(15, "joystick 0 1", "wait 4", "click Next")).ToArray());
        string paused = Host.After(o, "show");
        Assert.Contains("Canvas/PauseWindow/Resume", paused);
        Assert.Contains("Canvas/Time \"00 : 02\"", paused);
        Assert.Contains("Android currentActivity.ObAd()", Host.After(o, "click Pause"));
        string resumed = Host.After(o, "show", 2);
        Assert.DoesNotContain("PauseWindow", resumed);
        Assert.Contains("Canvas/Time \"00 : 03\"", resumed);
        Assert.Contains("== scene Level0", Host.After(o, "click Restart"));
        Assert.Contains("== scene Level14", Host.After(o, "click Next", 14));
        Assert.Contains("== scene GameInit\n== scene MainMenu", Host.After(o, "click Next", 15));
    }

    /// <summary>
    /// The two camera positions are read after 2 s moving backward and then after 2 s moving
    /// forward. A 100 px drag to the right on the right side of the screen turns the player and the
    /// camera rig to yaw 4. Fifteen upward steps of 10 px tilt only the rig, to pitch 30.
    /// </summary>
    [Fact]
    public void TouchOnTheRightTurnsPlayerAndCameraAndAWallPullsTheCameraIn()
    {
        string o = Host.Run(new[] { "click Play", "click LevelBtn1", "joystick 0 -1", "wait 2", "show", "joystick 0 1", "wait 2", "joystick 0 0", "show",
            "touch 1000 300", "wait 0.1", "touch 1100 300", "wait 0.1" }.Concat(Enumerable.Range(1, 15).SelectMany(i => new[] { "touch 1100 " + (300 - 10 * i), "wait 0.1" }))
            .Concat(new[] { "show" }).ToArray());
        Assert.Contains("Player/CameraRig/Camera pos=(0, 1.88, -7.5)", Host.After(o, "show"));
        Assert.Contains("Player/CameraRig/Camera pos=(0, 2.5, -4)", Host.After(o, "show", 2));
        string turned = Host.After(o, "show", 3);
        Assert.Contains("\nPlayer rot=(0, 4, 0)", turned);
        Assert.Contains("\nPlayer/CameraRig pos=(0, 1.5, 0) rot=(30, 4, 0)", turned);
    }

    /// <summary>
    /// With 10 coins the 500-coin Farmer can't be bought. Seventeen clears of level 1 at 30 coins
    /// each bring the total to 520, and the purchase leaves 20. Only level 1 is played, so
    /// LevelBtn3 stays locked. Selecting Farmer moves the Selected mark from Main to Farmer, and
    /// the next level spawns Player/Farmer.
    /// </summary>
    [Fact]
    public void ShopBuysWithEnoughCoinsOnlyAndTheSelectedRoleIsPlayed()
    {
        string o = Host.Run(new[] { "click Shop", "click Farmer/Buy", "wait 0.5", "show", "click Back" }
            .Concat(Host.Repeat(17, "click Play", "click LevelBtn1", "joystick 0 1", "wait 4", "click Menu"))
            .Concat(new[] { "click Play", "show", "click Back", "click Shop", "click Farmer/Buy", "show", "click Farmer", "show", "click Back", "click Play", "click LevelBtn1", "show" }).ToArray());
        string poor = Host.After(o, "show");
        Assert.Contains("Canvas/RoleList/Farmer/Buy/Price \"500\"", poor);
        Assert.Contains("Canvas/Coins \"10\"", poor);
        Assert.Contains("Canvas/HintBox/Message \"金币不足\"", poor);
        Assert.Contains("LevelBtn3/Lock", Host.After(o, "show", 2));
        string bought = Host.After(o, "show", 3);
        Assert.Contains("Canvas/Coins \"20\"", bought);
        Assert.Contains("Canvas/HintBox/Message \"购买成功\"", bought);
        Assert.Contains("Canvas/RoleList/Farmer/Have", bought);
        Assert.DoesNotContain("Farmer/Buy", bought);
        string selected = Host.After(o, "show", 4);
        Assert.Contains("Canvas/HintBox/Message \"已选择当前外观\"", selected);
        Assert.Contains("Farmer/Selected\nCanvas/RoleList/Farmer/RedBox", selected);
        Assert.DoesNotContain("Main/Selected", selected);
        Assert.Contains("\nPlayer/Farmer\n", Host.After(o, "show", 5));
    }

    /// <summary>
    /// The grid cell, spacing and padding and the role button size are read at the starting screen
    /// size. They are read again after screen 960 540, which shows up on the next scene load.
    /// </summary>
    [Fact]
    public void ScreenSizeSetsTheLevelGridAndRoleButtons()
    {
        string o = Host.Run("click Play", "show", "load GameShop", "show", "screen 960 540", "load MainMenu", "click Play", "show", "load GameShop", "show");
        Assert.Contains("LevelList cell=(210, 210) spacing=(120, 120) padding=150,80", Host.After(o, "show"));
        Assert.Contains("RoleList/Main size=(360, 480)", Host.After(o, "show", 2));
        Assert.Contains("LevelList cell=(150, 150) spacing=(200, 150) padding=150,150", Host.After(o, "show", 3));
        Assert.Contains("RoleList/Main size=(240, 300)", Host.After(o, "show", 4));
    }

    /// <summary>
    /// At 0.2 s the hint box is partway through its scale on y, and it is gone by 2.2 s while the
    /// Back button pulses below full scale. A drag of 30, 40 moves the preview by exactly that
    /// offset. After 1 s in Level0 the circle sits just above y 0 and has turned between 10 and 20
    /// degrees.
    /// </summary>
    [Fact]
    public void TweensPopTheHintSpinAndBobTheCirclePulseTheButtonAndTheDragMovesThePreview()
    {
        string o = Host.Run("load GameShop", "click Farmer/Buy", "wait 0.2", "show", "wait 2", "show", "drag ShopPlayer 30 40", "show",
            "load Level0", "wait 1", "show");
        string popping = Host.After(o, "show");
        Assert.Matches("HintBox size=\\(400, 100\\) scale=\\(1, 0\\.[0-9]+, 1\\)", popping);
        Assert.Contains("ShopPlayer anim=Show pos=(0, 0, 5)", popping);
        string later = Host.After(o, "show", 2);
        Assert.DoesNotContain("HintBox", later);
        Assert.Matches("Canvas/Back scale=\\(0\\.[0-9]+, 0\\.[0-9]+, 1\\)", later);
        Assert.Contains("ShopPlayer anim=Show pos=(30, 40, 5)", Host.After(o, "show", 3));
        Assert.Matches("TeleportationCircle pos=\\(0, 0\\.0[0-9]+, 12\\) rot=\\(0, 1[0-9]\\.[0-9]+, 0\\)", Host.After(o, "show", 4));
    }

    /// <summary>
    /// Half deflection moves the player 1.5 units in a second. A deflection of 3 is clamped to full
    /// speed and adds 3 more. After release the player stays at 4.5.
    /// </summary>
    [Fact]
    public void JoystickAxisFollowsTheFingerClampedAndIsZeroWhenReleased()
    {
        string o = Host.Run("click Play", "click LevelBtn1", "joystick 0.5 0", "wait 1", "show", "joystick 3 0", "wait 1", "show", "joystick 0 0", "wait 1", "show");
        Assert.Contains("\nPlayer pos=(1.5, 0, 0)", Host.After(o, "show"));
        Assert.Contains("\nPlayer pos=(4.5, 0, 0)", Host.After(o, "show", 2));
        Assert.Contains("\nPlayer pos=(4.5, 0, 0)", Host.After(o, "show", 3));
    }
}
