/*
 * Shows a Unity Ads rewarded video and passes its outcome to Common: a finished video goes to
 * RewardSuccess and a failed one to RewardFail. Awake keeps one instance across scene loads.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class RewardAds : MonoBehaviour {

    #region variable
    public static RewardAds instance;
    //---------------------
    string androidGameId = "0000000";
    string rewardedPlacementId = "rewardedVideo";
    #endregion

    private void Awake() {
        if (instance == null) {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (instance != this) {
            Destroy(this.gameObject);
        }
    }

    void Start () {
        Advertisement.Initialize(androidGameId);
    }

    public void CallRewarded() {
        // When the placement is not ready, nothing is shown and no callback comes.
        if (Advertisement.IsReady(rewardedPlacementId)) {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewardedPlacementId, options);
        }
    }

    private void HandleShowResult(ShowResult result) {
        // A skipped video matches neither branch and gives nothing.
        if (result == ShowResult.Finished) {
            Common.RewardSuccess();
        }
        else if (result == ShowResult.Failed) {
            Common.RewardFail();
        }
    }
}
