// Stand-in of the Chartboost SDK (not its code): no network and no id. Its scene object's Start
// initialises it on the next frame; a cached video is ready on the next frame once initialised; a
// shown video is used up and completes on the next frame.
using System;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public class Chartboost : MonoBehaviour
    {
        private static bool initialized, cached;

        public static event Action<bool> didInitialize;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        private void Start()
        {
            Engine.Post(() =>
            {
                initialized = true;
                didInitialize?.Invoke(true);
            });
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            Engine.Post(() => cached = initialized);
        }

        public static bool hasRewardedVideo(CBLocation location) => cached;

        public static void showRewardedVideo(CBLocation location)
        {
            if (cached)
            {
                cached = false;
                Debug.Log("ad: Chartboost rewarded");
                Engine.Post(() => didCompleteRewardedVideo?.Invoke(location, 0));
            }
        }

        internal static void Reset()
        {
            initialized = cached = false;
            didInitialize = null;
            didCompleteRewardedVideo = null;
        }
    }
}
