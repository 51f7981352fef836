// Stand-in of the AppLovin SDK's plug-in (not its code): no network and no id. Ads load on the
// next frame once the SDK is initialised; a shown ad is used up, and the rewarded video's events
// reach the listener object through SendMessage on the next frame.
using UnityEngine;

public static class AppLovin
{
    private static bool initialized, interstitialReady, rewardedReady;
    private static string listener;

    public static void InitializeSdk()
    {
        Engine.Post(() => initialized = true);
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        listener = gameObjectName;
    }

    public static void PreloadInterstitial()
    {
        Engine.Post(() => interstitialReady = initialized);
    }

    public static void LoadRewardedInterstitial()
    {
        Engine.Post(() => rewardedReady = initialized);
    }

    public static bool HasPreloadedInterstitial() => interstitialReady;

    public static bool IsIncentInterstitialReady() => rewardedReady;

    public static void ShowInterstitial(string placement)
    {
        if (interstitialReady)
        {
            interstitialReady = false;
            Debug.Log("ad: AppLovin interstitial");
        }
    }

    public static void ShowRewardedInterstitial(string placement)
    {
        if (rewardedReady)
        {
            rewardedReady = false;
            Debug.Log("ad: AppLovin rewarded");
            Engine.Post(() =>
            {
                Send("REWARDAPPROVEDINFO");
                Send("HIDDENREWARDED");
            });
        }
    }

    internal static void Reset()
    {
        initialized = interstitialReady = rewardedReady = false;
    }

    private static void Send(string ev)
    {
        GameObject.Find(listener)?.SendMessage("onAppLovinEventReceived", ev);
    }
}
