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
}
