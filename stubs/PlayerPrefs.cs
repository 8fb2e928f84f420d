// A stand-in for the Unity engine's PlayerPrefs, which can't run here. The engine keeps the keys on
// the phone; here they are kept in memory, read from PlayerPrefs.txt in the working directory on
// first use and written back there on Save, so the next run of the game resumes.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string fileName = "PlayerPrefs.txt";

        static Dictionary<string, object> keys;

        /// <summary>Each line of the file is a key, a tab and its value, typed by a prefix: i for an int, s for a string.</summary>
        static Dictionary<string, object> Keys
        {
            get
            {
                if (keys == null)
                {
                    keys = new Dictionary<string, object>();
                    if (File.Exists(fileName))
                    {
                        foreach (var line in File.ReadAllLines(fileName))
                        {
                            var parts = line.Split('\t', 2);
                            var value = parts[1].Substring(1);
                            keys[parts[0]] = parts[1][0] == 'i' ? int.Parse(value, CultureInfo.InvariantCulture) : value;
                        }
                    }
                }
                return keys;
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            return Keys.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, defaultValue);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            Keys[key] = value;
        }

        public static void SetInt(string key, int value)
        {
            Keys[key] = value;
        }

        public static void DeleteAll()
        {
            Keys.Clear();
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Keys)
            {
                lines.Add(pair.Key + "\t" + (pair.Value is int number ? "i" + number.ToString(CultureInfo.InvariantCulture) : "s" + pair.Value));
            }
            File.WriteAllLines(fileName, lines);
        }
    }
}
