// Stand-in for the Heyzap ads SDK. No network: an ad is available once the SDK is started and
// fetched, and an ad that is shown is only printed.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        internal static bool started;

        public static void Start(string publisherId, int flags)
        {
            started = true;
            Debug.Log("[ad] Heyzap started for " + publisherId);
        }

        public static void ShowMediationTestSuite() => Debug.Log("[ad] Heyzap mediation test suite shown");
    }

    /// <summary>One kind of full-screen ad: fetched, then shown once.</summary>
    class HZSlot
    {
        readonly string kind;
        bool available;

        internal HZSlot(string kind) => this.kind = kind;

        /// <summary>
        /// Becomes available immediately if started; the Heyzap SDK fetches over the network and an
        /// ad is ready only later.
        /// </summary>
        internal void Fetch() => available = HeyzapAds.started;

        internal bool IsAvailable() => available;

        internal void Show()
        {
            available = false;
            Debug.Log("[ad] Heyzap " + kind + " shown");
        }
    }

    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static readonly HZSlot slot = new HZSlot("interstitial");
        static AdDisplayListener listener;

        public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;

        public static void Fetch() => slot.Fetch();

        public static bool IsAvailable() => slot.IsAvailable();

        public static void Show()
        {
            slot.Show();
            // Show and hide are reported together at once; the Heyzap SDK sends hide only when the
            // ad is closed.
            listener?.Invoke("show", "default");
            listener?.Invoke("hide", "default");
        }
    }

    public static class HZVideoAd
    {
        static readonly HZSlot slot = new HZSlot("video");

        public static void Fetch() => slot.Fetch();

        public static bool IsAvailable() => slot.IsAvailable();

        public static void Show() => slot.Show();
    }

    public static class HZIncentivizedAd
    {
        static readonly HZSlot slot = new HZSlot("rewarded video");

        public static void Fetch() => slot.Fetch();

        public static bool IsAvailable() => slot.IsAvailable();

        public static void Show() => slot.Show();
    }

    public static class HZBannerAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static AdDisplayListener listener;

        public static void SetDisplayListener(AdDisplayListener displayListener) => listener = displayListener;
    }
}
