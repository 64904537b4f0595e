// Stand-in for the mobile-ads plugin (GoogleMobileAds.Api): an ad service that reaches no network.
// Loading an ad succeeds at once, showing it opens and closes it.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum Gender { Male }

    public enum AdPosition { Top }

    public class AdSize
    {
        public AdSize(int width, int height) { }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public readonly List<string> testDevices = new List<string>(), keywords = new List<string>();
        public readonly Dictionary<string, string> extras = new Dictionary<string, string>();
        public Gender gender;
        public DateTime birthday;
        public bool childDirected;

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string id) { request.testDevices.Add(id); return this; }
            public Builder AddKeyword(string keyword) { request.keywords.Add(keyword); return this; }
            public Builder SetGender(Gender gender) { request.gender = gender; return this; }
            public Builder SetBirthday(DateTime birthday) { request.birthday = birthday; return this; }
            public Builder TagForChildDirectedTreatment(bool value) { request.childDirected = value; return this; }
            public Builder AddExtra(string key, string value) { request.extras[key] = value; return this; }
            public AdRequest Build() { return request; }
        }
    }

    /// <summary>What every ad format shares: a request loads at once, Show opens and closes the ad.</summary>
    public class Ad
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) { }
    }

    public class NativeExpressAdView : Ad
    {
        public NativeExpressAdView(string adUnitId, AdSize size, AdPosition position) { }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        RewardBasedVideoAd() { }

        public void LoadAd(AdRequest request, string adUnitId) { LoadAd(request); }
    }
}
