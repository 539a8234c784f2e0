/*
 * Owns an interstitial ad and a bottom banner from Google Mobile Ads, in a single instance that
 * persists across scenes. Start fills in the Android ad unit ids, builds the banner and hides it
 * at once, so ShowBanner and HideBanner only toggle a view that already exists. Interstitials must
 * be loaded before they are shown: RequestInter0 has to run before ShowInter0, which does nothing
 * until the ad has loaded.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class Ads : MonoBehaviour {
    #region variable
    private string gameId;
    private string admobAdsId0, admobAdsId1;
    private string admobBannerAdsId;
    //-------------------
    string androidAdmobId0 = "ca-app-pub-0000000000000000/0000000000";
    readonly string iosAdmobId = string.Empty;
    
    //---------
    string androidBannerAds = "ca-app-pub-0000000000000000/0000000000";
    readonly string iosBannerAds = string.Empty;

    private InterstitialAd interstitial0, interstitial1;
    private BannerView bannerView;
    public static Ads Inst;
    #endregion

    private void Awake() {
        if (Inst == null) {
            Inst = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (Inst != this) {
            Destroy(this.gameObject);
        }
    }
    // Use this for initialization
    void Start () {
        admobAdsId0 = androidAdmobId0;
        admobBannerAdsId = androidBannerAds;
        RequestBanner(false);   //false = ด้านล่าง
        HideBanner();
    }

    /// <summary>
    /// Each call replaces bannerView with a new SmartBanner view at the top or bottom and starts
    /// loading it.
    /// </summary>
    private void RequestBanner(bool isTop) {
        if (isTop) {
            bannerView = new BannerView(admobBannerAdsId, AdSize.SmartBanner, AdPosition.Top);
        }
        else {
            bannerView = new BannerView(admobBannerAdsId, AdSize.SmartBanner, AdPosition.Bottom);
        }
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Needs the bannerView built in Start; before that it is null.
    /// </summary>
    public void HideBanner() {
        bannerView.Hide();
    }

    public void ShowBanner() {
        bannerView.Show();
    }
    //=======================
    public void RequestInter0() {
        // A new InterstitialAd is built for every request, and the reference to the previous one
        // is dropped.
        interstitial0 = new InterstitialAd(admobAdsId0);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial0.LoadAd(request);
    }

    public void ShowInter0() {
        if (interstitial0.IsLoaded()) {
            interstitial0.Show();
        }
    }
    
    public bool IsInterAds0_Available() {
        // Returns false rather than throwing when RequestInter0 has never been called.
        if (interstitial0 == null) {
            return false;
        }
        return interstitial0.IsLoaded();
    }

    
}
