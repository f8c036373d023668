// Stand-in for the engine's Application, SystemInfo and Screen: where the game keeps its files
// (GAME_DATA_PATH, else a folder under the system's temp folder), and the phone's fixed facts.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string s_DataPath;

        /// <summary>Set by the host (or GAME_DATA_PATH) before the game starts.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_DataPath == null)
                {
                    s_DataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "game-data");
                }
                Directory.CreateDirectory(s_DataPath);
                return s_DataPath;
            }
            set { s_DataPath = value; }
        }

        /// <summary>The phone's language, from phone.json.</summary>
        public static SystemLanguage systemLanguage
        {
            get { return (SystemLanguage)Enum.Parse(typeof(SystemLanguage), AndroidJavaObject.Setting("systemLanguage", "English")); }
        }

        /// <summary>There is no renderer: the screenshot is a blank file of that name.</summary>
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new byte[0]);
        }
    }

    public enum SystemLanguage
    {
        ChineseSimplified,
        ChineseTraditional,
        English,
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return AndroidJavaObject.Setting("deviceUniqueIdentifier", "device-0"); }
        }
    }

    public static class LayerMask
    {
        private static readonly string[] s_Layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(s_Layers, layerName);
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }
}
