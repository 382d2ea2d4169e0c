// Stand-in for the Unity engine (UnityEngine): Application, PlayerPrefs (kept in a file under
// Application.persistentDataPath), Input and Screen set by the host, Debug to the console,
// Resources, WWW and WWWForm doing real HTTP, Handheld and Microphone (silence).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer
    }

    public enum KeyCode
    {
        None,
        LeftArrow,
        RightArrow
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Application
    {
        /// <summary>Where PlayerPrefs and cached files live; the host sets it.</summary>
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "pet-player");
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>
        /// Always Android, and never the editor, whatever the host runs on; Unity reports the real
        /// platform.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }

        /// <summary>The scene loads at the end of the current step.</summary>
        public static void LoadLevel(string name) { PlayerLoop.RequestLoad(name); }

        /// <summary>
        /// Only records and prints the address; unlike Unity, no browser or other app is opened.
        /// </summary>
        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
            Console.WriteLine("[open url] " + url);
        }
    }

    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        private static Store store;
        private static string loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Store Data
        {
            get
            {
                if (store == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { int v; return Data.ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { string v; return Data.strings.TryGetValue(key, out v) ? v : defaultValue; }

        public static void SetInt(string key, int value) { DeleteKey(key); Data.ints[key] = value; }
        public static void SetString(string key, string value) { DeleteKey(key); Data.strings[key] = value; }

        public static bool HasKey(string key) { return Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            Data.ints.Remove(key);
            Data.strings.Remove(key);
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented));
        }
    }

    /// <summary>The host sets the pointer, keys and tilt; the scripts read them.</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        private static readonly bool[] buttons = new bool[3];

        public static int touchCount { get; set; }
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }

        public static bool GetMouseButton(int button) { return buttons[button]; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }

        public static void SetMouseButton(int button, bool down) { buttons[button] = down; }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    /// <summary>Log lines go to standard error, so the host's own output stays readable; Muted silences them.</summary>
    public static class Debug
    {
        public static bool Muted;

        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("warning: ", message); }
        public static void LogError(object message) { Write("error: ", message); }
        public static void LogException(Exception e) { Write("exception: ", e); }

        private static void Write(string kind, object message)
        {
            if (!Muted || kind == "exception: ")
            {
                Console.Error.WriteLine(kind + message);
            }
        }
    }

    /// <summary>No assets ship with the scripts: every resource is a blank sound.</summary>
    public static class Resources
    {
        /// <summary>
        /// Never returns null, even for a path with no asset, unlike Unity, which returns null when
        /// nothing is found there; the blank clip is named after the path.
        /// </summary>
        public static Object Load(string path) { return new AudioClip { name = path }; }
    }

    public static class Handheld
    {
        public static bool ActivityIndicatorShown { get; private set; }

        public static void StartActivityIndicator() { ActivityIndicatorShown = true; }
        public static void StopActivityIndicator() { ActivityIndicatorShown = false; }
    }

    /// <summary>No microphone: recording gives a silent clip.</summary>
    public static class Microphone
    {
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) { return new AudioClip { name = "Microphone" }; }
        /// <summary>
        /// Always 0 in this stub, as nothing is recorded; Unity returns the current sample position
        /// in the recording clip.
        /// </summary>
        public static int GetPosition(string deviceName) { return 0; }
        public static void End(string deviceName) { }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        internal readonly List<Tuple<string, byte[], string>> files = new List<Tuple<string, byte[], string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        /// <summary>
        /// mimeType is ignored, so each file part goes without the content type that Unity would
        /// set from it.
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null) { files.Add(Tuple.Create(fieldName, contents, fileName ?? fieldName)); }

        internal HttpContent ToContent()
        {
            if (files.Count == 0)
            {
                return new FormUrlEncodedContent(fields);
            }
            MultipartFormDataContent content = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> f in fields)
            {
                content.Add(new StringContent(f.Value), f.Key);
            }
            foreach (Tuple<string, byte[], string> f in files)
            {
                content.Add(new ByteArrayContent(f.Item2), f.Item1, f.Item3);
            }
            return content;
        }
    }

    /// <summary>
    /// A real HTTP request, GET or a form POST. It completes before the constructor returns (with a
    /// 10 s timeout), so isDone is always true; a failure leaves its reason in error.
    /// </summary>
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            bytes = new byte[0];
            try
            {
                HttpResponseMessage response = form == null
                    ? client.GetAsync(url).GetAwaiter().GetResult()
                    : client.PostAsync(url, form.ToContent()).GetAwaiter().GetResult();
                bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                {
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
        }
    }
}
