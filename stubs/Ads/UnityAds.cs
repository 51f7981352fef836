// Stand-in of the Unity Ads SDK (not its code): no network. Initialising with a game id makes the
// placement ready on the next frame; a shown video is used up, reports Finished on the next frame
// and the next one is ready again.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool ready;

        public static void Initialize(string gameId, bool testMode)
        {
            Engine.Post(() => ready = !string.IsNullOrEmpty(gameId));
        }

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (ready)
            {
                ready = false;
                Debug.Log("ad: UnityAds " + placementId);
                Engine.Post(() =>
                {
                    showOptions.resultCallback?.Invoke(ShowResult.Finished);
                    ready = true;
                });
            }
        }

        internal static void Reset()
        {
            ready = false;
        }
    }
}
