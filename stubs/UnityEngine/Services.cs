// Stand-in for the Unity engine: time, input, logging, quitting, stored preferences, resources
// and scene loading, as the game's scripts call them. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

    public static class Time {
        public static float deltaTime => Engine.FrameTime * Engine.timeScale;
        public static float realtimeSinceStartup => (float)Engine.realtime;
        public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
    }

    public enum KeyCode { None, Return, Escape, Space, RightArrow, LeftArrow }

    public static class Input {
        public static bool GetKey(KeyCode key) => Engine.keysNow.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.keysNow.Contains(key) && !Engine.keysBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !Engine.keysNow.Contains(key) && Engine.keysBefore.Contains(key);
        /// <summary>
        /// Always the centre of the fixed screen size in this stub, whereas Unity reports where the
        /// mouse actually is.
        /// </summary>
        public static Vector3 mousePosition => new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
    }

    public static class Screen {
        /// <summary>
        /// These dimensions are fixed at 1920 by 1080 here, whereas Unity returns the current
        /// window or screen size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Cursor {
        public static bool visible = true;
    }

    public static class Debug {
        public static void Log(object message) => Engine.Output.WriteLine(message);
    }

    public static class Application {
        /// <summary>
        /// Only sets a flag for the engine to read, whereas Unity closes the running player and
        /// ignores the call in the editor.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Resources {
        // Text assets are read from Assets/Resources/<path>.txt beside the game's build output.
        public static Object Load(string path) {
            // Only text files are found, and each is returned as a TextAsset; Unity's
            // Resources.Load finds any asset type kept in a Resources folder.
            string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) } : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    /// <summary>
    /// Preferences live in a text file, one "key TAB type TAB value" line each: the file that the
    /// PLAYERPREFS variable names, or PlayerPrefs.txt in the working directory. It is read at first
    /// use and written on every change.
    /// </summary>
    public static class PlayerPrefs {
        static Dictionary<string, object> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS") is string p && p != "" ? p : "PlayerPrefs.txt";

        internal static void Forget() => values = null;

        static Dictionary<string, object> Values {
            get {
                if (values == null) {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath)) {
                        foreach (string line in File.ReadAllLines(FilePath)) {
                            string[] parts = line.Split('\t', 3);
                            if (parts.Length == 3) {
                                values[Unescape(parts[0])] = parts[1] == "int" ? int.Parse(parts[2]) : Unescape(parts[2]);
                            }
                        }
                    }
                }
                return values;
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s) {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++) {
                if (s[i] == '\\' && i + 1 < s.Length) {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                } else {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }

        static void Set(string key, object value) {
            Values[key] = value;
            Save();
        }

        public static void Save() =>
            File.WriteAllLines(FilePath, Values.Select(kv =>
                $"{Escape(kv.Key)}\t{(kv.Value is int ? "int" : "string")}\t{(kv.Value is string s ? Escape(s) : kv.Value)}"));

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
    }
}

namespace UnityEngine.SceneManagement {

    public struct Scene {
        public string name { get; internal set; }
    }

    public static class SceneManager {
        // The new scene replaces the old one at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
