// Stand-in for the Unity engine (not Unity's code): time, logging, application paths, PlayerPrefs,
// input that the host sets, gizmos (no-ops) and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float realDelta)
        {
            frameCount++;
            unscaledDeltaTime = realDelta;
            unscaledTime += realDelta;
            deltaTime = realDelta * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = unscaledTime = 0f;
            fixedDeltaTime = 0.02f; timeScale = 1f;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>Stand-in only: every message logged, for a host or test to read.</summary>
        public static readonly List<(LogType type, string message)> Messages = new List<(LogType, string)>();
        /// <summary>Stand-in only: whether messages are also written to the console.</summary>
        public static bool ToConsole = true;

        static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            lock (Messages) Messages.Add((type, text));
            if (ToConsole) Console.WriteLine((type == LogType.Log ? "" : type + ": ") + text);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        /// <summary>
        /// Unity uses the context object to highlight it in the editor, but this stub ignores it.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception e) => Write(LogType.Exception, e);
    }

    public static class Application
    {
        internal static bool quitRequested;
        /// <summary>Stand-in only: set once Application.Quit was called; the host's loop ends.</summary>
        public static bool QuitRequested => quitRequested;
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-standin", "persistent");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        /// <summary>
        /// In Unity's editor Quit is ignored, and in a built player it closes the application. This
        /// stub only sets the flag and logs "Application.Quit".
        /// </summary>
        public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Where(l => l.Contains('\t')).ToDictionary(l => l.Substring(0, l.IndexOf('\t')), l => l.Substring(l.IndexOf('\t') + 1))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }
        internal static void Reload() => values = null;
        /// <summary>
        /// Every set writes the whole file immediately, whereas Unity writes PlayerPrefs to disk
        /// only on Save or when the application quits.
        /// </summary>
        static void Set(string key, string v) { Values[key] = v; Save(); }
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
        public static void SetInt(string key, int v) => Set(key, v.ToString());
        public static int GetInt(string key, int d = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : d;
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        /// <summary>Stand-in only: the axes (e.g. "Horizontal", "Vertical") the host sets.</summary>
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        /// <summary>Stand-in only: the touches the host sets for this frame.</summary>
        public static Touch[] touches { get; set; } = new Touch[0];
        /// <summary>
        /// An axis the host never set gives 0 here, whereas Unity throws an ArgumentException for
        /// an axis not set up in the Input Manager.
        /// </summary>
        public static float GetAxisRaw(string axis) => Axes.TryGetValue(axis, out var v) ? v : 0f;
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// These draw calls do nothing, whereas Unity draws gizmos in the Scene view.
        /// </summary>
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
