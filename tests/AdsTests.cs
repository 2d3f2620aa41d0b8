using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests : World
{
    [Fact]
    public void OneInstancePicksANetworkWithFallbackAndRewardsAFinishedView()
    {
        Host.Load("Welcome");
        Ads ads = Ads.instance;
        Host.Load("Welcome");
        Host.Step();
        Assert.Same(ads, Ads.instance);

        // A shown interstitial stays up until it is closed; then a fresh one loads.
        InterstitialAd shown = ads.AdmobGameOverAD;
        ads.ShowAdmobGameOverAD();
        Assert.Same(shown, ads.AdmobGameOverAD);
        shown.Close();
        Assert.True(ads.HasAdmobAD());

        // AdMob leads at 1; once its interstitial is used up, Unity's ad is the fallback.
        ads.ShowAdmobADValue = 1;
        ads.ShowExitAD();
        Assert.False(ads.HasAdmobAD());
        Assert.True(ads.HasAD());
        ads.ShowExitAD();
        Assert.False(ads.HasAD());

        int rewards = 0;
        Ads.RewardedHandle reward = () => rewards++;
        Ads.OnSuccessRewarded += reward;
        ads.RequestAdmobRewardedAD();
        ads.ShowRewardedAD();
        ads.ShowAdmobADValue = 0;
        ads.ShowRewardedAD();
        Ads.OnSuccessRewarded -= reward;
        Assert.Equal(2, rewards);

        ads.ShowBanner();
        Assert.False(ads.isBannerShowing);
        ads.RequestAdmobBanner();
        ads.HideBanner();
        Assert.False(ads.isBannerShowing);
        ads.ShowBanner();
        Assert.True(ads.isBannerShowing);
    }
}
