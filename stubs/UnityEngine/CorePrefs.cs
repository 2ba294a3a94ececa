// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in memory and written by Save to a
// JSON file under Application.persistentDataPath, read back lazily on first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";
        private static Dictionary<string, object> values;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    string path = Path.Combine(Application.persistentDataPath, FileName);
                    if (File.Exists(path))
                    {
                        try
                        {
                            Dictionary<string, string[]> stored =
                                JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path));
                            foreach (KeyValuePair<string, string[]> kv in stored)
                            {
                                values[kv.Key] = Parse(kv.Value[0], kv.Value[1]);
                            }
                        }
                        catch (Exception e)
                        {
                            Debug.LogError("PlayerPrefs: could not read " + path + ": " + e.Message);
                        }
                    }
                }
                return values;
            }
        }

        private static object Parse(string type, string text)
        {
            if (type == "int")
            {
                return int.Parse(text, CultureInfo.InvariantCulture);
            }
            if (type == "float")
            {
                return float.Parse(text, CultureInfo.InvariantCulture);
            }
            return text;
        }

        // Host.Reset: drop the in-memory prefs; the next use reads the file again.
        internal static void ResetMemory()
        {
            values = null;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static float GetFloat(string key)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is float ? (float)v : 0f;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? string.Empty;
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Only this call writes the file, so values set without it are lost when the process ends,
        /// while Unity also writes PlayerPrefs on application quit.
        /// </summary>
        public static void Save()
        {
            Dictionary<string, string[]> stored = new Dictionary<string, string[]>();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
                stored[kv.Key] = new string[] { type, Convert.ToString(kv.Value, CultureInfo.InvariantCulture) };
            }
            try
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(Path.Combine(Application.persistentDataPath, FileName), JsonSerializer.Serialize(stored));
            }
            catch (Exception e)
            {
                Debug.LogError("PlayerPrefs: could not save: " + e.Message);
            }
        }
    }
}
