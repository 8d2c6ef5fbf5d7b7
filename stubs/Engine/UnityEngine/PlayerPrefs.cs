// Stand-in for UnityEngine.PlayerPrefs (the Unity engine can't be had here): a JSON file, named by UNITY_PREFS_FILE.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("UNITY_PREFS_FILE") ?? Path.Combine(Path.GetTempPath(), "game-playerprefs.json"); }
        }

        static Dictionary<string, object> D
        {
            get
            {
                return prefs ?? (prefs = File.Exists(FilePath)
                    ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, object>());
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return D.TryGetValue(key, out v) && (v is int || v is long) ? Convert.ToInt32(v) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return D.TryGetValue(key, out v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value) { D[key] = value; }
        public static void SetString(string key, string value) { D[key] = value; }
        /// <summary>
        /// Set calls change only the in-memory table here, and nothing reaches the file until Save
        /// is called; Unity also writes preferences to disk when the application quits.
        /// </summary>
        public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(D)); }
    }
}
