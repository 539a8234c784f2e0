/*
 * Builds the game scene as Host does and presses GameFace's buttons, checking coins, saved values,
 * popup visibility, the touch flag and which ad network printed that it showed a video. Statics,
 * GameObject.Scene, saved values and Console output are shared by all tests, so the tests run one
 * at a time and StartGame resets what it can.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
    // Each test starts the game anew, as a new process would: no singletons and no scene objects are left.
    static StringWriter shown;      // what the ad stand-ins print: which network showed the video

    /// <summary>
    /// Output is captured first so that ad lines can be searched; coins and level are saved before
    /// the scene is built because GameScene.Start reads them.
    /// </summary>
    static void StartGame(int coins, int level = 0) {
        Console.SetOut(shown = new StringWriter());
        Common.SetInt(Common.KEY_COIN, coins);
        Common.SetInt(Common.KEY_CURR_LEVEL, level);
        foreach (System.Type type in typeof(GameFace).Assembly.GetTypes()) {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
                // Nulls static fields typed as their own class, such as GameScene.Inst and
                // RewardAds.instance, so the new objects' Awake registers itself instead of
                // destroying itself; readonly and const fields are left alone, because setting
                // them would throw.
                if (field.FieldType == type && !field.IsInitOnly && !field.IsLiteral) {
                    field.SetValue(null, null);
                }
            }
        }
        // Cleared before building, so that Host's Awake and Start pass sees only the new objects.
        GameObject.Scene.Clear();
        Host.BuildScene();
    }

    [Fact]
    public void SceneStartsShowingSavedCoinsWithTouchesOn() {
        StartGame(120);
        Assert.Equal("120", GameFace.Inst.txtCoin.text);
        Assert.True(GameScene.Inst.TouchState());
    }

    [Theory]
    [InlineData(0, "Unity Ads")]
    [InlineData(1, "AdMob")]
    public void WatchedVideoAddsCoinsAndClosesPanel(int rewardCount, string network) {
        StartGame(0);
        // The reward count chooses the network, as the data rows expect: 0 gives Unity Ads and 1
        // gives AdMob.
        Common.SetInt(Common.KEY_REWARD_COUNT, rewardCount);
        GameFace.Inst.BtnMoreCoin();
        Assert.True(GameFace.Inst.canvasWatchVid.activeSelf);
        Assert.False(GameScene.Inst.TouchState());
        GameFace.Inst.BtnWatch();
        Assert.Contains(network + ": showing", shown.ToString());
        // Starting from 0 coins, one reward leaves exactly COIN_HINT.
        Assert.Equal(Common.COIN_HINT.ToString(), GameFace.Inst.txtCoin.text);
        Assert.Equal(Common.COIN_HINT, Common.GetInt(Common.KEY_COIN));
        Assert.False(GameFace.Inst.canvasWatchVid.activeSelf);
        Assert.True(GameScene.Inst.TouchState());
    }

    [Fact]
    public void AdmobVideoShownAfterFailedLoadAtStart() {
        // Offline only while the scene starts, so any AdMob load made during Awake or Start fails.
        Ad.offline = true;
        StartGame(0);
        Ad.offline = false;
        Common.SetInt(Common.KEY_REWARD_COUNT, 1);
        GameFace.Inst.BtnWatch();           // no video loaded: asks for one
        // Set again so that the second tap takes the same path whatever the first tap did to the
        // count; coins equal one COIN_HINT, so only one reward is paid.
        Common.SetInt(Common.KEY_REWARD_COUNT, 1);
        GameFace.Inst.BtnWatch();
        Assert.Contains("AdMob: showing", shown.ToString());
        Assert.Equal(Common.COIN_HINT, Common.GetInt(Common.KEY_COIN));
    }

    [Fact]
    public void WatchCloseGivesNoCoins() {
        StartGame(0);
        GameFace.Inst.BtnMoreCoin();
        GameFace.Inst.BtnWatchClose();
        Assert.False(GameFace.Inst.canvasWatchVid.activeSelf);
        Assert.True(GameScene.Inst.TouchState());
        Assert.Equal(0, Common.GetInt(Common.KEY_COIN));
    }

    [Fact]
    public void HintShowsLettersOfFirstWordForCoins() {
        // Each paid hint takes COIN_PRICE, going from 4 prices to 3 after one hint and to 1 after
        // three; the fourth hint finds hintCount 3, equal to the length of ear.
        StartGame(Common.COIN_PRICE * 4, 1);        // line 1 of the word list: ear,are,era
        GameFace.Inst.BtnHint();
        Assert.Equal((Common.COIN_PRICE * 3).ToString(), GameFace.Inst.txtCoin.text);
        Assert.Equal("e", GameFace.Inst.txtWordShown.text);
        Assert.True(GameFace.Inst.shownImg.activeSelf);
        GameFace.Inst.BtnHint();
        Assert.Equal("ea", GameFace.Inst.txtWordShown.text);
        GameFace.Inst.BtnHint();
        GameFace.Inst.BtnHint();            // the whole word is shown: costs nothing more
        Assert.Equal("ear", GameFace.Inst.txtWordShown.text);
        Assert.Equal(Common.COIN_PRICE, Common.GetInt(Common.KEY_COIN));
    }

    [Fact]
    public void HintWithTooFewCoinsOpensPopup() {
        StartGame(Common.COIN_PRICE - 1);
        GameFace.Inst.BtnHint();
        Assert.True(GameFace.Inst.canvasHint.activeSelf);
        Assert.False(GameScene.Inst.TouchState());
        Assert.Equal(Common.COIN_PRICE - 1, Common.GetInt(Common.KEY_COIN));
        GameFace.Inst.BtnHintOk();
        Assert.False(GameFace.Inst.canvasHint.activeSelf);
        Assert.True(GameScene.Inst.TouchState());
    }

    [Fact]
    public void HintDoesNothingWithTouchesOff() {
        StartGame(Common.COIN_PRICE);
        // Touch is off, as while a popup is open, so the hint must change nothing.
        GameScene.Inst.SetTouchToggle(false);
        GameFace.Inst.BtnHint();
        Assert.Equal(Common.COIN_PRICE, Common.GetInt(Common.KEY_COIN));
        Assert.False(GameFace.Inst.shownImg.activeSelf);
        Assert.False(GameFace.Inst.canvasHint.activeSelf);
    }

    [Fact]
    public void NextLoadsLevelSceneAndRateOpensStorePage() {
        StartGame(0);
        GameFace.Inst.BtnNext();
        Assert.Equal("LevelScene", SceneManager.loadedScene);
        GameFace.Inst.BtnRate();
        Assert.Equal(Common.androidUrl, Application.openedURL);
    }

    [Fact]
    public void BannerHiddenUntilShownAndInterstitialUsedOnce() {
        StartGame(0);
        // bannerView is private, so it is read by reflection from the Ads instance.
        BannerView banner = (BannerView)typeof(Ads).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ads.Inst);
        Assert.False(banner.shown);
        Common.ShowBanner();
        Assert.True(banner.shown);
        // There is no interstitial before CreateAds, and showing one uses it up.
        Assert.False(Ads.Inst.IsInterAds0_Available());
        Common.CreateAds();
        Assert.True(Ads.Inst.IsInterAds0_Available());
        Common.ShowAds();
        Assert.False(Ads.Inst.IsInterAds0_Available());
    }

    [Fact]
    public void ClickAndTouchSoundsPlayTheirClips() {
        StartGame(0);
        Common.ClickSound();
        Assert.Equal("click", AudioPlay.Inst.myAudio.lastPlayed.name);
        Common.TouchSound();
        Assert.Equal("touch", AudioPlay.Inst.myAudio.lastPlayed.name);
    }

    [Fact]
    public void SavedValuesReadBack() {
        Common.SetInt("TEST_INT", 42);
        Common.SetStr("TEST_STR", "hello");
        Assert.Equal(42, Common.GetInt("TEST_INT"));
        Assert.Equal("hello", Common.GetStr("TEST_STR"));
    }

    [Fact]
    public void NumLinesGivesLevelsAndShortestAndLongestWord() {
        int min = 0, max = 0;
        // Three CRLF lines whose words run from ab (2 letters) to abcdefgh (8); the expected
        // minimum of 2 means the \r after ab is not counted.
        int lines = Common.GetNumLines(new TextAsset("cat,act\r\nstone,ab\r\nabcdefgh,stone"), ref min, ref max);
        Assert.Equal(3, lines);
        Assert.Equal(2, min);
        Assert.Equal(8, max);
    }

    [Fact]
    public void LetterTilesAreCopiesOfThePrefab() {
        GameObject prefab = new GameObject("Letter");
        prefab.AddComponent<SpriteRenderer>().sprite = new Sprite { rect = new Rect { width = 100f } };
        // Setting the parent makes the Text object a child of the prefab through
        // Transform.children.
        new GameObject("Text").AddComponent<TextMeshPro>().transform.parent = prefab.transform;

        // Read as the asserts check them: position (1, 2), z rotation 45, letter q, scale 0.5 and
        // sorting order 7.
        GameObject tile = Common.InstGO(prefab, new Vector2(1f, 2f), 45, "q", 0.5f, 7);
        Assert.Equal(new Vector3(1f, 2f, 0f), tile.transform.position);
        Assert.Equal(0.5f, tile.transform.localScale.x);
        Assert.Equal(7, tile.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(new Vector3(0f, 0f, 45f), tile.transform.eulerAngles);
        Assert.Equal("q", tile.GetComponentInChildren<TextMeshPro>().text);
        // The copy has its own components, so setting the tile leaves the prefab at order 0 with
        // its text null.
        Assert.Equal(0, prefab.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Null(prefab.GetComponentInChildren<TextMeshPro>().text);

        // Counts existing copies first, since the tile above is already one and the scene list
        // still holds earlier objects.
        int before = GameObject.Scene.Count(go => go.name == "Letter(Clone)");
        Common.ShowTxtBg(5, prefab);        // 1080 wide: 180 between letters, 10 rows, so 13 x 7
        Assert.Equal(before + 13 * 7, GameObject.Scene.Count(go => go.name == "Letter(Clone)"));
    }
}
