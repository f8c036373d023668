/*
 * Loads the CDN config from Config/CdnConfig on first use and caches it. WriteCdnConfigFile writes
 * that cached object as JSON to cdnConfig.json in the persistent data folder, replacing any
 * earlier file.
 */
using LitJson;
using UnityEngine;

/// <summary>读取 CDN 配置</summary>
public class GzCdnManager : Singleton<GzCdnManager>
{
    private GzCdnData cdnData;

    public GzCdnData getCdnData()
    {
        if (cdnData == null)
        {
            cdnData = JsonMapper.ToObject<GzCdnData>(Resources.Load<TextAsset>("Config/CdnConfig").text);
        }
        return cdnData;
    }

    /// <summary>把当前的 CDN 配置写到 persistentDataPath/cdnConfig.json</summary>
    public void WriteCdnConfigFile()
    {
        System.IO.File.WriteAllText(System.IO.Path.Combine(Application.persistentDataPath, "cdnConfig.json"), JsonMapper.ToJson(getCdnData()));
    }
}
