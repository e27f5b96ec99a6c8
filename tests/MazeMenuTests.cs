/*
 * Tests the maze game's startup and menus through Host: the scene flow from GameInit and its kept
 * managers, the level list and lock state, the menu buttons, audio source setup and the timed ad.
 */
using Xunit;

public class MazeMenuTests
{
    [Fact]
    public void StartOpensMainMenuKeepsManagersAndStartsTheAdTimerOnce()
    {
        // Two MainMenu loads happen over the run. The ad-timer log line and the GameData and
        // GameTimeController objects must each appear only once, so the kept managers aren't
        // duplicated.
        string o = Host.Run("load GameInit", "show");
        Assert.Equal(2, Host.Count(o, "== scene MainMenu"));
        Assert.Equal(1, Host.Count(o, "Unity===计时广告开启"));
        string shown = Host.After(o, "show");
        Assert.Equal(1, Host.Count(shown, "\nGameData\n"));
        Assert.Equal(1, Host.Count(shown, "\nGameTimeController\n"));
        Assert.Contains("\nAudioManager\n", shown);
        Assert.Contains("\nCanvas/MainMenu/Play\n", shown);
    }

    [Fact]
    public void MainMenuListsFifteenLevelsLockedAboveTheUnlockedOne()
    {
        // Of the fifteen level buttons only LevelBtn1 is open. The level list replaces the main
        // menu until Back is clicked.
        string o = Host.Run("click Play", "show", "click Back", "show", "click Exit", "click Shop");
        string levels = Host.After(o, "show");
        Assert.Contains("LevelList/LevelBtn1/Star3 [star_off]", levels);
        Assert.DoesNotContain("LevelBtn1/Lock", levels);
        for (int i = 2; i <= 15; i++) Assert.Contains("LevelBtn" + i + "/Lock\n", levels);
        Assert.DoesNotContain("LevelBtn16", levels);
        Assert.DoesNotContain("Canvas/MainMenu/", levels);
        Assert.Contains("\nCanvas/MainMenu/Play\n", Host.After(o, "show", 2));
        Assert.Contains("Android currentActivity.Exit()", Host.After(o, "click Exit"));
        Assert.Contains("== scene GameShop", Host.After(o, "click Shop"));
    }

    [Fact]
    public void LockedLevelButtonDoesNothingAndAnOpenOneLoadsItsLevel()
    {
        string o = Host.Run("click Play", "click LevelBtn2", "click LevelBtn1");
        Assert.DoesNotContain("== scene", Host.After(o, "click LevelBtn2"));
        Assert.Contains("== scene Level0", Host.After(o, "click LevelBtn1"));
    }

    [Fact]
    public void AudioManagerSetsClipLoopAndVolumeByType()
    {
        // The menu music source loops at volume 0.2, and the click source plays once at full
        // volume.
        string o = Host.After(Host.Run("click Play", "show"), "show");
        Assert.Contains("\nCanvas/MainMenuSource audio=bgm_menu loop vol=0.2\n", o);
        Assert.Contains("\nCanvas/BtnSource audio=click vol=1\n", o);
    }

    [Fact]
    public void AnAdIsShownEverySixtySecondsOnceStarted()
    {
        // No ad is shown in the first 59 s, one appears by 61 s and one more by 121 s.
        string o = Host.Run("wait 59", "wait 2", "wait 60");
        Assert.Equal(0, Host.Count(Host.After(o, "wait 59"), "ObAd"));
        Assert.Equal(1, Host.Count(Host.After(o, "wait 2"), "ObAd"));
        Assert.Equal(1, Host.Count(Host.After(o, "wait 60"), "ObAd"));
    }
}
