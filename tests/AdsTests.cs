/*
 * Checks the ad networks and the store through the Play harness: a test opens the menu scene,
 * calls AdsNetwork or taps Purchaser buttons, then reads the printed "ad shown", "purchase asked"
 * and similar lines and the saved PlayerPrefs values. Said() returns only what was printed since
 * its previous call, so a bare Said() clears output before the calls under test. EngineHost.Reset
 * starts a fresh stage inside one test; after it, no ad is ready until one is set up again, as the
 * Chartboost fallback stage relies on.
 */
using System.Linq;
using System.Text.RegularExpressions;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : Play
{
    [Fact]
    public void StartSetsUpEveryNetworkOnlyOnAPhone()
    {
        // On the default Android platform the menu shows an AdMob banner and readies Unity Ads and
        // both Chartboost placements.
        Open("MainMenu");
        Assert.Contains("ad shown: AdMob banner", Said());
        Assert.True(Advertisement.IsReady());
        Assert.True(Chartboost.hasInterstitial(CBLocation.HomeScreen) && Chartboost.hasRewardedVideo(CBLocation.HomeScreen));

        EngineHost.Reset();
        // RemoveAds saved as "Yes" before the scene opens only stops the banner; Unity Ads is
        // still readied.
        PlayerPrefs.SetString("RemoveAds", "Yes");
        Open("MainMenu");
        Assert.DoesNotContain("AdMob banner", Said());
        Assert.True(Advertisement.IsReady());

        EngineHost.Reset();
        // On a desktop platform no network is set up, so a later ad request prints nothing at all.
        EngineHost.platform = RuntimePlatform.LinuxPlayer;
        Open("MainMenu");
        Assert.DoesNotContain("AdMob banner", Said());
        Assert.False(Advertisement.IsReady() || Chartboost.hasInterstitial(CBLocation.HomeScreen));
        AdsNetwork.ShowNonIncentiveAd("unity");
        Assert.DoesNotContain("ad shown", Said());
    }

    [Fact]
    public void NonIncentiveAdShowsTheFirstReadyNetworkInTheGivenOrder()
    {
        Open("MainMenu");
        // Drops the startup banner line so each following Said() holds only the ad from the call
        // just before it.
        Said();
        AdsNetwork.ShowNonIncentiveAd("unity");
        Assert.Equal("ad shown: Unity Ads video", Said().Trim());
        AdsNetwork.ShowNonIncentiveAd("chartboost");
        Assert.Equal("ad shown: Chartboost interstitial at Home Screen", Said().Trim());
        AdsNetwork.ShowNonIncentiveAd("admob");
        Assert.StartsWith("ad shown: AdMob interstitial", Said());
        // The Said() below covers both this unknown name and the RemoveAds call, so neither may
        // print; with RemoveAds "Yes" even a ready Unity video is skipped.
        AdsNetwork.ShowNonIncentiveAd("other");
        PlayerPrefs.SetString("RemoveAds", "Yes");
        AdsNetwork.ShowNonIncentiveAd("unity");
        Assert.Equal("", Said());

        EngineHost.Reset();
        // After Reset only the Chartboost interstitial is cached, so asking for "unity" falls
        // through to Chartboost; below, with nothing cached, "chartboost" falls through to an
        // AdMob interstitial, giving the order unity, chartboost, admob.
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);
        AdsNetwork.ShowNonIncentiveAd("unity");
        Assert.StartsWith("ad shown: Chartboost", Said());
        EngineHost.Reset();
        AdsNetwork.ShowNonIncentiveAd("chartboost");
        Assert.StartsWith("ad shown: AdMob interstitial", Said());
    }

    [Fact]
    public void ClosedInterstitialLoadsTheNextWithTheOtherId()
    {
        Open("MainMenu");
        Said();
        AdsNetwork.ShowNonIncentiveAd("admob");
        AdsNetwork.ShowNonIncentiveAd("admob");
        AdsNetwork.ShowNonIncentiveAd("admob");
        // Captures the digit after INTERSTITIAL_ID_ in each of the three shown ads; ids must run
        // A, B, A, so every closed interstitial loads its successor with the other id.
        var ids = Regex.Matches(Said(), "INTERSTITIAL_ID_(\\d)");
        Assert.Equal(3, ids.Count);
        Assert.NotEqual(ids[0].Groups[1].Value, ids[1].Groups[1].Value);
        Assert.Equal(ids[0].Groups[1].Value, ids[2].Groups[1].Value);
    }

    [Fact]
    public void IncentiveAdRewardsOnceForAFinishedVideoOrAChartboostReward()
    {
        Open("MainMenu");
        int rewards = 0;
        // The event is static, so the handler is removed in finally to keep it from counting
        // rewards in later tests.
        AdsNetwork.AdReward count = () => rewards++;
        AdsNetwork.IncentiveAdReward += count;
        try
        {
            // A Unity video finishes by default and pays once; AnswerNext(Skipped) makes only the
            // next one report skipped, which pays nothing.
            AdsNetwork.ShowIncentiveAd("unity");
            Assert.Equal(1, rewards);
            Advertisement.AnswerNext(ShowResult.Skipped);
            AdsNetwork.ShowIncentiveAd("unity");
            Assert.Equal(1, rewards);
            Said();
            AdsNetwork.ShowIncentiveAd("chartboost");
            Assert.Equal(2, rewards);
            Assert.Contains("Chartboost rewarded video", Said());
            // An AdMob request pays no reward, so the count stays at 2.
            AdsNetwork.ShowIncentiveAd("admob");
            Assert.Equal(2, rewards);
        }
        finally { AdsNetwork.IncentiveAdReward -= count; }
    }

    [Fact]
    public void BannerShowsHidesAndIsDestroyed()
    {
        Open("MainMenu");
        Said();
        AdsNetwork.HideAdmobBanner();
        AdsNetwork.ShowAdmobBanner();
        AdsNetwork.DestroyAdmobBanner();
        // Hide, show and destroy must print one line each, in call order, for the banner id;
        // trimming each line drops any carriage return left by splitting on '\n'.
        Assert.Equal(new[] { "ad hidden: AdMob banner YOUR_ADMOB_BANNER_ID", "ad shown: AdMob banner YOUR_ADMOB_BANNER_ID", "ad destroyed: AdMob banner YOUR_ADMOB_BANNER_ID" },
            Said().Trim().Split('\n').Select(l => l.Trim()));
    }
}

