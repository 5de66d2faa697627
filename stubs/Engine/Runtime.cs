// Stand-in for the engine's runtime services (UnityEngine): Time, Debug, Application, PlayerPrefs,
// Input, Screen, WWW doing real HTTP, Resources giving blank placeholders for the missing art, and
// plain device stand-ins (renderers, camera, audio, particles, Android bridge) that record what they
// are asked (URLs, audio and the Android bridge also log it). Written from the calls the game
// scripts make.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get { return deltaTime; } }
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
        internal static void Advance(float dt) { deltaTime = dt; time += dt; frameCount++; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>Set by the host: false keeps plain logs off the console.</summary>
        public static bool verbose = true;
        public static void Log(object message) { Write(LogType.Log, message, ""); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, ""); }
        public static void LogError(object message) { Write(LogType.Error, message, ""); }
        public static void LogException(Exception e) { Write(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace); }

        static void Write(LogType type, object message, string stack)
        {
            if (verbose || type == LogType.Exception) Console.Error.WriteLine("[" + type + "] " + message);
            Application.logMessageReceived?.Invoke(Convert.ToString(message), stack, type);
        }
    }

    public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer, LinuxPlayer }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static LogCallback logMessageReceived;
        public static int targetFrameRate = 30;
        /// <summary>Set by the host, as the build target would.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string persistentDataPath = System.IO.Path.GetTempPath().TrimEnd('/');
        /// <summary>The URLs the platform was asked to open, and whether the player asked to quit.</summary>
        public static readonly List<string> openedURLs = new List<string>();
        public static bool isQuitRequested;
        public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("Application.OpenURL(" + url + ")"); }
        public static void Quit() { isQuitRequested = true; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static string file;

        /// <summary>Host-facing: keeps the values in this file (key=value lines) across launches, as a
        /// device does; without it they stay in memory.</summary>
        public static void KeepIn(string path)
        {
            file = path;
            if (!System.IO.File.Exists(path)) return;
            foreach (string line in System.IO.File.ReadAllLines(path))
            {
                int eq = line.LastIndexOf('=');
                if (eq > 0) ints[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            if (file != null) System.IO.File.WriteAllLines(file, System.Linq.Enumerable.Select(ints, kv => kv.Key + "=" + kv.Value));
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        /// <summary>Host-facing: the key goes down in the next frame.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        internal static void EndFrame() { down.Clear(); }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier = Environment.MachineName;
    }

    public class WWWForm
    {
        internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        public void AddField(string fieldName, string value) { fields[fieldName] = value; }
    }

    /// <summary>A real HTTP request in flight; a coroutine yielding it resumes once it is done.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public string url { get; private set; }
        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage resp = form == null ? await client.GetAsync(url)
                        : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                    text = await resp.Content.ReadAsStringAsync();
                    if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
                catch (Exception e) { error = e.Message; }
                isDone = true;
            });
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
        public void Dispose() { }
    }

    public class Sprite : Object
    {
        /// <summary>A blank placeholder sprite: the art is not in the repository.</summary>
        public Sprite(string name) { this.name = name; }
    }

    public static class Resources
    {
        /// <summary>The art is missing: every asset is a blank placeholder named after its path.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite)) return (T)(Object)new Sprite(path);
            var go = new GameObject(path, typeof(T));
            go.active = false;
            Engine.objects.Remove(go);
            T asset = go.GetComponent<T>();
            if (asset is SpriteRenderer sr) sr.sprite = new Sprite(path);
            return asset;
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; Debug.Log("AudioSource.Play(" + clip?.name + ")"); }
        public void Stop() { isPlaying = false; Debug.Log("AudioSource.Stop(" + clip?.name + ")"); }
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }

    /// <summary>The Android bridge: no Java here, so each call is recorded and answers the default.</summary>
    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new List<string>();
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public void Call(string method, params object[] args) { Record(method, args); }
        public override string ToString() { return className; }
        protected void Record(string method, object[] args)
        {
            string call = className + "." + method + "(" + string.Join(", ", Array.ConvertAll(args, a => Convert.ToString(a))) + ")";
            calls.Add(call);
            Debug.Log(call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string field) { return (T)(object)new AndroidJavaObject(className + "." + field); }
        public void CallStatic(string method, params object[] args) { Record(method, args); }
        public T CallStatic<T>(string method, params object[] args) { Record(method, args); return default(T); }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes are not written; the host builds the scene instead.</summary>
    public static class SceneManager { }
}
