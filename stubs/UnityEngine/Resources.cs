// Stand-in for the engine's Resources: reads the Resources/ folder next to the program.
// A JSON prefab gives a GameObject asset, a data file a TextAsset, art a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace UnityEngine
{
    /// <summary>
    /// Loads by path from a folder beside the program, taking the first file with that name and any
    /// extension, and caches each result by path and kind, so repeated loads give the same object.
    /// The engine would give null for a mismatched type, but here a data file comes back as a
    /// TextAsset whatever type is asked. An AudioClip's length is read as a number from the file's
    /// text.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        private static readonly Dictionary<string, bool> s_IsPrefab = new Dictionary<string, bool>();

        internal static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = FindFile(path);
            if (file == null)
            {
                return null;
            }
            Type type = systemTypeInstance ?? typeof(Object);
            string ext = Path.GetExtension(file).ToLowerInvariant();
            bool data = ext == ".txt" || ext == ".csv" || ext == ".bytes" || (ext == ".json" && !IsPrefab(file));
            if (data || type == typeof(TextAsset))
            {
                return Cached(path + "#text", () => new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) });
            }
            if (ext == ".json")
            {
                GameObject prefab = (GameObject)Cached(path, () => Prefab.Build(File.ReadAllText(file)));
                return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : prefab;
            }
            if (type == typeof(Object) || type.IsAbstract)
            {
                type = ext == ".wav" || ext == ".ogg" || ext == ".mp3" ? typeof(AudioClip) : typeof(Texture);
            }
            return Cached(path + "#" + type.Name, () =>
            {
                Object art = (Object)Activator.CreateInstance(type, true);
                art.name = Path.GetFileNameWithoutExtension(file);
                if (art is AudioClip clip)
                {
                    float.TryParse(File.ReadAllText(file), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out clip.length);
                }
                return art;
            });
        }

        private static Object Cached(string key, Func<Object> make)
        {
            Object asset;
            if (!s_Cache.TryGetValue(key, out asset))
            {
                asset = make();
                s_Cache[key] = asset;
            }
            return asset;
        }

        private static string FindFile(string path)
        {
            string full = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            string[] files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
            return files.Length > 0 ? files[0] : null;
        }

        /// <summary>Whether a JSON file is a prefab; each file is read for this once.</summary>
        private static bool IsPrefab(string file)
        {
            bool prefab;
            if (!s_IsPrefab.TryGetValue(file, out prefab))
            {
                string text = File.ReadAllText(file).TrimStart();
                JsonData json = text.StartsWith("{") ? JsonMapper.ToObject(text) : null;
                prefab = json != null && (json.ContainsKey("components") || json.ContainsKey("children"));
                s_IsPrefab[file] = prefab;
            }
            return prefab;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }
}
