/*
 * Loads the current level's line of the word list into words and keeps a touch flag and a hint
 * count. A hint charges Common.COIN_PRICE for one more letter of the first word, and a reward adds
 * Common.COIN_HINT. Each coin change is saved through Common and shown through GameFace.Inst.
 */
using UnityEngine;

public class GameScene : MonoBehaviour {

    #region variable
    public TextAsset wordList;
    private string[] words;             //คำของด่านนี้
    private int hintCount;
    private bool isTouch = true;
    public static GameScene Inst;
    #endregion

    private void Awake() {
        if (Inst == null) {
            Inst = this;
        }
        else if (Inst != this) {
            Destroy(this.gameObject);
        }
    }

    void Start () {
        string[] wrdLines = wordList.text.Split(new char[] { '\n' });
        // The saved level picks a zero-based line, and an index past the last line throws; the
        // carriage return left by CRLF line ends is stripped, so level 1 reading "ear,are,era\r"
        // gives the words ear, are and era.
        string line = wrdLines[Common.GetInt(Common.KEY_CURR_LEVEL)].Replace("\r", string.Empty);
        words = line.Split(new char[] { ',' });
        GameFace.Inst.SetTxtCoin(Common.GetInt(Common.KEY_COIN).ToString());
    }

    public bool TouchState() {
        return isTouch;
    }

    public void SetTouchToggle(bool b) {
        isTouch = b;
    }

    public void RewardSuccess() {
        int coin = Common.GetInt(Common.KEY_COIN) + Common.COIN_HINT;
        Common.SetInt(Common.KEY_COIN, coin);
        GameFace.Inst.SetTxtCoin(coin.ToString());
        GameFace.Inst.WatchVidDone();
        SetTouchToggle(true);
    }

    public void Hint() {
        // Once hintCount reaches the first word's length, no coin is taken but the word is shown
        // again; for ear, three hints cost and a fourth is free.
        if (hintCount < words[0].Length) {
            int coin = Common.GetInt(Common.KEY_COIN) - Common.COIN_PRICE;
            Common.SetInt(Common.KEY_COIN, coin);
            GameFace.Inst.SetTxtCoin(coin.ToString());
            hintCount++;
        }
        GameFace.Inst.SetTxtWordShown(words[0].Substring(0, hintCount));
        GameFace.Inst.SetShownImgVisible(true);
    }
}
