/*
 * Covers the splash, the main menu buttons, the quick menu's level panel and loading bar, and
 * reward unlocks. Results are read from the scene, from saved ints, and from console text such as
 * ad messages, opened links, sounds and quit. Count measures how often an action wrote a message,
 * for example how many ads one panel opening showed.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// The part is escaped so that characters like dots or colons are matched literally, not as
    /// regex syntax.
    /// </summary>
    static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

    [Fact]
    public void SplashLoadsTheMainMenu()
    {
        // The splash is loaded directly rather than through Open, because Open already passes the
        // splash and would land on the main menu.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
        // After one frame the splash is still active. The main menu is only there after 0.2
        // seconds.
        Host.Step();
        Assert.Equal("Splash", Scene);
        Host.Wait(0.2f);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void PlayShowsAnInterstitialAndOpensTheBoatShop()
    {
        Open("MainMenu");
        Said();
        Do("tap mmManager._OnButtonPress Play");
        Assert.Contains("ad shown: AdMob interstitial", Said());
        Assert.Equal("BoatSelection", Scene);
    }

    [Fact]
    public void ExitPanelShowsOneAdUntilClosedAndYesQuits()
    {
        Open("MainMenu");
        Said();
        // Exit is tapped twice while the panel is open, yet only one ad is counted.
        Do("tap mmManager._OnButtonPress Exit", "tap mmManager._OnButtonPress Exit");
        Assert.True(Shown("ExitPanel"));
        Assert.False(Shown("MainPanel"));
        Assert.Equal(1, Count(Said(), "ad shown"));
        Do("tap mmManager._OnButtonPress No");
        Assert.False(Shown("ExitPanel"));
        Assert.True(Shown("MainPanel"));
        // After No closes the panel, two Escape presses reopen it. The ad count since the last
        // Said() is one again, so each opening shows one ad.
        Do("key Escape", "key Escape");
        Assert.True(Shown("ExitPanel"));
        Assert.Equal(1, Count(Said(), "ad shown"));
        Do("tap mmManager._OnButtonPress Yes");
        Assert.Contains("quit", Said());
    }

    [Fact]
    public void MenuLinksPrivacyAndFreeCoins()
    {
        Open("MainMenu");
        Said();
        // Both taps run, but only the more-apps link is asserted here.
        Do("tap mmManager._OnButtonPress More", "tap mmManager._OnButtonPress Rate");
        Assert.Contains("URL opened: " + UserPreferences.moreAppsLink, Said());
        Do("tap mmManager._OnButtonPress Privacy");
        Assert.True(Shown("PolicyPanel"));
        Assert.False(Shown("MainPanel"));
        // Escape while the policy panel is open does not open the exit panel.
        Do("key Escape");
        Assert.False(Shown("ExitPanel"));
        Do("tap mmManager._OnButtonPress Accept");
        Assert.False(Shown("PolicyPanel"));
        Assert.True(Shown("MainPanel"));
        Said();
        Do("tap mmManager._OnButtonPress FreeCoins");
        // FreeCoins only plays the click sound. Trim drops the line ending that the console
        // message carries.
        Assert.Equal("sound: ButtonClick on AudioManager at volume 1", Said().Trim());
    }

    [Fact]
    public void QuickMenuHighlightsTheHighestLevelAndTakesOnlyUnlockedOnes()
    {
        // The quick menu's level buttons are named by their number and use the same children: 0
        // for the lock and 1 for the highlight.
        Open("MainMenu", ("totallevels", 3));
        Do("tap MainMenuManager.play");
        Assert.True(Shown("LevelSelectionPanel"));
        Assert.True(Find("3").transform.GetChild(1).gameObject.activeSelf);
        Assert.False(Find("3").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Find("4").transform.GetChild(0).gameObject.activeSelf);
        Do("tap MainMenuManager.currentLevelNo 2");
        Assert.Equal(2, PlayerPrefs.GetInt("levelno"));
        Assert.True(Find("2").transform.GetChild(1).gameObject.activeSelf);
        Assert.False(Find("3").transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Interactable("Next"));
        // Level 5 is locked, so Next is disabled and the saved level stays at 2.
        Do("tap MainMenuManager.currentLevelNo 5");
        Assert.Equal(2, PlayerPrefs.GetInt("levelno"));
        Assert.False(Interactable("Next"));
    }

    [Fact]
    public void LoadingFillsTheBarAndShowsAnAdBeforeGamePlay()
    {
        Open("MainMenu", ("totallevels", 3));
        Do("tap MainMenuManager.play", "tap MainMenuManager.currentLevelNo 2", "tap MainMenuManager.Next");
        Assert.False(Shown("LevelSelectionPanel"));
        Assert.True(Shown("Loading"));
        Do("wait 3");
        // Three seconds into loading, the bar is at 0.4 within three decimal places.
        Assert.Equal(0.4f, Find("Bar").GetComponent<Image>().fillAmount, 3);
        Said();
        // After two more seconds, five in all, the ad shows and GamePlay opens with the chosen
        // Level2.
        Do("wait 2");
        Assert.Contains("ad shown: Chartboost interstitial", Said());
        Assert.Equal("GamePlay", Scene);
        Assert.True(Shown("Level2"));
    }

    [Fact]
    public void QuickMenuRewardVideoUnlocksALevelOnlyWhileItsPanelIsOpen()
    {
        Open("MainMenu");
        Do("tap MainMenuManager.play", "tap LevelSelection.UnlockLevel");
        Assert.Equal(2, PlayerPrefs.GetInt("totallevels"));
        Do("tap MainMenuManager.backLevelSelection");
        // Once the level panel is closed, a finished reward video unlocks nothing, and totallevels
        // stays 2.
        AdsNetwork.ShowIncentiveAd("unity");
        Assert.Equal(2, PlayerPrefs.GetInt("totallevels"));
        // At the cap of 10, the unlock leaves totallevels unchanged.
        PlayerPrefs.SetInt("totallevels", 10);
        Do("tap MainMenuManager.play", "tap LevelSelection.UnlockLevel");
        Assert.Equal(10, PlayerPrefs.GetInt("totallevels"));
    }

    [Fact]
    public void QuickMenuCapsLevelsAtTenAndOpensTheLevelPanelWhenAsked()
    {
        // Opening the menu lowers a saved 12 to 10. A saved levelselection of 1 opens the level
        // panel instead of the main panel and is reset to 0.
        Open("MainMenu", ("totallevels", 12), ("levelselection", 1));
        Assert.Equal(10, PlayerPrefs.GetInt("totallevels"));
        Assert.True(Shown("LevelSelectionPanel"));
        Assert.False(Shown("MainPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("levelselection"));
    }

    [Fact]
    public void QuickMenuGarageExitAndLinks()
    {
        Open("MainMenu");
        Do("tap MainMenuManager.goToItems");
        Assert.True(Shown("GaragePanel"));
        Do("tap MainMenuManager.backItemSelection");
        Assert.False(Shown("GaragePanel"));
        Assert.True(Shown("MainPanel"));
        Do("tap MainMenuManager.exitGame");
        Assert.True(Shown("ExitPanel"));
        Do("tap MainMenuManager.no");
        Assert.False(Shown("ExitPanel"));
        Said();
        // Rate, more apps and the promotion each open one link, so three links are counted, and
        // Yes quits.
        Do("tap MainMenuManager.rateUS", "tap MainMenuManager.moreAps", "tap MainMenuManager.promotionWaterSurfer", "tap MainMenuManager.yes");
        string said = Said();
        Assert.Equal(3, Count(said, "URL opened: https://"));
        Assert.Contains("quit", said);
    }
}
