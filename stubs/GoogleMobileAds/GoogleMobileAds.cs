// Stand-in for the AdMob plug-in (GoogleMobileAds.Api), an ad service: every load succeeds at once
// and raises OnAdLoaded; a show prints the ad and uses it up; a shown rewarded ad rewards; an
// interstitial stays on screen until the host closes it.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void SetiOSAppPauseOnBackground(bool pause) { }
        public static void Initialize(string appId) { Console.WriteLine("[ads] AdMob started"); }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize { public static readonly AdSize IABBanner = new AdSize(); }
    public enum AdPosition { Bottom }
    public class AdFailedToLoadEventArgs : EventArgs { public string Message = ""; }
    public class AdErrorEventArgs : EventArgs { public string Message = ""; }
    public class Reward : EventArgs { public string Type = "reward"; public double Amount = 1; }

    // What the three kinds of ad share: an ad unit that loads at once.
    public class AdUnit
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        protected readonly string adUnitId;
        protected bool loaded;
        public AdUnit(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; OnAdLoaded?.Invoke(this, EventArgs.Empty); }
        public void Destroy() { loaded = false; }

        protected bool UseUp(string kind)
        {
            if (loaded)
                Console.WriteLine("[ads] AdMob " + kind + " shown: " + adUnitId);
            bool shown = loaded;
            loaded = false;
            return shown;
        }
    }

    public class BannerView : AdUnit
    {
        bool visible;
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { }
        public void Show() { visible = loaded; Console.WriteLine("[ads] AdMob banner shown: " + visible); }
        public void Hide() { visible = false; }
    }

    public class InterstitialAd : AdUnit
    {
        public event EventHandler<EventArgs> OnAdClosed;
        public InterstitialAd(string adUnitId) : base(adUnitId) { }
        public bool IsLoaded() { return loaded; }
        public void Show() { UseUp("interstitial"); }

        // The host's call: the player closes the ad on screen.
        public void Close() { OnAdClosed?.Invoke(this, EventArgs.Empty); }
    }

    public class RewardedAd : AdUnit
    {
        public event EventHandler<Reward> OnUserEarnedReward;
        public RewardedAd(string adUnitId) : base(adUnitId) { }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (UseUp("rewarded ad"))
                OnUserEarnedReward?.Invoke(this, new Reward());
        }
    }
}
