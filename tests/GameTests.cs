using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
    // Each test starts the game anew, as a new process would: no singletons and no scene objects are left.
    static void StartGame(int coins, int level = 0) {
        Common.SetInt(Common.KEY_COIN, coins);
        Common.SetInt(Common.KEY_CURR_LEVEL, level);
        foreach (System.Type type in typeof(GameFace).Assembly.GetTypes()) {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
                if (field.FieldType == type && !field.IsInitOnly && !field.IsLiteral) {
                    field.SetValue(null, null);
                }
            }
        }
        GameObject.Scene.Clear();
        Host.BuildScene();
    }

    [Fact]
    public void SceneStartsShowingSavedCoinsWithTouchesOn() {
        StartGame(120);
        Assert.Equal("120", GameFace.Inst.txtCoin.text);
        Assert.True(GameScene.Inst.TouchState());
    }
}
