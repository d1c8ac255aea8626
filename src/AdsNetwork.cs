/*
 * Puts several mobile ad SDKs (Unity Ads, Chartboost, Google Mobile Ads and AdColony) behind
 * static show methods and one static reward event. On Android or iOS, Start initializes Unity Ads,
 * caches a Chartboost interstitial and rewarded video at the home-screen location, hooks the
 * Chartboost reward callback, and loads an AdMob banner and interstitial. ShowNonIncentiveAd and
 * ShowIncentiveAd take a priority string, try that network first, then fall through to the next
 * one that reports an ad ready. Reward callbacks from Unity Ads, Chartboost and AdColony all raise
 * IncentiveAdReward, which listeners such as the boat shop subscribe to. The banner and
 * interstitial references are static, so the static show methods depend on Start having run first.
 */
using System;
using AdColony;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsNetwork : MonoBehaviour
{
	/// <summary>
	/// Parameterless signature for reward listeners; no amount is passed, so each subscriber
	/// decides what to grant.
	/// </summary>
	public delegate void AdReward ();

	/// <summary>
	/// Static event, so a subscriber stays referenced until it unsubscribes, as BoatPurchase does
	/// in OnDisable.
	/// </summary>
	public static event AdReward IncentiveAdReward;

	private static string unityGameId = "YOUR_UNITY_GAME_ID";

	private static string admobBannerId = "YOUR_ADMOB_BANNER_ID";

	private static string admobInterstitialId1 = "YOUR_ADMOB_INTERSTITIAL_ID_1";

	private static string admobInterstitialId2 = "YOUR_ADMOB_INTERSTITIAL_ID_2";

	/// <summary>
	/// Holds whichever of the two interstitial unit ids the last LoadAdmobInterstitial call picked.
	/// </summary>
	private static string admobInterstitialId = string.Empty;

	private static string adcolonyAppId = string.Empty;

	private static string adcolonyZone1Id = string.Empty;

	private static string adcolonyZone2Id = string.Empty;

	/// <summary>
	/// Counter that alternates the AdMob unit id. The first load raises it to 1 (odd) and uses id
	/// 2, the second raises it to 2 and uses id 1, and so on.
	/// </summary>
	private int switchAdmobInterstitialId;

	/// <summary>
	/// Stays null when the player has removed ads, because LoadAdmobBanner then creates nothing.
	/// </summary>
	private static BannerView bannerView;

	private static GoogleMobileAds.Api.InterstitialAd admobInterstitial;

	private static AdColony.InterstitialAd adcolonyAd1;

	private static AdColony.InterstitialAd adcolonyAd2;

	private void Start()
	{
		// Ad SDKs are started only in Android and iOS players; in the editor or on desktop nothing
		// is loaded.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			InitializeUnityAdvertisement ();
			CacheChartboostInterstitial ();
			CacheChartboostRewardedVideo ();
			SetupChartboostDelegate ();
			LoadAdmobBanner ();
			LoadAdmobInterstitial ();
		}
	}

	private void InitializeUnityAdvertisement()
	{
		if (Advertisement.isSupported) {
			// The second argument, false, leaves Unity Ads out of test mode.
			Advertisement.Initialize (unityGameId, false);
		}
	}

	private void CacheChartboostInterstitial()
	{
		// Pre-fetching here is what lets hasInterstitial report true later in ShowNonIncentiveAd.
		Chartboost.cacheInterstitial (CBLocation.HomeScreen);
	}

	private void CacheChartboostRewardedVideo()
	{
		Chartboost.cacheRewardedVideo (CBLocation.HomeScreen);
	}

	private void SetupChartboostDelegate()
	{
		// Chartboost reports rewarded-video completion through this static event rather than a
		// per-call callback.
		Chartboost.didCompleteRewardedVideo += HandleChartboostVideoReward;
	}

	private void LoadAdmobBanner()
	{
		// RemoveAds defaults to "No" when the key is absent, so a fresh install gets the banner;
		// any other stored value suppresses it.
		if (PlayerPrefs.GetString ("RemoveAds", "No").Equals ("No")) {
			bannerView = new BannerView (admobBannerId, AdSize.SmartBanner, AdPosition.TopLeft);
			AdRequest request = new AdRequest.Builder ().Build ();
			bannerView.LoadAd (request);
		}
	}

	public static void ShowAdmobBanner()
	{
		bannerView.Show ();
	}

	public static void HideAdmobBanner()
	{
		bannerView.Hide ();
	}

	public static void DestroyAdmobBanner()
	{
		bannerView.Destroy ();
	}

	private void LoadAdmobInterstitial()
	{
		switchAdmobInterstitialId++;
		if (switchAdmobInterstitialId % 2 == 0) {
			admobInterstitialId = admobInterstitialId1;
		} else {
			admobInterstitialId = admobInterstitialId2;
		}
		admobInterstitial = new GoogleMobileAds.Api.InterstitialAd (admobInterstitialId);
		AdRequest request = new AdRequest.Builder ().Build ();
		admobInterstitial.LoadAd (request);
		// The close handler is attached to each new ad, so every close destroys it and loads the
		// next one with the other unit id.
		admobInterstitial.OnAdClosed += HandleAdmobInterstitialOnAdClosed;
	}

	private void HandleAdmobInterstitialOnAdClosed (object sender, EventArgs args)
	{
		// The shown ad is destroyed before its replacement is created, so only one AdMob
		// interstitial is held at a time.
		admobInterstitial.Destroy ();
		LoadAdmobInterstitial ();
	}

	private void ConfigureAdcolonyAds()
	{
		AppOptions appOptions = new AppOptions ();
		appOptions.AdOrientation = AdOrientationType.AdColonyOrientationAll;
		string[] zones = new string[] {
			adcolonyZone1Id,
			adcolonyZone2Id
		};
		// Both zones must be listed here before ads can be requested for them.
		Ads.Configure (adcolonyAppId, appOptions, zones);
	}

	private void RequestAdcolonyAd()
	{
		// Zone 1 is requested without options, while zone 2 gets pre- and post-popups around the
		// ad.
		Ads.RequestInterstitialAd (adcolonyZone1Id, null);
		AdOptions adOptions = new AdOptions ();
		adOptions.ShowPrePopup = true;
		adOptions.ShowPostPopup = true;
		Ads.RequestInterstitialAd (adcolonyZone2Id, adOptions);
	}

	private void RegisterForAdcolonyAdsCallbacks()
	{
		// Loaded ads arrive asynchronously, and the zone id decides which static slot keeps each
		// one.
		Ads.OnRequestInterstitial += delegate(AdColony.InterstitialAd ad) {
			if (ad.ZoneId.Equals(adcolonyZone1Id)) {
				adcolonyAd1 = ad;
			} else if (ad.ZoneId.Equals(adcolonyZone2Id)) {
				adcolonyAd2 = ad;
			}
		};

		// Expiring and closed ads are replaced by re-requesting the same zone with null options,
		// so zone 2's refills carry no popup options.
		Ads.OnExpiring += delegate(AdColony.InterstitialAd ad) {
			Ads.RequestInterstitialAd(ad.ZoneId, null);
		};

		Ads.OnClosed += delegate(AdColony.InterstitialAd ad) {
			Ads.RequestInterstitialAd(ad.ZoneId, null);
		};

		// The success flag and amount are ignored; any grant raises the same reward event.
		Ads.OnRewardGranted += delegate(string zoneId, bool success, string name, int amount) {
			HandleAdcolonyVideoReward();
		};
	}

	/// <summary>
	/// Does nothing when ads were removed. An unknown priority shows nothing. Example: "chartboost"
	/// with no cached Chartboost interstitial but Unity Ads ready shows the Unity ad.
	/// </summary>
	public static void ShowNonIncentiveAd(string priority)
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (PlayerPrefs.GetString ("RemoveAds", "No").Equals ("No")) {
				if (priority.Equals ("unity")) {
					if (Advertisement.IsReady ()) {
						Advertisement.Show ();
					} else if (Chartboost.hasInterstitial (CBLocation.HomeScreen)) {
						Chartboost.showInterstitial (CBLocation.HomeScreen);
					} else if (admobInterstitial.IsLoaded ()) {
						admobInterstitial.Show ();
					}
				} else if (priority.Equals ("chartboost")) {
					if (Chartboost.hasInterstitial (CBLocation.HomeScreen)) {
						Chartboost.showInterstitial (CBLocation.HomeScreen);
					} else if (Advertisement.IsReady ()) {
						Advertisement.Show ();
					} else if (admobInterstitial.IsLoaded ()) {
						admobInterstitial.Show ();
					}
				} else if (priority.Equals ("admob")) {
					if (admobInterstitial.IsLoaded ()) {
						admobInterstitial.Show ();
					} else if (Advertisement.IsReady ()) {
						Advertisement.Show ();
					} else if (Chartboost.hasInterstitial (CBLocation.HomeScreen)) {
						Chartboost.showInterstitial (CBLocation.HomeScreen);
					}
				}
			}
		}
	}

	/// <summary>
	/// Rewarded ads ignore RemoveAds. Only Unity Ads and Chartboost are tried, so "admob" or any
	/// other priority shows nothing.
	/// </summary>
	public static void ShowIncentiveAd(string priority)
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (priority.Equals ("unity")) {
				if (Advertisement.IsReady ("rewardedVideo")) {
					ShowOptions options = new ShowOptions ();
					// Unity Ads delivers its result through this callback, while Chartboost
					// rewards come through the delegate wired in SetupChartboostDelegate.
					options.resultCallback = HandleUnityAdvertisementReward;
					Advertisement.Show ("rewardedVideo", options);
				}else if (Chartboost.hasRewardedVideo (CBLocation.HomeScreen)) {
					Chartboost.showRewardedVideo (CBLocation.HomeScreen);
				}
			} else if (priority.Equals ("chartboost")) {
				if (Chartboost.hasRewardedVideo (CBLocation.HomeScreen)) {
					Chartboost.showRewardedVideo (CBLocation.HomeScreen);
				} else if (Advertisement.IsReady ("rewardedVideo")) {
					ShowOptions options = new ShowOptions ();
					options.resultCallback = HandleUnityAdvertisementReward;
					Advertisement.Show ("rewardedVideo", options);
				}
			}
		}
	}

	private static void HandleUnityAdvertisementReward(ShowResult showResult)
	{
		// Skipped or failed results grant nothing.
		if(showResult != ShowResult.Finished)
		{
			return;
		}
		if (IncentiveAdReward != null) {
			IncentiveAdReward ();
		}
	}

	/// <summary>
	/// The location and reward amount are ignored.
	/// </summary>
	private static void HandleChartboostVideoReward(CBLocation location, int reward)
	{
		if (IncentiveAdReward != null) {
			IncentiveAdReward ();
		}
	}

	private void HandleAdcolonyVideoReward()
	{
		if (IncentiveAdReward != null) {
			IncentiveAdReward ();
		}
	}


}
