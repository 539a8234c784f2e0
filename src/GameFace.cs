/*
 * UI controller for the game scene, made of setters that update texts and toggle panels, plus
 * button handlers. The singleton is not kept across scenes, so each load of the scene brings its
 * own Inst. Handlers check GameScene.Inst.TouchState() before acting. Opening a popup turns touch
 * off through SetTouchToggle(false) and closing it turns touch back on, so input to the board
 * stays blocked while a popup is up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameFace : MonoBehaviour {
    #region variable
    public Text txtWordShown;
    public GameObject shownImg;
    public Text txtSlide;
    public Text txtCoin;
    public GameObject btnHint;
    public GameObject bgCoin;
    public GameObject coinIcon;
    //========================
    public GameObject canvasResult;
    public Text txtLevel;
    public Text txtResult;
    public Text txtCoinBonus;
    public Image imgCoinIcon;
    //-------------
    public GameObject canvasHint;
    public Text txtMess;
    public GameObject canvasWatchVid;
    public static GameFace Inst;
    #endregion

    private void Awake() {
        if (Inst == null) {
            Inst = this;
        }
        else if (Inst != this) {
            Destroy(this.gameObject);
        }
    }
    // Use this for initialization
    void Start () {

    }

    #region Set Visible and Text

    public void SetShownImgVisible(bool b) {
        shownImg.SetActive(b);
    }

    public void SetTxtWordShown(string txt) {
        txtWordShown.text = txt;
    }
    //-------------
    public void SetTxtSlide(string txt) {
        txtSlide.text = txt;
    }

    public void SetTxtSlideVisible(bool b) {
        txtSlide.gameObject.SetActive(b);
    }
    //-------------
    public void SetTxtCoin(string txt) {
        txtCoin.text = txt;
    }

    public void SetCanvasResultVisible(bool b) {
        canvasResult.SetActive(b);
    }
    //------------
    public void SetTxtLevel(string txt) {
        txtLevel.text = txt;
    }
    //---------
    public void SetTxtResult(string txt) {
        txtResult.text = txt;
    }
    //---------------
    public void SetBgCoinVisible(bool b) {
        bgCoin.SetActive(b);
    }
    //----------------
    public void SetBtnHintVisible(bool b) {
        btnHint.SetActive(b);
    }
    #endregion
    #region OnClick

    public void BtnRate() {
        Common.ClickSound();
        Common.Rate();
    }

    public void BtnNext() {
        //---------
        Common.ClickSound();
        // Loads the scene by name, so LevelScene must be in the build settings.
        SceneManager.LoadScene("LevelScene");
    }
    //--------
    public void BtnMoreCoin() {
        // Ignored while touch is off, which also keeps the popup from opening twice.
        if (GameScene.Inst.TouchState()) {
            Common.ClickSound();
            canvasWatchVid.SetActive(true);
            GameScene.Inst.SetTouchToggle(false);             
        }
    }

    public void BtnWatchClose() {
        Common.ClickSound();
        canvasWatchVid.SetActive(false);
        GameScene.Inst.SetTouchToggle(true);
    }

    public void BtnWatch() {
        Common.ClickSound();
        // Common.CallRewardVid decides which ad network is used.
        Common.CallRewardVid();
    }

    /// <summary>
    /// Only hides the panel; it does not call SetTouchToggle.
    /// </summary>
    public void WatchVidDone() {
        canvasWatchVid.SetActive(false);
    }
    //---------
    public void BtnHint() {
        if (GameScene.Inst.TouchState()) {
            // A missing coin key reads as 0. With COIN_PRICE at 50, holding 49 coins opens the
            // not-enough-coins popup while holding 50 runs GameScene.Hint.
            int val = Common.GetInt(Common.KEY_COIN);
            if (val >= Common.COIN_PRICE) {
                GameScene.Inst.Hint();
            }
            else {
                GameScene.Inst.SetTouchToggle(false);
                canvasHint.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Closes the not-enough-coins popup and turns touch back on.
    /// </summary>
    public void BtnHintClose() {			//หน้า popup เหรียญไม่พอ
        Common.ClickSound();
        GameScene.Inst.SetTouchToggle(true);
        canvasHint.SetActive(false);
    }
    /// <summary>
    /// Does the same as BtnHintClose.
    /// </summary>
    public void BtnHintOk() {
        Common.ClickSound();
        GameScene.Inst.SetTouchToggle(true);
        canvasHint.SetActive(false);
    }

    #endregion
}
