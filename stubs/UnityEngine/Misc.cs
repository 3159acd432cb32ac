// A plain stand-in for the Unity engine's services: resources, sound (printed), log, time, input,
// random numbers, the application and PlayerPrefs (a key=value text file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        // The stand-in's speaker.
        public void Play()
        {
            Console.WriteLine("sound: " + (clip == null ? "none" : clip.name) + " volume " + volume.ToString(CultureInfo.InvariantCulture));
        }
    }

    public static class Resources
    {
        private static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        // A registered prefab, else Resources/<path> with .png (Sprite), .wav (AudioClip), .xml or .json (TextAsset).
        public static Object Load(string path)
        {
            Object o;
            if (Engine.prefabs.TryGetValue(path, out o))
                return o;
            if (!loaded.TryGetValue(path, out o))
                loaded[path] = o = Read(path);
            return o;
        }

        public static Object Load(string path, Type type)
        {
            Object o = Load(path);
            return type.IsInstanceOfType(o) ? o : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        private static Object Read(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".png"))
            {
                byte[] png = File.ReadAllBytes(file + ".png");
                Sprite sprite = new Sprite();
                sprite.name = name;
                // Only the width and height are read, big-endian from the PNG's IHDR header;
                // unlike Unity, no pixels are decoded.
                sprite.width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
                sprite.height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
                return sprite;
            }
            if (File.Exists(file + ".wav"))
            {
                AudioClip clip = new AudioClip();
                clip.name = name;
                return clip;
            }
            foreach (string ext in new string[] { ".xml", ".json" })
                if (File.Exists(file + ext))
                {
                    TextAsset asset = new TextAsset();
                    asset.name = name;
                    asset.text = File.ReadAllText(file + ext);
                    return asset;
                }
            return null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool multiTouchEnabled;
        public static Vector3 mousePosition;
        // Set by the host for one frame.
        public static KeyCode pressed;

        /// <summary>
        /// Only one key can be down in a frame here, as pressed holds a single code; Unity reports
        /// every key pressed in that frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return key == pressed; }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        /// <summary>
        /// max is never returned, as NextDouble stays below 1, unlike Unity, whose float Range may
        /// return either end.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Application
    {
        public static string loadedLevelName;

        public static void LoadLevel(string name) { Engine.next = name; }
        public static void Quit() { Engine.quit = true; }
    }

    public static class PlayerPrefs
    {
        private static string file;
        private static Dictionary<string, string> values = new Dictionary<string, string>();

        // The host points this at the file; it is read at once and written on each Set.
        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values.Clear();
                if (File.Exists(value))
                    foreach (string line in File.ReadAllLines(value))
                        if (line.IndexOf('=') > 0)
                            values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? values[key] : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(values[key]) : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return HasKey(key) ? float.Parse(values[key], CultureInfo.InvariantCulture) : defaultValue; }
        /// <summary>
        /// Unity holds Set values in memory until Save or the application quits; this stub writes
        /// them to the file straight away.
        /// </summary>
        public static void SetString(string key, string value) { values[key] = value; Save(); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static void SetFloat(string key, float value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
                lines.Add(pair.Key + "=" + pair.Value);
            if (file != null)
                File.WriteAllLines(file, lines);
        }
    }
}
