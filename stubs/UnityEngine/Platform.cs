// Stand-in for Unity's platform services (PlayerPrefs, Input, Camera, Application, Resources) and its
// placeholder assets and components (Sprite, Texture, Material, Font, AudioClip, TextAsset, Animator,
// SpriteRenderer, AudioSource, Collider2D, BoxCollider2D). Nothing is rendered or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    // kept in a JSON file: NINJA_PREFS names it, default playerprefs.json in the working folder
    public static class PlayerPrefs
    {
        /// <summary>
        /// Device answers are fixed or fed: one touch, Escape as the only key, Android as the
        /// platform and a fixed camera view; prefs are read from the file on first use and written
        /// only on Save, unlike Unity, which also saves on quit.
        /// </summary>
        static Dictionary<string, int> ints;
        static Dictionary<string, string> strings;

        static string FilePath { get { return Environment.GetEnvironmentVariable("NINJA_PREFS") ?? "playerprefs.json"; } }

        internal static void Unload() { ints = null; strings = null; }

        class Stored { public Dictionary<string, int> ints { get; set; } public Dictionary<string, string> strings { get; set; } }

        static void Load()
        {
            if (ints != null) return;
            Stored s = File.Exists(FilePath) ? JsonSerializer.Deserialize<Stored>(File.ReadAllText(FilePath)) : null;
            ints = s?.ints ?? new Dictionary<string, int>();
            strings = s?.strings ?? new Dictionary<string, string>();
        }

        public static int GetInt(string key, int defaultValue = 0) { Load(); return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { Load(); return strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Load(); ints[key] = value; }
        public static void SetString(string key, string value) { Load(); strings[key] = value; }
        public static void Save() { Load(); File.WriteAllText(FilePath, JsonSerializer.Serialize(new Stored { ints = ints, strings = strings })); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape = 27 }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static int touchCount { get { return Runtime.touchDown ? 1 : 0; } }
        public static Touch GetTouch(int index) { return Runtime.touch; }
        public static Touch[] touches { get { return Runtime.touchDown ? new[] { Runtime.touch } : new Touch[0]; } }
        public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Escape && Runtime.backKey; }
    }

    // a fixed orthographic view of the play field (x -8.7..8.7, y -4.5..6.5) on a 1280x720 screen
    public class Camera : Behaviour
    {
        public const float Width = 1280, Height = 720, Left = -8.7f, Right = 8.7f, Bottom = -4.5f, Top = 6.5f;
        static readonly Camera mainCamera = new Camera();
        public static Camera main { get { return mainCamera; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // The result's z is always 0, while Unity reads the input z as distance from the
            // camera.
            return new Vector3(Left + p.x / Width * (Right - Left), Bottom + p.y / Height * (Top - Bottom), 0);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            return new Vector3((p.x - Left) / (Right - Left) * Width, (p.y - Bottom) / (Top - Bottom) * Height, 0);
        }
    }

    public enum RuntimePlatform { Android }

    public enum SystemLanguage
    {
        Chinese, ChineseSimplified, ChineseTraditional, Dutch, English, French, German, Indonesian, Italian,
        Japanese, Korean, Portuguese, Russian, Spanish, Thai, Vietnamese, Unknown
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        // NINJA_LANGUAGE names a SystemLanguage; English by default
        public static SystemLanguage systemLanguage
        {
            get
            {
                return Enum.TryParse(Environment.GetEnvironmentVariable("NINJA_LANGUAGE"), out SystemLanguage l) ? l : SystemLanguage.English;
            }
        }

        public static void OpenURL(string url) { Console.WriteLine("open " + url); }

        public static void Quit() { Console.WriteLine("quit"); Runtime.quit = true; }
    }

    public static class Resources
    {
        // Resources/<path>.json beside the game's assembly
        public static Object Load(string path, Type systemTypeInstance)
        {
            // The requested type is ignored: a file that is found always comes back as a
            // TextAsset.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = path } : null;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }
    public class Material : Object { public Texture mainTexture; }

    public class Animator : Behaviour { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never falls back, where Unity clears it when the clip ends; PlayOneShot does
        /// nothing.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip shot) { }
    }

    // a box of `size` around the object's world position
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class BoxCollider2D : Collider2D { }

    // trigger messages of the colliders on this object and its children also reach this object
    public class Rigidbody2D : Component { }
}
