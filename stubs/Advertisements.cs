// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), an ad service that is not rebuilt:
// no network; it prints what it shows.
namespace UnityEngine.Advertisements {

    public static class Advertisement {
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; private set; }

        public static void Initialize(string appId, bool testMode) {
            isInitialized = true;
            Debug.Log("Unity Ads initialized for " + appId);
        }

        public static bool IsReady() {
            return isInitialized;
        }

        public static void Show() {
            Debug.Log("Unity Ads interstitial shown");
        }
    }
}
