// Stand-in of the AdColony SDK (not its code): no network. Configuring with an app id makes its
// zones ready on the next frame; a request for a zone answers with an ad on the next frame. Its
// zone is a rewarded one: a shown ad is used up, then opened, reward and closed follow.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdColony
{
    public enum AdOrientationType { AdColonyOrientationAll }

    public class AppOptions
    {
        public AdOrientationType AdOrientation;
    }

    public class AdOptions
    {
        public bool ShowPrePopup;
        public bool ShowPostPopup;
    }

    public class Zone
    {
    }

    public class InterstitialAd
    {
        internal string zoneId;
        internal bool shown;
    }

    public static class Ads
    {
        public static event Action<List<Zone>> OnConfigurationCompleted;
        public static event Action<InterstitialAd> OnRequestInterstitial;
        public static event Action OnRequestInterstitialFailed;
        public static event Action<InterstitialAd> OnOpened;
        public static event Action<InterstitialAd> OnClosed;
        public static event Action<InterstitialAd> OnExpiring;
        public static event Action<string, bool, string, int> OnRewardGranted;
        public static event Action<string, string> OnCustomMessageReceived;

        public static void Configure(string appId, AppOptions appOptions, string[] zoneIds)
        {
            Engine.Post(() =>
            {
                List<Zone> zones = new List<Zone>();
                foreach (string zoneId in zoneIds)
                {
                    if (!string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(zoneId))
                    {
                        zones.Add(new Zone());
                    }
                }
                OnConfigurationCompleted?.Invoke(zones);
            });
        }

        public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
        {
            Engine.Post(() =>
            {
                if (string.IsNullOrEmpty(zoneId))
                {
                    OnRequestInterstitialFailed?.Invoke();
                }
                else
                {
                    OnRequestInterstitial?.Invoke(new InterstitialAd { zoneId = zoneId });
                }
            });
        }

        public static void ShowAd(InterstitialAd ad)
        {
            if (!ad.shown)
            {
                ad.shown = true;
                Debug.Log("ad: AdColony rewarded");
                Engine.Post(() =>
                {
                    OnOpened?.Invoke(ad);
                    // The reward here always has an empty name and an amount of 0, whatever the
                    // zone, while the AdColony SDK reports the reward configured for the zone.
                    OnRewardGranted?.Invoke(ad.zoneId, true, "", 0);
                    OnClosed?.Invoke(ad);
                });
            }
        }

        internal static void Reset()
        {
            OnConfigurationCompleted = null;
            OnRequestInterstitial = null;
            OnRequestInterstitialFailed = null;
            OnOpened = null;
            OnClosed = null;
            OnExpiring = null;
            OnRewardGranted = null;
            OnCustomMessageReceived = null;
        }
    }
}
