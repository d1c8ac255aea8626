// Ad network stand-ins (Unity Ads, Chartboost, AdMob, AdColony): no ad service is reached. An ad is
// ready once its network is initialised or its ad cached or loaded; showing one writes a console
// line; a shown rewarded video reports that it was watched to the end unless a test asks otherwise.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;
        static ShowResult nextResult = ShowResult.Finished;

        public static bool isSupported => Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
        public static void Initialize(string gameId, bool testMode) => initialized = true;
        /// <summary>
        /// Any placement counts as ready as soon as Initialize has run, unlike Unity Ads, where
        /// readiness waits on an ad being loaded.
        /// </summary>
        public static bool IsReady() => initialized;
        public static bool IsReady(string placementId) => initialized;
        public static void Show() => Console.WriteLine("ad shown: Unity Ads video");

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad shown: Unity Ads " + placementId);
            ShowResult result = nextResult;
            nextResult = ShowResult.Finished;
            options?.resultCallback?.Invoke(result);
        }

        /// <summary>For a test: the result that the next shown video reports.</summary>
        public static void AnswerNext(ShowResult result) => nextResult = result;

        internal static void Reset() { initialized = false; nextResult = ShowResult.Finished; }
    }
}

namespace ChartboostSDK
{
    public sealed class CBLocation
    {
        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>(), videos = new HashSet<CBLocation>();

        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void cacheInterstitial(CBLocation location) => interstitials.Add(location);
        public static void cacheRewardedVideo(CBLocation location) => videos.Add(location);
        public static bool hasInterstitial(CBLocation location) => interstitials.Contains(location);
        public static bool hasRewardedVideo(CBLocation location) => videos.Contains(location);

        public static void showInterstitial(CBLocation location)
        {
            if (hasInterstitial(location)) Console.WriteLine("ad shown: Chartboost interstitial at " + location);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!hasRewardedVideo(location)) return;
            Console.WriteLine("ad shown: Chartboost rewarded video at " + location);
            // Completion is reported at once with a fixed reward of 1, unlike Chartboost, which
            // reports it after the video plays.
            didCompleteRewardedVideo?.Invoke(location, 1);
        }

        internal static void Reset() { interstitials.Clear(); videos.Clear(); didCompleteRewardedVideo = null; }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { TopLeft }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) => Console.WriteLine("ad shown: AdMob banner " + adUnitId);
        public void Show() => Console.WriteLine("ad shown: AdMob banner " + adUnitId);
        public void Hide() => Console.WriteLine("ad hidden: AdMob banner " + adUnitId);
        public void Destroy() => Console.WriteLine("ad destroyed: AdMob banner " + adUnitId);
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Destroy() => loaded = false;

        /// <summary>Shows the ad, which the player then closes.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("ad shown: AdMob interstitial " + adUnitId);
            // OnAdClosed fires inside Show itself, unlike AdMob, which raises it later when the
            // player closes the ad.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace AdColony
{
    public class AppOptions
    {
        public AdOrientationType AdOrientation;
    }

    public class AdOptions
    {
        public bool ShowPrePopup, ShowPostPopup;
    }

    public class InterstitialAd
    {
        public string ZoneId;
    }

    public static class Ads
    {
        public static event Action<InterstitialAd> OnRequestInterstitial, OnExpiring, OnClosed;
        public static event Action<string, bool, string, int> OnRewardGranted;

        /// <summary>
        /// Does nothing, unlike AdColony, which sets up the SDK for the zones.
        /// </summary>
        public static void Configure(string appId, AppOptions options, string[] zoneIds) { }

        public static void RequestInterstitialAd(string zoneId, AdOptions options) =>
            OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId });
    }
}
