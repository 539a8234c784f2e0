/*
 * Static helpers shared by the whole game: PlayerPrefs keys and tuning constants, sprite spawning,
 * random background letters, and shortcuts for sound, ads and rating, plus a word-list measurer.
 * Most methods forward to the persistent singletons AudioPlay.Inst, Ads.Inst,
 * AdmobRewardedAds.Inst and RewardAds.instance, so those objects must already exist when they are
 * called. Saved values go through SetInt and SetStr, which write to disk on every call. Rewarded
 * video alternates between two ad providers according to the stored reward count, and
 * RewardSuccess hands a granted reward on to GameScene.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Common : MonoBehaviour {

    #region variable

    public static string KEY_CURR_LEVEL = "CURR_LEVEL";
    public static string KEY_MAX_REACH_LEVEL = "MAX_REACH_LEVEL";
    public static string KEY_COIN = "COIN";
    public static string KEY_FIRST_PLAY = "FIRST_PLAY";
    public static string KEY_REWARD_COUNT = "REWARD_COUNT";
    public static string KEY_ADS_SHOW_COUNT = "ADS_SHOW_COUNT";
    public static string KEY_CURR_TYPE = "CURR_TYPE";
    public static string KEY_CURR_MAX_LEVEL = "CURR_MAX_LEVEL";
    public static string KEY_CURR_TITLE = "CURR_TITLE";
    //---------
    public static string[] KEY_MAX_REACH_ARR = new string[] {
        "MAX_REACH_LEVEL_0","MAX_REACH_LEVEL_1", "MAX_REACH_LEVEL_2", "MAX_REACH_LEVEL_3",
        "MAX_REACH_LEVEL_4","MAX_REACH_LEVEL_5", "MAX_REACH_LEVEL_6", "MAX_REACH_LEVEL_7",
        "MAX_REACH_LEVEL_8","MAX_REACH_LEVEL_9", "MAX_REACH_LEVEL_10", "MAX_REACH_LEVEL_11"};

    //--------
    public static int COIN_BONUS = 10;
    public static int COIN_EXTRA_BONUS = 10;
    public static int COIN_PRICE = 50;
    public static int COIN_HINT = 50;

    public static int MAX_LEVEL = 1537;
    //---------------------
    public static float TOP_Y = 0.96f;
    public static float BOT_Y = 0.66f;
    public static float MIDDLE_Y = 0.55f;
    public static float  FILL_L_SC = 0.97f;
    public static float SHOW_L_SC = 0.7f;
    public static int LETTER_ZORDER = 10;
    public static float FILL_SCALE = 0.9f;
    //---------
    public static string[] alphaStrs = { "a", "b", "c", "d",
                                         "e", "f", "g", "h",
                                         "i", "j", "k", "l",
                                         "m", "n", "o", "p",
                                         "q", "r", "s", "t",
                                         "u", "v", "w", "x",
                                         "y", "z" };

    //--------
    public static Color32 normalColor = new Color32(231, 231, 231, 255);
    public static Color32 pressedColor = new Color32(0, 0, 0, 255);
    public static Color32 whiteColor = new Color32(255, 255, 255, 255);
    //------------------
    public static string[] strs = {"Well Done!","Nice Work!", "Amazing!", "Very Well!", "Awesome!", "Brilliant!", "Perfect!", "Fantastic!", "Great!",
   				"Good Job!", "Super!", "Excellent!", "Wonderful"};
    // ------------------
    public static string androidUrl = "https://play.google.com/store/apps/details?id=com.elberio.ewordmaster";

    #endregion

    /// <summary>
    /// Builds on the four-argument overload, then sets the z rotation with a zero-duration DOTween
    /// rotation and writes s into the first TextMeshPro found among the children, which the prefab
    /// must contain.
    /// </summary>
    public static GameObject InstGO(GameObject _go, Vector2 pos, int rot, string s, float sc, int zOrder) {
        var tmpGO = InstGO(_go, pos, sc, zOrder);
        tmpGO.transform.DORotate(new Vector3(0f, 0f, rot), 0f);
        tmpGO.GetComponentInChildren<TextMeshPro>().text = s;
        return tmpGO;
    }
    public static GameObject InstGO(GameObject _go, Vector2 pos, float sc, int zOrder) {
        // The prefab must have a SpriteRenderer on its root; sc is applied to x and y only.
        var tmpGO = Instantiate(_go, pos, Quaternion.identity);
        tmpGO.GetComponent<SpriteRenderer>().sortingOrder = zOrder;
        tmpGO.transform.localScale = new Vector2(sc, sc);
        return tmpGO;
    }

    /// <summary>
    /// Fills the screen with a grid of letters, each with a random letter, rotation and size, at
    /// sorting order 0. Spacing dis is the screen width split into col+1 parts. With a 1080 by 1920
    /// screen and col 4, dis is 216 and row is 8, which gives an 11 by 6 grid whose extra rows and
    /// columns run past the screen edges.
    /// </summary>
    public static void ShowTxtBg(int col, GameObject _bgTxtPrefab) {
        // Screen.width and col+1 are ints, so the division truncates before the result is stored
        // as a float.
        float dis = Screen.width / (col + 1);
        int row = (int)(Screen.height / dis);
        int rowNum = row + 3;
        int colNum = col + 2;
        Vector2[,] spawnArr = new Vector2[rowNum, colNum];

        float tmpY = 0;
        for (int i = 0; i < rowNum; i++) {
            float tmpX = 0;
            for (int j = 0; j < colNum; j++) {
                // Points start at the bottom-left screen pixel and are converted to world space
                // through Camera.main.
                spawnArr[i, j] = Camera.main.ScreenToWorldPoint(new Vector2(tmpX, tmpY));
                tmpX += dis;
            }
            tmpY += dis;
        }

        for (int i = 0; i < rowNum; i++) {
            for (int j = 0; j < colNum; j++) {
                // RndInt(1,3) gives 1 or 2 and RndInt(10,13) gives 10 to 12, so the target width
                // is between a twelfth and a fifth of the screen. Dividing by the sprite's pixel
                // width turns that into a scale; for example, 1080 × 2/10 = 216 over a 108-pixel
                // sprite gives 2.
                float tmpVal = Screen.width * ((float)RndInt(1, 3) / RndInt(10, 13));
                tmpVal /= _bgTxtPrefab.GetComponent<SpriteRenderer>().sprite.rect.width;
                Common.InstGO(_bgTxtPrefab, spawnArr[i, j], RndInt(0, 360), alphaStrs[RndInt(0, alphaStrs.Length)], tmpVal, 0);
            }
        }
    }



    /// <summary>
    /// UnityEngine.Random.Range with ints excludes end, so RndInt(0, 360) yields 0 to 359.
    /// </summary>
    public static int RndInt(int start, int end) {

        return Random.Range(start, end);
    }

    public static void ClickSound() {
        AudioPlay.Inst.PlayClick();
    }

    public static void TouchSound() {
        AudioPlay.Inst.PlayTouch();
    }

    public static void ScoreSound() {
    }


    public static void Rate() {
        Application.OpenURL(androidUrl);
    }

    /// <summary>
    /// Saving on every write keeps the value even if the app is killed right afterwards.
    /// </summary>
    public static void SetInt(string keyStr, int val) {
        PlayerPrefs.SetInt(keyStr, val);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// PlayerPrefs returns 0 for a key that was never set, so counters start at 0.
    /// </summary>
    public static int GetInt(string keyStr) {
        return PlayerPrefs.GetInt(keyStr);
    }

    public static void SetStr(string keyStr, string strVal) {
        PlayerPrefs.SetString(keyStr, strVal);
        PlayerPrefs.Save();
    }

    public static string GetStr(string keyStr) {
        return PlayerPrefs.GetString(keyStr);
    }

    public static void CallRewardVid() {        //----- ตอนแจกเหรียญ
        // Even counts go to RewardAds and odd ones to AdmobRewardedAds, and the count is raised
        // after each request. Starting at 0, the first call uses RewardAds and stores 1; the next
        // uses AdmobRewardedAds and stores 2.
        int count = GetInt(KEY_REWARD_COUNT);
        if (count % 2 == 0) {           //เลขคู่
            RewardAds.instance.CallRewarded();
        }
        else {
            AdmobRewardedAds.Inst.CallAdmobReward();
        }
        SetInt(KEY_REWARD_COUNT, count + 1);
    }
    //-------------
    public static void RewardSuccess() {
        // Also raises the stored reward count, which changes the parity that CallRewardVid reads
        // next time.
        int count = GetInt(KEY_REWARD_COUNT);
        SetInt(KEY_REWARD_COUNT, count + 1);
        GameScene.Inst.RewardSuccess();
    }
    //-----------
    public static void RewardFail() {
    }

    public static void ShowAds() {
        Ads.Inst.ShowInter0();
    }

    public static void HideBanner() {
        Ads.Inst.HideBanner();
    }

    public static void ShowBanner() {
        Ads.Inst.ShowBanner();
    }

    public static void CreateAds() {
        Ads.Inst.RequestInter0();
    }

    /// <summary>
    /// Counts the lines of a word list and reports, through min and max, the lengths of the
    /// shortest and longest comma-separated entries. Because min starts at 7 and max at 3, they
    /// only move past those bounds: the lines "cat,house" and "tree" leave min at 3 and max at 5. A
    /// trailing newline produces an empty last line, which is counted and sets min to 0.
    /// </summary>
    public static int GetNumLines(TextAsset textFile, ref int min, ref int max) {
        // ====================== Start Create List Dic =========
        List<string> lineStrList = new List<string>();

        string[] wrdLines = textFile.text.Split(new char[] { '\n' });       //ใน txt  socabularyDic ระหว่างคำเว้น enter ต้องใส่ \n เพื่อไม่ให้อ่าน enter เป็น string
        for (int i = 0; i < wrdLines.Length; i++) {
            // Removing \r as well lets files with Windows line endings yield clean words.
            wrdLines[i] = wrdLines[i].Replace("\n", string.Empty).Replace("\r", string.Empty);
            lineStrList.Add(wrdLines[i]);
        }
        //------------
        min = 7;
        max = 3;
        //-------------
        for (int ii = 0; ii < lineStrList.Count; ii++) {
            string[] wrdStrings = lineStrList[ii].Split(new char[] { ',' });

            for (int j = 0; j < wrdStrings.Length; j++) {
                if (wrdStrings[j].Length < min) {
                    min = wrdStrings[j].Length;
                }
                if (wrdStrings[j].Length > max) {
                    max = wrdStrings[j].Length;
                }
            }
        }

        return lineStrList.Count;
    }
}
