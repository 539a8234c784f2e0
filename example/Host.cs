// The start: does Unity's part for the game scene. It builds the scene's objects as the scene file would, sets
// their serialized fields, calls Awake then Start on each, then takes button names from standard input, taps
// that button on GameFace and prints the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
    /// <summary>
    /// NonPublic is included so that private Awake and Start methods and private fields such as
    /// clickClip are found.
    /// </summary>
    const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// DeclaredOnly keeps out the public name field that GameFace inherits from Object; without it,
    /// BuildScene would try to add a string as a component.
    /// </summary>
    const BindingFlags FaceFields = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

    public static void Main() {
        BuildScene();
        Console.WriteLine(ScreenText());
        string name;
        // Reads until standard input ends, when ReadLine gives null; a name is trimmed before
        // lookup but echoed as typed when it is unknown.
        while ((name = Console.ReadLine()) != null) {
            if (Tap(name.Trim())) {
                Console.WriteLine(ScreenText());
            }
            else {
                Console.WriteLine(name + ": no such button");
            }
        }
    }

    public static void BuildScene() {
        GameFace face = new GameObject("GameFace").AddComponent<GameFace>();
        foreach (FieldInfo field in typeof(GameFace).GetFields(FaceFields)) {
            GameObject go = new GameObject(field.Name);
            // A GameObject field gets the new object itself, and any other field type is added to
            // it as a component, so a Text field txtCoin becomes an object named txtCoin holding a
            // Text.
            field.SetValue(face, field.FieldType == typeof(GameObject) ? go : go.AddComponent(field.FieldType));
            go.SetActive(!field.Name.StartsWith("canvas") && field.Name != "shownImg");     // popups and the word panel start hidden
        }

        GameScene scene = new GameObject("GameScene").AddComponent<GameScene>();
        scene.wordList = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "WordList.txt")));

        GameObject audio = new GameObject("AudioPlay");
        audio.AddComponent<AudioSource>();
        AudioPlay audioPlay = audio.AddComponent<AudioPlay>();
        typeof(AudioPlay).GetField("clickClip", Members).SetValue(audioPlay, new AudioClip { name = "click" });
        typeof(AudioPlay).GetField("touchClip", Members).SetValue(audioPlay, new AudioClip { name = "touch" });

        new GameObject("Ads").AddComponent<Ads>();
        new GameObject("AdmobRewardedAds").AddComponent<AdmobRewardedAds>();
        new GameObject("RewardAds").AddComponent<RewardAds>();

        // Objects come in creation order, and only the first MonoBehaviour on each is kept, so
        // objects holding none drop out.
        List<MonoBehaviour> behaviours = GameObject.Scene.Select(go => go.GetComponent<MonoBehaviour>()).Where(b => b != null).ToList();
        // Every Awake runs before any Start, as in Unity, so fields that Awake sets, such as
        // GameScene.Inst, are in place before any Start uses them.
        foreach (string step in new[] { "Awake", "Start" }) {
            foreach (MonoBehaviour behaviour in behaviours) {
                behaviour.GetType().GetMethod(step, Members)?.Invoke(behaviour, null);
            }
        }
    }

    public static bool Tap(string button) {
        // GetMethod with only a type list finds public methods only: BtnHint runs
        // GameFace.BtnHint, while Hint or a private Btn method gives false.
        MethodInfo handler = button.StartsWith("Btn") ? typeof(GameFace).GetMethod(button, Type.EmptyTypes) : null;
        handler?.Invoke(GameFace.Inst, null);
        return handler != null;
    }

    public static string ScreenText() {
        List<string> lines = new List<string>();
        // Fields print in the order BuildScene made them; types other than Text and GameObject,
        // such as Image, print nothing.
        foreach (FieldInfo field in typeof(GameFace).GetFields(FaceFields)) {
            object value = field.GetValue(GameFace.Inst);
            if (value is Text text) {
                lines.Add(field.Name + ": " + text.text);
            }
            else if (value is GameObject go) {
                lines.Add(field.Name + (go.activeSelf ? ": shown" : ": hidden"));
            }
        }
        lines.Add("touch: " + (GameScene.Inst.TouchState() ? "on" : "off"));
        return string.Join(Environment.NewLine, lines);
    }
}
