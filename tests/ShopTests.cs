/*
 * Checks the BoatSelection shop, where boats are browsed and bought with saved cash, along with
 * its reward video, its scene buttons, and the promotion scene that follows it. The tests save
 * cash directly with PlayerPrefs and read the result back from saved values and UI text. With
 * nothing saved, the starting cash is 520, which the shortfall and reward tests rely on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
    [Fact]
    public void CashTextShowsStartingCashThenTheSavedValue()
    {
        Open("BoatSelection");
        Assert.Equal("520 $", Find("Cash").GetComponent<Text>().text);
        PlayerPrefs.SetFloat(Constant._Cash, 1234);
        // The cash text refreshes from the saved value on the next frame, so one step is enough.
        Host.Step();
        Assert.Equal("1234 $", Find("Cash").GetComponent<Text>().text);
    }

    [Fact]
    public void BoatShopStartsOnBoatOneAndTheArrowsFollowBrowsing()
    {
        Open("BoatSelection");
        Assert.True(Shown("Detail1"));
        Assert.False(Shown("Detail2"));
        Assert.False(Interactable("Left"));
        Assert.True(Interactable("Right"));
        Do("tap BoatPurchase._OnRightButton");
        Assert.True(Shown("Boat2"));
        Assert.True(Shown("Buy2"));
        // Boat 2 is not owned, so it shows a buy button and its price, and Next is disabled.
        Assert.Equal("Price: 15000 $", Find("Price2").GetComponent<Text>().text);
        Assert.False(Interactable("Next"));
        Assert.True(Interactable("Left") && Interactable("Right"));
        Do("tap BoatPurchase._OnRightButton");
        Assert.False(Interactable("Right"));
        // Going back to boat 1, which is owned, enables Next again.
        Do("tap BoatPurchase._OnLeftButton", "tap BoatPurchase._OnLeftButton");
        Assert.True(Shown("Boat1"));
        Assert.False(Shown("Boat2"));
        Assert.True(Interactable("Next"));
    }

    [Fact]
    public void BuyingBoatTwoTakesItsPriceAndMarksItOwned()
    {
        Open("BoatSelection");
        PlayerPrefs.SetFloat(Constant._Cash, 20000);
        Do("tap BoatPurchase._OnRightButton", "tap BoatPurchase.BuyWeapon2");
        // 20000 minus the 15000 price leaves 5000, and the buy button disappears.
        Assert.Equal(5000, PlayerPrefs.GetFloat(Constant._Cash));
        Assert.False(Shown("Buy2"));
        Do("tap BoatPurchase._OnLeftButton", "tap BoatPurchase._OnRightButton");
        Assert.True(Interactable("Next"));
        // Browsing back to the bought boat 2 enables Next and saves 2 as the selected boat.
        Assert.Equal(2, PlayerPrefs.GetInt(Constant._Weapon));
    }

    [Fact]
    public void BuyingShortOfCashOpensTheShopUntilCrossed()
    {
        Open("BoatSelection");
        // With the starting 520 cash and a price of 15000, buying opens the shop panel and leaves
        // Weapon2 at 0.
        Do("tap BoatPurchase._OnRightButton", "tap BoatPurchase.BuyWeapon2");
        Assert.True(Shown("ShopPanel"));
        Assert.False(Shown("BoatPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt(Constant._Weapon2));
        Do("tap BoatPurchase.OnCross");
        Assert.False(Shown("ShopPanel"));
        Assert.True(Shown("BoatPanel"));
    }

    [Fact]
    public void FinishedRewardVideoAddsFiveHundred()
    {
        Open("BoatSelection");
        Do("tap BoatPurchase._OnRewardVideo");
        // 520 plus the 500 reward gives 1020, both saved and shown.
        Assert.Equal(1020, PlayerPrefs.GetFloat(Constant._Cash));
        Assert.Equal("1020 $", Find("Cash").GetComponent<Text>().text);
    }

    [Fact]
    public void ShopNextAndBackLoadTheirScenes()
    {
        Open("BoatSelection");
        Do("tap BoatPurchase.NextButton");
        Assert.Equal("GamePromtion", Scene);
        Open("BoatSelection");
        Do("tap BoatPurchase.BackButton");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void PromotionOpensItsLinkThenLevelSelection()
    {
        Open("GamePromtion");
        Said();
        Do("tap GamePromotion.OnPlay");
        Assert.Contains("URL opened: https://store.example/apps/details?id=com.example.robot.wrestling", Said());
        // The link opens at once, but the scene stays for at least 0.2 seconds and has changed by
        // 0.3 seconds. Later skips the link and changes scene at once.
        Do("wait 0.2");
        Assert.Equal("GamePromtion", Scene);
        Do("wait 0.1");
        Assert.Equal("LevelSelection", Scene);
        Open("GamePromtion");
        Do("tap GamePromotion.OnLater");
        Assert.Equal("LevelSelection", Scene);
    }
}
