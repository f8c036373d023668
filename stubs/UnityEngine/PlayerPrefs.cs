// Stand-in for the engine's PlayerPrefs: keys and values kept in PlayerPrefs.json under
// Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every key as a string in one JSON file, re-read on each call and rewritten on each
    /// change. The engine stores each type apart, while here GetInt on a key set to a non-number
    /// string throws from int.Parse.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, string> Read()
        {
            return File.Exists(FilePath) ? JsonMapper.ToObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        }

        private static void Write(string key, string value)
        {
            Dictionary<string, string> all = Read();
            all[key] = value;
            File.WriteAllText(FilePath, JsonMapper.ToJson(all));
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            return Read().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Write(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Write(key, value);
        }

        public static void DeleteKey(string key)
        {
            Dictionary<string, string> all = Read();
            all.Remove(key);
            File.WriteAllText(FilePath, JsonMapper.ToJson(all));
        }

        public static void DeleteAll()
        {
            File.Delete(FilePath);
        }
    }
}
