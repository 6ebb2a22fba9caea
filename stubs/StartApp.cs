// Stand-in for the StartApp SDK's wrapper, an ad service that is not rebuilt: no network; it prints
// what it does.
using UnityEngine;

namespace StartApp {

    public static class StartAppWrapper {
        public static void loadAd() {
            Debug.Log("StartApp interstitial loaded");
        }

        public static void showAd() {
            Debug.Log("StartApp interstitial shown");
        }
    }
}
