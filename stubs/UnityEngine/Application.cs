// Stand-in for the Unity engine's services: Application, Input (set by the Player for one
// frame), Time, Screen, PlayerPrefs (kept in a file), Resources (files copied beside the
// program), Debug (standard output), Random, the inspector attributes and the Android bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, WindowsEditor, LinuxPlayer, Android, IPhonePlayer }

    public enum KeyCode { None, Escape }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string bundleIdentifier = "com.example.dressup";
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "dressup-game");
        public static bool isQuitting;

        /// <summary>
        /// Unlike Unity, which ends a built player, this only logs and sets isQuitting.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            isQuitting = true;
        }
    }

    public static class Input
    {
        public static KeyCode keyDown;
        public static bool mouseDown, mouseHeld;
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
        /// <summary>
        /// Only button 0 can read as pressed; Unity also reports other buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

        internal static void Clear()
        {
            keyDown = KeyCode.None;
            mouseDown = mouseHeld = false;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed unless a caller sets it; Unity measures each frame's real duration.
        /// </summary>
        public static float deltaTime = 0.1f;
        public static float time;
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    /// <summary>Preferences kept as key=value lines in a file under persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

        private static Dictionary<string, string> Read()
        {
            return File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        public static bool HasKey(string key) { return Read().ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Read().TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
        }

        /// <summary>
        /// Each call writes the file at once; Unity keeps changes in memory until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value.ToString();
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Resources
    {
        public static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>Loads the asset at a path under Resources, without its extension; null when there is none.</summary>
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            var full = Path.Combine(Folder, path);
            var folder = Path.GetDirectoryName(full);
            if (!Directory.Exists(folder) || !Directory.EnumerateFiles(folder, Path.GetFileName(full) + ".*").Any()) return null;
            // The file is never read. A new empty object of the asked type, named after the path,
            // is returned, while Unity loads the asset's data.
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    /// <summary>There is no Android here: a call answers nothing, a Java object only.</summary>
    public class AndroidJavaObject
    {
        public T Call<T>(string methodName, params object[] args) { return Answer<T>(); }
        public T GetStatic<T>(string fieldName) { return Answer<T>(); }

        private static T Answer<T>()
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
