/*
 * Checks the LevelSelection scene: locks and the highlight on each level button, paging, the Next
 * and Back buttons, and the reward that unlocks one more level. On each level button, child 0 is
 * the lock and child 1 is the highlight. The tests read these from the scene object names.
 */
using UnityEngine;
using Xunit;

public class LevelScreenTests : Play
{
    [Fact]
    public void UnlockedLevelsLoseTheirLocksAndTheHighestIsChosen()
    {
        Open("LevelSelection", ("totallevels", 3));
        // With totallevels 3, Level3 is unlocked and Level4 is still locked. The highest unlocked
        // level starts out highlighted and saved as levelno.
        Assert.False(Find("Level3").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Find("Level4").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Find("Level3").transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("levelno"));
        Do("tap LevelManager.OnClickLevel 2");
        Assert.Equal(2, PlayerPrefs.GetInt("levelno"));
        Assert.False(Find("Level3").transform.GetChild(1).gameObject.activeSelf);
        // Choosing locked level 4 disables Next and keeps the saved level at 2.
        Do("tap LevelManager.OnClickLevel 4");
        Assert.False(Interactable("Next"));
        Assert.Equal(2, PlayerPrefs.GetInt("levelno"));
    }

    [Fact]
    public void PagesSwitchAndStartOnTheUnlockedOnesPage()
    {
        // With seven levels unlocked, the highest one is on the second page. The screen opens
        // there, and Right is disabled because that is the last page.
        Open("LevelSelection", ("totallevels", 7));
        Assert.True(Shown("Page2"));
        Assert.False(Shown("Page1"));
        Assert.False(Interactable("Right"));
        // Index 0 goes to the first page, where Left is disabled.
        Do("tap LevelManager.OnButtonEvent 0");
        Assert.True(Shown("Page1"));
        Assert.False(Interactable("Left"));
    }

    [Fact]
    public void NextShowsLoadingAndBackLoadsTheMainMenu()
    {
        Open("LevelSelection");
        Assert.False(Shown("Loading"));
        Do("tap LevelManager.NextButton");
        Assert.True(Shown("Loading"));
        Open("LevelSelection");
        Do("tap LevelManager.BackButton");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void RewardVideoUnlocksOneMoreLevelUpToTen()
    {
        Open("LevelSelection", ("totallevels", 9));
        // Starting from 9, the reward raises totallevels to 10 and removes Level10's lock. A
        // second reward leaves it at 10, the cap.
        Do("tap LevelManager._OnSingleLevelUnLoack");
        Assert.Equal(10, PlayerPrefs.GetInt("totallevels"));
        Assert.False(Find("Level10").transform.GetChild(0).gameObject.activeSelf);
        Do("tap LevelManager._OnSingleLevelUnLoack");
        Assert.Equal(10, PlayerPrefs.GetInt("totallevels"));
    }
}
