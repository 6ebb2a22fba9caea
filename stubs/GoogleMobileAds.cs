// Stand-in for the Google Mobile Ads (AdMob) plugin's GoogleMobileAds.Api, an ad service that is not
// rebuilt: no network; it prints what it shows. AdFailedToLoadEventArgs is the project's own.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

    public enum AdPosition { Top, Bottom }

    public class AdSize {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest {
        public class Builder {
            public AdRequest Build() {
                return new AdRequest();
            }
        }
    }

    public class BannerView {
        readonly AdPosition position;
        bool loaded, shown = true;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
            this.position = position;
        }

        public void LoadAd(AdRequest request) {
            loaded = true;
            Report();
        }

        public void Show() {
            shown = true;
            Report();
        }

        public void Hide() {
            shown = false;
            Report();
        }

        void Report() {
            Debug.Log("AdMob banner at " + position + ": " + (loaded ? "loaded" : "not loaded") + ", " + (shown ? "shown" : "hidden"));
        }
    }

    /// <summary>
    /// Answers a load on the next frame, as a network answers later: loaded where the ad unit id is set.
    /// </summary>
    public class InterstitialAd {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) {
            Player.nextFrame.Add(() => {
                loaded = !string.IsNullOrEmpty(adUnitId);
                if (loaded)
                    OnAdLoaded?.Invoke(this, EventArgs.Empty);
                else
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
            });
        }

        public bool IsLoaded() {
            return loaded;
        }

        public void Show() {
            if (loaded)
                Debug.Log("AdMob interstitial " + adUnitId + " shown");
        }
    }
}
