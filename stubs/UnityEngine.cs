// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which cannot run here:
// only the members that src/ and example/ call, as plain objects in one scene with no rendering.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {
    public class Object {
        public string name;

        /// <summary>
        /// The rotation argument is ignored here; Unity applies it to the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            var copy = original.Copy(original.name + "(Clone)", null);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// Only a GameObject is taken out of the scene list, and at once; a component passed here
        /// stays in place. Unity would remove that component and destroys objects at the end of the
        /// frame.
        /// </summary>
        public static void Destroy(Object obj) {
            GameObject.Scene.Remove(obj as GameObject);
        }

        /// <summary>
        /// Empty here; in Unity this keeps the object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone() {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component {
        public static void print(object message) {
            Console.WriteLine(message);
        }
    }

    public class GameObject : Object {
        public static readonly List<GameObject> Scene = new List<GameObject>();     // the objects the host holds
        readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform => GetComponent<Transform>();

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            Scene.Add(this);
        }

        /// <summary>
        /// Only the flag changes; Unity would also call OnEnable or OnDisable on the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType) {
            // Unity runs a MonoBehaviour's Awake inside AddComponent; nothing is called here.
            return Add((Component)Activator.CreateInstance(componentType));
        }

        Component Add(Component component) {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : Component {
            return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        internal GameObject Copy(string copyName, Transform parent) {
            var copy = new GameObject(copyName);
            copy.components.Clear();
            foreach (var component in components) {
                copy.Add(component.Clone());
            }
            copy.transform.parent = parent;
            foreach (var child in transform.children.ToList()) {
                child.gameObject.Copy(child.gameObject.name, copy.transform);
            }
            return copy;
        }
    }

    public class Transform : Component {
        public Vector3 position, eulerAngles;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Transform parent;
        public IEnumerable<Transform> children => GameObject.Scene.Select(g => g.transform).Where(t => t.parent == this);
    }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color32 {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect {
        public float width;
    }

    public class Sprite : Object {
        public Rect rect;
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Component {
        public AudioClip lastPlayed;

        public void PlayOneShot(AudioClip clip) {
            Console.WriteLine("sound: " + clip.name);
            lastPlayed = clip;
        }
    }

    public class TextAsset : Object {
        public string text { get; }

        public TextAsset(string text) {
            this.text = text;
        }
    }

    public static class Screen {     // a portrait phone
        public static int width => 1080;
        public static int height => 1920;
    }

    public class Camera : Component {   // orthographic, half-height 5 units, centred on the screen
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 p) {
            float unit = 10f / Screen.height;
            return new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, 0f);
        }
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }

    public static class Application {
        public static string openedURL;

        public static void OpenURL(string url) {
            Console.WriteLine("open: " + url);
            openedURL = url;
        }
    }

    public static class PlayerPrefs {   // kept in a file in the working folder
        const string FilePath = "PlayerPrefs.json";
        static Dictionary<string, string> values;
        static Dictionary<string, string> Values => values ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        public static void SetInt(string key, int value) {
            Values[key] = value.ToString();
        }

        public static int GetInt(string key) {
            return Values.TryGetValue(key, out string value) ? int.Parse(value) : 0;
        }

        public static void SetString(string key, string value) {
            Values[key] = value;
        }

        public static string GetString(string key) {
            return Values.TryGetValue(key, out string value) ? value : string.Empty;
        }

        public static void Save() {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public class SerializeFieldAttribute : Attribute {
    }

    public class RequireComponentAttribute : Attribute {
        public RequireComponentAttribute(Type type) {
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }

    public class Image : Component {
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static string loadedScene;

        /// <summary>
        /// Only records the name; Unity replaces the current scene's objects.
        /// </summary>
        public static void LoadScene(string sceneName) {
            Console.WriteLine("load scene: " + sceneName);
            loadedScene = sceneName;
        }
    }
}
