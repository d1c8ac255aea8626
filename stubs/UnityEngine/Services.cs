// Engine stand-in: time, saved values, the platform, input, the log, resources, cameras and scene
// loading, as the phone game's engine offers them to these scripts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static float time;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
        public static void OpenURL(string url) => Console.WriteLine("URL opened: " + url);
        public static void Quit() => Console.WriteLine("quit");
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
        /// <summary>
        /// DrawRay draws nothing in this stub, unlike Unity, which draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class RuntimeAnimatorController : Object { }

    public static class Resources
    {
        /// <summary>Reads Resources/ beside the build; a .controller file gives an animator controller.</summary>
        public static Object Load(string path)
        {
            // Only a file beside the build under Resources with a .controller extension yields an
            // object, a bare animator controller named after the path; anything else gives null,
            // unlike Unity, which loads assets of any type packed from Resources folders.
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file != null && file.EndsWith(".controller") ? new RuntimeAnimatorController { name = Path.GetFileName(path) } : null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.behaviours.OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.gameObject.CompareTag("MainCamera"));
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal int scene;
        internal float progress;
        public bool isDone { get; private set; }
        public bool allowSceneActivation { get; set; } = true;
        internal void Finish() { progress = 1f; isDone = true; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static int IndexOf(string name)
        {
            int index = Engine.buildList.FindIndex(s => s.name == name);
            if (index < 0) throw new ArgumentException("Scene '" + name + "' is not in the build list");
            return index;
        }

        public static void LoadScene(int index) => Engine.pendingScene = index;
        public static void LoadScene(string name) => LoadScene(IndexOf(name));
        public static AsyncOperation LoadSceneAsync(string name) => LoadSceneAsync(IndexOf(name));

        public static AsyncOperation LoadSceneAsync(int index)
        {
            var op = new AsyncOperation { scene = index };
            Engine.loads.Add(op);
            return op;
        }

        public static Scene GetActiveScene() => new Scene
        {
            buildIndex = Engine.sceneIndex,
            name = Engine.sceneIndex >= 0 ? Engine.buildList[Engine.sceneIndex].name : "",
        };
    }
}
