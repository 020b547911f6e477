// Stand-in for Unity's device services: PlayerPrefs (in memory), Input (touches and mouse that the
// host sets for the next frame), Screen, Application, QualitySettings, Resources (fonts by file
// name under the output's Resources folder) and the Android bridge (a device whose DisplayMetrics
// report Screen.dpi).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, whereas Unity's PlayerPrefs are written to
        /// disk and outlast the run.
        /// </summary>
        static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>(StringComparer.Ordinal);
        public static IEnumerable<KeyValuePair<string, int>> All => ints.ToList();
        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static void DeleteAll() => ints.Clear();
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>Set by the host before each frame.</summary>
        public static Touch[] touches { get; set; } = new Touch[0];
        public static Vector3 mousePosition { get; set; }
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// The mouse button queries here always give false, unlike Unity's, which report the button
        /// state, so only touches drive input.
        /// </summary>
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static bool GetButtonDown(string name) => false;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static float dpi { get; set; } = 420f;
    }

    public enum RuntimePlatform { WindowsEditor, Android }
    public enum SystemLanguage { English, ChineseTraditional, Japanese, Korean, Unknown }

    public static class Application
    {
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        /// <summary>
        /// The platform is fixed at Android here; Unity reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate { get; set; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class Resources
    {
        /// <summary>
        /// Without a type, this stub looks only for a Font, while Unity's Load returns an asset of
        /// any type at that path.
        /// </summary>
        public static Object Load(string path) => Load(path, typeof(Font));

        public static Object Load(string path, Type type)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool found = Directory.Exists(dir) && Directory.GetFiles(dir).Any(f => Path.GetFileNameWithoutExtension(f) == path);
            return found && type == typeof(Font) ? new Font { name = path } : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
    }

    public class AndroidJavaObject
    {
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        public AndroidJavaObject(string className, params object[] args) { }
        public T Call<T>(string method, params object[] args) => (T)(object)new AndroidJavaObject(method);

        public void Call(string method, params object[] args)
        {
            if (method != "getMetrics") return;
            var metrics = (AndroidJavaObject)args[0];
            metrics.fields["xdpi"] = Screen.dpi;
            metrics.fields["ydpi"] = Screen.dpi;
        }

        public T Get<T>(string field) => (T)fields[field];
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string field) => (T)(object)new AndroidJavaObject(field);
    }
}
