// Stand-ins for Unity Ads (UnityEngine.Monetization, UnityEngine.Advertisements) and the standard
// assets' CrossPlatformInput namespace. No network: an ad that is shown is only printed.
using System;

namespace UnityEngine.Monetization
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public static class Monetization
    {
        public static bool isSupported => true;

        public static bool isInitialized { get; internal set; }

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        /// <summary>The placement's ad once Unity Ads is initialized, else null.</summary>
        public static PlacementContent GetPlacementContent(string placementId) => isInitialized ? new ShowAdPlacementContent(placementId) : null;
    }

    public class PlacementContent
    {
    }

    public class ShowAdCallbacks
    {
        public Action<ShowResult> finishCallback;
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        readonly string placementId;

        internal ShowAdPlacementContent(string placementId) => this.placementId = placementId;

        public void Show() => Debug.Log("[ad] Unity Ads " + placementId + " shown");

        /// <summary>The ad is watched to its end.</summary>
        public void Show(ShowAdCallbacks callbacks)
        {
            Show();
            callbacks.finishCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string placementId) => Monetization.Monetization.isInitialized;
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
    }
}
