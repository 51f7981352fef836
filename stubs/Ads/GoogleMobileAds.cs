// Stand-in of the Google Mobile Ads SDK (not its code): no network. An ad loads on the next frame
// when its request names an id; a shown ad is used up and its events follow on the next frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    /// <summary>
    /// Reward carries no Type or Amount in this stub, unlike the Google Mobile Ads Reward, which
    /// reports both.
    /// </summary>
    public class Reward : EventArgs
    {
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Engine.Post(() => loaded = !string.IsNullOrEmpty(adUnitId));
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Debug.Log("ad: AdMob interstitial");
                Engine.Post(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
            }
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        private static RewardBasedVideoAd instance;
        private bool loaded;

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public static RewardBasedVideoAd Instance => instance ??= new RewardBasedVideoAd();

        internal static void Reset()
        {
            instance = null;
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Engine.Post(() => loaded = !string.IsNullOrEmpty(adUnitId));
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Debug.Log("ad: AdMob rewarded");
                Engine.Post(() =>
                {
                    OnAdRewarded?.Invoke(this, new Reward());
                    OnAdClosed?.Invoke(this, EventArgs.Empty);
                });
            }
        }
    }
}
