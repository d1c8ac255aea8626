/*
 * Drives the GamePlay scene's buttons through host script lines and checks panels, time scale,
 * scene loads, saved level numbers and the ad and link messages written to the console. Each test
 * opens the scene with a saved level number. Calling Said() just before a tap throws away earlier
 * output, so the next Said() holds only what that tap wrote.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayUITests : Play
{
    [Fact]
    public void PauseInfoAndObjectivePanels()
    {
        Open("GamePlay", ("levelno", 4));
        Do("tap GamePlayUI.pause");
        Assert.True(Shown("PausePanel"));
        // Pause is checked as a time scale below 0.001 rather than an exact zero.
        Assert.True(Time.timeScale < 0.001f);
        Do("tap GamePlayUI.resume");
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Do("tap GamePlayUI.ActiveInfo");
        Assert.True(Shown("InfoScreen"));
        Do("tap GamePlayUI.deActiveInfo");
        Assert.False(Shown("InfoScreen"));
        // The 1.1 second wait gives the objective panel time to close and the timer time to run.
        // If the level's timer start or this wait changes, the expected 5:58 must change with it.
        Do("tap GamePlayUI.skipObjective", "wait 1.1");
        Assert.False(Shown("ObjectivePanel"));
        Assert.Equal("5:58", Find("Timer").GetComponent<Text>().text);
    }

    [Fact]
    public void RestartsReloadTheLevelWithTheirAds()
    {
        Open("GamePlay", ("levelno", 3));
        Do("tap GamePlayUI.pause");
        Said();
        Do("tap GamePlayUI.pauseRestart");
        Assert.Contains("ad shown: AdMob interstitial", Said());
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("GamePlay", Scene);
        Assert.False(Shown("PausePanel"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelno"));
        // The level-fail restart is tapped on the scene that the pause restart just reloaded,
        // without opening it again.
        Do("tap GamePlayUI.levelFailRestart");
        Assert.Contains("ad shown: Chartboost interstitial", Said());
        Assert.Equal(3, PlayerPrefs.GetInt("levelno"));
        // Saving 4 before the level-complete restart shows that this restart lowers the saved
        // level by one (4 becomes 3) and then shows Level3.
        PlayerPrefs.SetInt("levelno", 4);
        Do("tap GamePlayUI.levelCompRestart");
        Assert.Contains("ad shown: AdMob interstitial", Said());
        Assert.Equal(3, PlayerPrefs.GetInt("levelno"));
        Assert.True(Shown("Level3"));
    }

    [Fact]
    public void MainMenuAndNextLeaveTheLevel()
    {
        Open("GamePlay", ("levelno", 3));
        Do("tap GamePlayUI.pause");
        Said();
        Do("tap GamePlayUI.pauseMainMenu");
        Assert.Contains("ad shown: Unity Ads video", Said());
        Assert.Equal(1, Time.timeScale);
        // The ad message comes at once, but the main menu is only loaded after the 0.2 second
        // wait.
        Do("wait 0.2");
        Assert.Equal("MainMenu", Scene);
        Open("GamePlay", ("levelno", 3));
        Do("tap GamePlayUI.levelEndMainMenu", "wait 0.2");
        Assert.Equal("MainMenu", Scene);
        Open("GamePlay", ("levelno", 3));
        Do("tap GamePlayUI.next");
        Assert.Equal("LevelSelection", Scene);
        // Next also saves levelselection as 1, which the main menu test for that flag relies on.
        Assert.Equal(1, PlayerPrefs.GetInt("levelselection"));
    }

    [Fact]
    public void RateUsAndPromotionLinks()
    {
        Open("GamePlay", ("levelno", 2));
        // No tap in this test opens the rate panel, so it is switched on directly.
        GamePlayUI._instance.rateUsPanel.SetActive(true);
        Said();
        Do("tap GamePlayUI.rateUS");
        Assert.Contains("URL opened: https://store.example/apps/details?id=com.example.beach.rescue.duty", Said());
        Assert.False(Shown("RateUsPanel"));
        GamePlayUI._instance.rateUsPanel.SetActive(true);
        Do("tap GamePlayUI.no");
        Assert.False(Shown("RateUsPanel"));
        // Said() was last emptied after the rate tap, so this covers only the decline tap, which
        // opens no link.
        Assert.DoesNotContain("URL", Said());
        Do("tap GamePlayUI.promotionCrimeFighter");
        Assert.Contains("URL opened: https://store.example/apps/details?id=com.example.crime.fighter", Said());
    }
}
