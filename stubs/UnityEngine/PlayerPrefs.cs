// Stand-in for Unity's PlayerPrefs: int, float and string values kept in one file so that they
// survive a restart of the program. FilePath is a setting; the tests point it at a temporary file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static string FilePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.prefs";
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string loadedPath;

        static Dictionary<string, object> Values()
        {
            if (loadedPath != FilePath)
            {
                loadedPath = FilePath;
                values.Clear();
                if (File.Exists(FilePath))
                {
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] parts = line.Split('\t');
                        if (parts[0] == "i")
                        {
                            values[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                        }
                        else if (parts[0] == "f")
                        {
                            values[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            values[parts[1]] = parts[2];
                        }
                    }
                }
            }
            return values;
        }

        static void Set(string key, object value)
        {
            Values()[key] = value;
            // Every set rewrites the whole file at once, while Unity keeps changes in memory until
            // PlayerPrefs.Save or application quit.
            Save();
        }

        static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values())
            {
                string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                lines.Add(kind + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(FilePath, lines);
        }

        static T Get<T>(string key, T defaultValue)
        {
            return Values().TryGetValue(key, out object value) && value is T found ? found : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values().ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values().Clear();
            Save();
        }

        public static int GetInt(string key)
        {
            return Get(key, 0);
        }

        public static string GetString(string key)
        {
            return Get(key, string.Empty);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }
    }
}