public class StoreTests : Play
{
    [Fact]
    public void PurchasesAreAskedAndGrantNothingUnpaid()
    {
        Open("MainMenu");
        Said();
        // Without an approval both taps only ask the store; cash stays at its starting 520 and
        // RemoveAds stays unset or "No".
        Do("tap Purchaser.BuyConsumable lorvelix.cashpack1", "tap Purchaser.BuyNonConsumable lorvelix.removeads");
        Assert.Equal(2, Regex.Matches(Said(), "purchase asked: lorvelix").Count);
        Assert.Equal(520, PlayerPrefs.GetFloat(Constant._Cash, 520));
        Assert.Equal("No", PlayerPrefs.GetString("RemoveAds", "No"));
    }

    [Fact]
    public void PaidPurchasesGrantTheirCashOrRemoveAds()
    {
        Open("MainMenu");
        // Each ApproveNextPurchase lets only the next purchase pay: pack1 adds 5000 (520 to 5520),
        // pack2 adds 10000 (15520), pack3 adds 15000 (30520).
        UnityEngine.Purchasing.UnityPurchasing.ApproveNextPurchase();
        Do("tap Purchaser.BuyConsumable lorvelix.cashpack1");
        Assert.Equal(5520, PlayerPrefs.GetFloat(Constant._Cash));
        UnityEngine.Purchasing.UnityPurchasing.ApproveNextPurchase();
        Do("tap Purchaser.BuyConsumable lorvelix.cashpack2");
        Assert.Equal(15520, PlayerPrefs.GetFloat(Constant._Cash));
        UnityEngine.Purchasing.UnityPurchasing.ApproveNextPurchase();
        Do("tap Purchaser.BuyConsumable lorvelix.cashpack3");
        Assert.Equal(30520, PlayerPrefs.GetFloat(Constant._Cash));
        UnityEngine.Purchasing.UnityPurchasing.ApproveNextPurchase();
        // Remove-ads saves "Yes" and leaves cash alone.
        Do("tap Purchaser.BuyNonConsumable lorvelix.removeads");
        Assert.Equal("Yes", PlayerPrefs.GetString("RemoveAds"));
        Assert.Equal(30520, PlayerPrefs.GetFloat(Constant._Cash));
        // No approval precedes this tap, so it grants nothing and cash stays 30520.
        Do("tap Purchaser.BuyConsumable lorvelix.cashpack3");
        Assert.Equal(30520, PlayerPrefs.GetFloat(Constant._Cash));
    }
}
