// Stand-in for the Unity engine (UnityEngine and its SceneManagement, Profiling namespaces): Debug, Application, Cursor, Screen, Resources, attributes, scenes, profiler.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static Action<string> Listener = Console.WriteLine;

        public static void Log(object message) { Emit(message); }
        public static void LogWarning(object message) { Emit(message); }
        /// <summary>
        /// All three levels reach the same listener as plain text, with no level attached, unlike
        /// Unity.
        /// </summary>
        public static void LogError(object message) { Emit(message); }

        static void Emit(object message)
        {
            Action<string> l = Listener;
            if (l != null) l(message == null ? "Null" : message.ToString());
        }
    }

    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;

        internal static void ResetState() { targetFrameRate = -1; backgroundLoadingPriority = ThreadPriority.Normal; }
    }

    public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;

        internal static void ResetState() { lockState = CursorLockMode.None; visible = true; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;

        internal static void ResetState() { width = 1920; height = 1080; }
    }

    public static class Resources
    {
        /// <summary>
        /// Any path gives a new plain Object named after it; Unity returns null when nothing is
        /// found.
        /// </summary>
        public static Object Load(string path) { return new Object { name = path }; }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class HideInInspectorAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public static class SceneManager
    {
        public static List<string> Loaded = new List<string>();

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            // Only records the name; no scene is loaded.
            Loaded.Add(sceneName);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static void BeginSample(string name) { }
        public static void EndSample() { }
    }
}
