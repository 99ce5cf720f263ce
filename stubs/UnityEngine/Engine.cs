// Engine stand-in: not Unity. Clock, input, settings storage, resources, log, media placeholders and the
// device bridge, as plain as the game's scripts allow.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>A simulated clock: every frame is 1/60 s.</summary>
        public static float deltaTime => 1f / 60f;
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        internal static bool down, up;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 is ever reported down or up here, whereas Unity also reports the right and
        /// middle buttons as 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        internal static void EndFrame() { down = up = false; }
        internal static void Clear() { down = up = false; mousePosition = Vector3.zero; }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string streamingAssetsPath => StandIn.StreamingAssetsPath;
        public static string persistentDataPath => StandIn.PersistentDataPath;
        /// <summary>
        /// The URL is only logged, whereas Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    /// <summary>Kept in memory and written to a file under persistentDataPath at the end of each frame.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string FilePath => Path.Combine(StandIn.PersistentDataPath, "PlayerPrefs.txt");

        internal static void Load()
        {
            values.Clear();
            dirty = false;
            if (!File.Exists(FilePath)) return;
            foreach (var line in File.ReadAllLines(FilePath))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
            }
        }

        static bool dirty;
        public static void Save()
        {
            File.WriteAllLines(FilePath, values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
            dirty = false;
        }
        /// <summary>Writes what changed since the last write; the engine calls it at the end of each frame.</summary>
        internal static void Flush() { if (dirty) Save(); }

        static void Set(string key, string value) { values[key] = value; dirty = true; }
        static string Get(string key, char type) => values.TryGetValue(key, out var v) && v[0] == type ? v.Substring(1) : null;

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) { dirty |= values.Remove(key); }
        public static void SetInt(string key, int value) => Set(key, "i" + value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, "s" + value);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
    }

    public static class Resources
    {
        internal static readonly Dictionary<(Type, string), Object> cache = new Dictionary<(Type, string), Object>();

        /// <summary>A prefab the host registered under the path, else null as for a missing one; art is a
        /// blank placeholder named after the path's last part.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject) || typeof(T) == typeof(Object)) return StandIn.LoadPrefab(path) as T;
            // Any other asset type, such as TextAsset, gives null here, whereas Unity loads it
            // when it lies under a Resources folder.
            if (!typeof(Sprite).IsAssignableFrom(typeof(T)) && !typeof(Texture).IsAssignableFrom(typeof(T))
                && !typeof(AudioClip).IsAssignableFrom(typeof(T)) && !typeof(AnimationClip).IsAssignableFrom(typeof(T))) return null;
            if (!cache.TryGetValue((typeof(T), path), out var o))
            {
                o = (Object)Activator.CreateInstance(typeof(T), true);
                o.name = path.Split('/').Last();
                cache[(typeof(T), path)] = o;
            }
            return (T)o;
        }
        public static Object Load(string path) => Load<Object>(path);
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        public static void LogError(object message) => Write(message?.ToString());
        static void Write(string line)
        {
            StandIn.Log.Add(line);
            StandIn.LogWriter?.WriteLine(line);
        }
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { internal Texture2D() { } }
    public class AudioClip : Object { }
    public class AnimationClip : Object { public float length = 1; }

    public struct AnimatorStateInfo { public float length; }

    /// <summary>A state lasts as StandIn.ClipLengths gives, else 1 s. As in Unity, Play enters the state
    /// at the animator's next update: Update, or the next frame.</summary>
    public class Animator : Behaviour
    {
        string state = "", next;
        int playFrame;
        public void Play(string stateName) { next = stateName; playFrame = Time.frameCount; }
        public void Update(float deltaTime) { if (next != null) { state = next; next = null; } }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (Time.frameCount > playFrame) Update(0);
            return new AnimatorStateInfo { length = StandIn.ClipLengths.TryGetValue(state, out float length) ? length : 1 };
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// The clip is only logged and no sound is played, whereas Unity plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + (clip != null ? clip.name : "null"));
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>
        /// This is a fixed portrait ratio until the game sets it, whereas Unity derives a camera's
        /// aspect from the screen or viewport size.
        /// </summary>
        public float aspect = 9f / 16f;
    }

    /// <summary>The device stand-in: answers from StandIn.Java, else the type's default.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        protected object Answer(string member, object[] args) =>
            StandIn.Java.TryGetValue(className + "." + member, out var v) ? (v is Func<object[], object> f ? f(args) : v) : null;
        public T CallStatic<T>(string methodName, params object[] args) => Answer(methodName, args) is T t ? t : default;
        public void CallStatic(string methodName, params object[] args) { Debug.Log(className + "." + methodName); Answer(methodName, args); }
        public T GetStatic<T>(string fieldName) => Answer(fieldName, new object[0]) is T t ? t : default;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    /// <summary>Reads a file path (or a file: URL) at once.</summary>
    public class WWW : IDisposable
    {
        /// <summary>
        /// An http or https URL is read as a file path here and so ends with an error and no bytes,
        /// whereas Unity's WWW downloads it.
        /// </summary>
        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
            try { bytes = File.ReadAllBytes(path); }
            catch (Exception e) { error = e.Message; bytes = new byte[0]; }
        }
        public bool isDone => true;
        public string error { get; }
        public byte[] bytes { get; }
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public void Dispose() { }
    }
}
