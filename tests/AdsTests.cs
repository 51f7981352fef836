using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests
{
    [Fact]
    public void RewardedVideosFollowTheChainAndEachRewardGivesCoins()
    {
        Game.Start();
        Game.Menu();

        // Each call shows one rewarded ad and moves to the next network, so four calls walk the
        // chain in order.
        string shown = Game.Run("click Ads ShowRewardedVideo", "click Ads ShowRewardedVideo", "click Ads ShowRewardedVideo", "click Ads ShowRewardedVideo");
        Assert.Equal(new[] { "ad: AdMob rewarded", "ad: UnityAds rewardedVideo", "ad: AppLovin rewarded", "ad: AdColony rewarded" }, shown.Trim().Split('\n'));

        // A finished rewarded ad pays 100 coins, so four give 400; the total is read after one
        // frame.
        Game.Run("frames 1");
        Assert.Equal(400, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("400", Game.Text("Coins"));
    }

    [Fact]
    public void RewardedChainSkipsNetworksWithNoAdAndShowsTheNoAdsPanelWhenNoneIsReady()
    {
        Game.Start();
        AdvertisementsManager manager = Game.Get<AdvertisementsManager>("Ads");
        // With these IDs empty, those networks have no ad. The chain skips them and serves the
        // next two. With none left, the call prints nothing and shows the No Ads Panel instead.
        manager.AdMobRewardedVideoID_1 = "";
        manager.UnityGameId = "";
        manager.AdColonyAppID = "";
        Game.Menu();

        Assert.Equal("ad: AppLovin rewarded", Game.Run("click Ads ShowRewardedVideo").Trim());
        Assert.Equal("ad: Chartboost rewarded", Game.Run("click Ads ShowRewardedVideo").Trim());
        Assert.False(Game.Shown("No Ads Panel"));
        Assert.Equal("", Game.Run("click Ads ShowRewardedVideo"));
        Assert.True(Game.Shown("No Ads Panel"));
    }

    [Fact]
    public void OnlyAFinishedUnityAdsVideoRewards()
    {
        Game.Start();
        Game.Menu();
        // The handler is private, so it is reached by reflection.
        MethodInfo result = typeof(AdvertisementsManager).GetMethod("AdCallbackhandler", BindingFlags.Instance | BindingFlags.NonPublic);

        // Skipped and Failed pay nothing; only Finished adds 100.
        result.Invoke(AdvertisementsManager.instance, new object[] { ShowResult.Skipped });
        result.Invoke(AdvertisementsManager.instance, new object[] { ShowResult.Failed });
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        result.Invoke(AdvertisementsManager.instance, new object[] { ShowResult.Finished });
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void EveryThirdRestartShowsTheReloadInterstitial()
    {
        Game.Play("Runner");

        // Only every third restart shows the ad: restarts 1–2 and 4–5 print none, 3 and 6 print
        // one. "frames 2" lets the reloaded scene start before the next click.
        Assert.DoesNotContain("ad:", Game.Run("click _GameManager RestartRun", "frames 2", "click _GameManager RestartRun", "frames 2"));
        Assert.Equal("ad: AdMob interstitial", Game.Run("click _GameManager RestartRun", "frames 2").Trim());
        Assert.DoesNotContain("ad:", Game.Run("click _GameManager RestartRun", "frames 2", "click _GameManager RestartRun", "frames 2"));
        Assert.Equal("ad: AdMob interstitial", Game.Run("click _GameManager RestartRun", "frames 2").Trim());
    }

    [Fact]
    public void ExitToMenuStartsTheRestartCountAgain()
    {
        Game.Play("Runner");

        // Two restarts, a trip to the menu, then two more. If the count had carried over, the ad
        // would have come on the third restart here; it comes on the fifth instead.
        string printed = Game.Run("click _GameManager RestartRun", "frames 2", "click _GameManager RestartRun", "frames 2",
            "click _GameManager ExitToMenu", "frames 2", "click MainMenu PlayGame Runner", "frames 2",
            "click _GameManager RestartRun", "frames 2", "click _GameManager RestartRun", "frames 2");
        Assert.DoesNotContain("ad:", printed);
        Assert.Contains("ad:", Game.Run("click _GameManager RestartRun"));
    }

    [Fact]
    public void InterstitialChainsSkipNetworksWithNoAdReady()
    {
        Game.Start();
        AdvertisementsManager manager = Game.Get<AdvertisementsManager>("Ads");
        // Both interstitial IDs empty leave that network with no ad at the start of every chain.
        manager.AdMobInterstitialID_1 = "";
        manager.AdMobInterstitialID_2 = "";

        // AppLovin has nothing preloaded yet: the splash asks it to load and moves on to Appnext.
        Assert.Contains("ad: Appnext interstitial", Game.Menu());
        // By the third restart AppLovin has an ad loaded, so it serves before the network after
        // it.
        Game.Run("click MainMenu PlayGame Runner", "frames 2", "click _GameManager RestartRun", "frames 2", "click _GameManager RestartRun", "frames 2");
        Assert.Equal("ad: AppLovin interstitial", Game.Run("click _GameManager RestartRun").Trim());
    }
}
