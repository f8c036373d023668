/*
 * Deletes config files written under persistentDataPath and the saved skin state in PlayerPrefs.
 */
using System.IO;
using UnityEngine;

/// <summary>清除本地缓存</summary>
public class GzTools_ClearAllData
{
    /// <summary>删除写出的配置文件</summary>
    public static void ClearGameConfig()
    {
        foreach (string name in new[] { "gzConfig.json", "cdnConfig.json" })
        {
            // File.Delete does not throw when the file is already missing, so clearing twice is
            // harmless.
            File.Delete(Path.Combine(Application.persistentDataPath, name));
        }
    }

    /// <summary>删除保存的皮肤拥有状态</summary>
    public static void clearSkin()
    {
        // This is the key HallDataMixedManager uses, so GetSkin returns an empty string
        // afterwards.
        PlayerPrefs.DeleteKey("HALL_skin");
    }
}
