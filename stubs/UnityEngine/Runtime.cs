// Stand-in for the Unity engine, not the engine: time, input, application, saved settings, log
// and scene loading, set and driven by the host (example/).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;

        public static float deltaTime => timeScale / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
    }

    public enum KeyCode
    {
        Space, Escape, P, S, W, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9
    }

    /// <summary>Input is set by the host for each frame: the keys pressed and the mouse click.</summary>
    public static class Input
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static bool click;
        public static Vector3 mousePosition;

        /// <summary>Host call: the input of the next frame.</summary>
        public static void Set(IEnumerable<KeyCode> keys, bool mouseClick)
        {
            pressed = new HashSet<KeyCode>(keys);
            click = mouseClick;
        }

        public static bool GetKey(KeyCode key) => pressed.Contains(key);

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode key) && pressed.Contains(key);

        public static bool GetMouseButtonDown(int button) => button == 0 && click;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>Set by Quit; the host's loop ends on it.</summary>
        public static bool quitRequested;

        public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;

        public static void Quit() => quitRequested = true;
    }

    /// <summary>Kept in memory and in a plain key=value file whose path the host sets.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        /// <summary>Host call: reads the settings from this file and saves them there.</summary>
        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                int at = line.IndexOf('=');
                if (at > 0) values[line.Substring(0, at)] = line.Substring(at + 1);
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static string GetString(string key) => values.TryGetValue(key, out var value) ? value : "";

        public static void SetString(string key, string value)
        {
            if (values.TryGetValue(key, out var old) && old == value) return;
            values[key] = value;
            Save();
        }

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Save()
        {
            if (file == null) return;
            var lines = new List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(file, lines);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        // No renderer: nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>
    /// The build list (scene names with a builder each) is given by the host; a load takes effect at
    /// the end of the frame.
    /// </summary>
    public static class SceneManager
    {
        public static readonly List<(string name, Action build)> buildList = new List<(string name, Action build)>();
        static int active = -1, pending = -1;

        internal static void Reset()
        {
            buildList.Clear();
            active = pending = -1;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex >= 0 && sceneBuildIndex < buildList.Count) pending = sceneBuildIndex;
            else Debug.Log("Scene with build index " + sceneBuildIndex + " couldn't be loaded");
        }

        public static void LoadScene(string sceneName)
        {
            int index = buildList.FindIndex(scene => scene.name == sceneName);
            if (index >= 0) pending = index;
            else Debug.Log("Scene '" + sceneName + "' couldn't be loaded");
        }

        public static Scene GetActiveScene() => new Scene { name = active >= 0 ? buildList[active].name : "" };

        // Destroys every object not kept by DontDestroyOnLoad, builds the scene, calls Awake and then
        // OnLevelWasLoaded(index) on every script.
        internal static void Apply()
        {
            if (pending < 0) return;
            active = pending;
            pending = -1;
            foreach (var go in Engine.objects.ToArray())
                if (go.transform.parent == null && !go.keep) Engine.MarkDestroyed(go);
            buildList[active].build();
            Engine.AwakeAll();
            foreach (var script in Engine.Scripts())
                if (script.gameObject.activeInHierarchy) Engine.Send(script, "OnLevelWasLoaded", active);
        }
    }
}
