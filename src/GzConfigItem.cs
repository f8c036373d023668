/*
 * Writes the current channel and release version as JSON to gzConfig.json under
 * persistentDataPath.
 */
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>配置文件写入测试: 写到 persistentDataPath/gzConfig.json</summary>
public class GzConfigItem
{
    /// <summary>
    /// Field initialisers run when the object is created, so the values are taken then, not when
    /// toFile runs.
    /// </summary>
    public string channel = Singleton<GzChannel>.Instance.getCurChannel();
    public int releaseVer = NetConfig.releaseVer;

    public void toFile()
    {
        // WriteAllText replaces any existing file.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "gzConfig.json"), JsonMapper.ToJson(this));
    }
}
