// Stand-in for the Heyzap mediation SDK, an ad service that is not rebuilt: no network; it prints what
// it shows and tells the video listener what happens.
using UnityEngine;

namespace Heyzap {

    public static class HeyzapAds {
        public const int FLAG_NO_OPTIONS = 0;
        internal static bool started;

        public static void Start(string publisherId, int options) {
            started = true;
            Debug.Log("Heyzap started for " + publisherId);
        }

        public static void ShowMediationTestSuite() {
            Debug.Log("Heyzap mediation test suite shown");
        }
    }

    public static class HZVideoAd {
        public delegate void AdDisplayListener(string state, string tag);

        static AdDisplayListener listener;
        static bool available;

        public static void SetDisplayListener(AdDisplayListener displayListener) {
            listener = displayListener;
        }

        /// <summary>
        /// Fetch marks a video available and calls the listener at once in this stub, whereas
        /// Heyzap's SDK fetches over the network and answers later.
        /// </summary>
        public static void Fetch() {
            available = true;
            listener?.Invoke("available", string.Empty);
        }

        public static bool IsAvailable() {
            return available;
        }

        public static void Show() {
            available = false;
            listener?.Invoke("show", string.Empty);
        }
    }

    public static class HZInterstitialAd {
        public static bool IsAvailable() {
            return HeyzapAds.started;
        }

        public static void Show() {
            if (IsAvailable())
                Debug.Log("Heyzap interstitial shown");
        }
    }
}
