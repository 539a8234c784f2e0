// Stand-in for the Google Mobile Ads (AdMob) plug-in (GoogleMobileAds.Api): no ad network; an ad loads at once
// unless its ad unit id is empty or offline is set, and a shown rewarded video is always watched to the end.
using System;

namespace GoogleMobileAds.Api {
    public static class MobileAds {
        public static void Initialize(string appId) {
        }
    }

    public class AdRequest {
        public class Builder {
            public AdRequest Build() {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs {
        public string Message;
    }

    public class Reward : EventArgs {
        public string Type;
        public double Amount;
    }

    public class AdSize {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class Ad {
        protected readonly string adUnitId;
        protected bool loaded;
        public static bool offline;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected Ad(string adUnitId) {
            this.adUnitId = adUnitId;
        }

        protected void Load(string unitId) {
            // Loading ends inside this call, so OnAdLoaded or OnAdFailedToLoad fires before LoadAd
            // returns; the real plug-in loads in the background and raises them later.
            loaded = !offline && !string.IsNullOrEmpty(unitId);
            if (loaded) {
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
            else {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = offline ? "no network" : "no ad unit id" });
            }
        }

        public bool IsLoaded() {
            return loaded;
        }
    }

    public class InterstitialAd : Ad {
        public InterstitialAd(string adUnitId) : base(adUnitId) {
        }

        public void LoadAd(AdRequest request) {
            Load(adUnitId);
        }

        public void Show() {
            Console.WriteLine("AdMob: showing an interstitial");
            loaded = false;
        }
    }

    public class BannerView : Ad {
        public bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) {
        }

        public void LoadAd(AdRequest request) {
            Load(adUnitId);
        }

        public void Show() {
            Console.WriteLine("AdMob: banner shown");
            shown = true;
        }

        public void Hide() {
            shown = false;
        }
    }

    public class RewardBasedVideoAd : Ad {
        static RewardBasedVideoAd instance;
        public static RewardBasedVideoAd Instance => instance ??= new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<Reward> OnAdRewarded;

        RewardBasedVideoAd() : base(null) {
        }

        public void LoadAd(AdRequest request, string adUnitId) {
            Load(adUnitId);
        }

        /// <summary>
        /// Every event, the reward included, fires before Show returns; the real plug-in raises
        /// them as the video plays and closes.
        /// </summary>
        public void Show() {
            Console.WriteLine("AdMob: showing a rewarded video");
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
