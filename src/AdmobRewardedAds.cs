/*
 * Keeps one rewarded-video ad that persists across scenes, through the Google Mobile Ads
 * RewardBasedVideoAd singleton, and reports what happens to it to Common. Start initializes the
 * SDK, attaches every event handler and requests the first ad. CallAdmobReward shows a loaded ad
 * or starts a new request. A granted reward goes to Common.RewardSuccess and a failed load to
 * Common.RewardFail. Closing an ad triggers the next request, so one is usually ready for the
 * following call.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class AdmobRewardedAds : MonoBehaviour {

    #region variable
    private RewardBasedVideoAd rewardBasedVideo;
    public static AdmobRewardedAds Inst;
    //---------------------
    string androidAppId = "ca-app-pub-0000000000000000~0000000000";
    string androidAdmobRewardId = "ca-app-pub-0000000000000000/0000000000";
    #endregion

    /// <summary>
    /// The first instance becomes Inst and survives scene loads; any later copy destroys its own
    /// GameObject, so only one set of ad handlers stays subscribed.
    /// </summary>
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
        MobileAds.Initialize(androidAppId);
        // RewardBasedVideoAd.Instance is shared, so the handlers below are attached to the same
        // object that every caller uses.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        RequestRewardBasedVideo();
    }

    void RequestRewardBasedVideo()              //มีการ request หลายหน
    {
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, androidAdmobRewardId);
    }

    public void CallAdmobReward()
    {
        // When no ad is ready the call only starts a load and shows nothing, so the user must
        // trigger it again once OnAdLoaded has fired.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            RequestRewardBasedVideo();
        }
    }

    // ============ Set Event
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
        Common.RewardFail();
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
        // Loading the next ad here lets a later CallAdmobReward show it at once.
        RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print("HandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type);
        // Reports the grant to Common, which raises the stored reward count and informs GameScene.
        Common.RewardSuccess();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }
}
