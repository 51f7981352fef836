// Stand-in of the Appnext SDK (not its code): no network. An interstitial loads on the next frame
// when it names a placement id; a shown one is used up, then opened and closed follow.
using System;
using UnityEngine;

namespace appnext
{
    public class Ad
    {
    }

    public class Interstitial : Ad
    {
        private readonly string placementId;
        private bool loaded;

        public event Action<Ad> onAdLoadedDelegate;
        public event Action<Ad> onAdOpenedDelegate;
        public event Action<Ad> onAdClosedDelegate;
        public event Action<Ad, string> onAdErrorDelegate;

        public Interstitial(string placementId)
        {
            this.placementId = placementId;
        }

        public void loadAd()
        {
            Engine.Post(() =>
            {
                loaded = !string.IsNullOrEmpty(placementId);
                if (loaded)
                {
                    onAdLoadedDelegate?.Invoke(this);
                }
                else
                {
                    onAdErrorDelegate?.Invoke(this, "no placement id");
                }
            });
        }

        public void showAd()
        {
            if (loaded)
            {
                loaded = false;
                Debug.Log("ad: Appnext interstitial");
                Engine.Post(() =>
                {
                    onAdOpenedDelegate?.Invoke(this);
                    onAdClosedDelegate?.Invoke(this);
                });
            }
        }
    }
}
