/// <summary>CDN 上的配置 (Resources/Config/CdnConfig)</summary>
public class GzCdnData
{
    /// <summary>GP 插屏没准备好时 多少秒后重新准备</summary>
    public float GP_AUTO_RE_PREPARE_TIME = 30f;
    /// <summary>GP 国内用户插屏多少次没准备好后改用 Yomob</summary>
    public int INSERT_NOT_PREFAB_LOAD_YOMOB_OF_NOT_PREFAB_COUNT = 3;
    /// <summary>必须播头条激励视频的次数</summary>
    public int MAX_MUST_TOUTIAO_REWARD_COUNT;
    /// <summary>必须播头条插屏的次数</summary>
    public int MAX_MUST_TOUTIAO_INSERT_COUNT;
    /// <summary>头条权重 0-100</summary>
    public int inCreaseToutiaoRatio;
    /// <summary>头条激励视频权重</summary>
    public int toutiaoFullscreenRatio;
    /// <summary>
    /// Defaults hold until the JSON names the same key. A config that leaves keys out still gets 30
    /// seconds, 3 misses, the weights at 0 and the flags at false.
    /// </summary>
    public bool show_egg_rate_des;
    public bool jinli_support_ad;
    public bool show_tuia;
    public bool meizu_show_ad;
    public bool lenovo_show_ad;
    public bool baidu_show_ad;
    /// <summary>各渠道的广告支持</summary>
    public GzChannelCdnSupportItem[] channelList = new GzChannelCdnSupportItem[0];

    /// <summary>
    /// Plain getters; each returns its flag as loaded, with no channel or device check added.
    /// </summary>
    public bool IsJinLiSupportAD()
    {
        return jinli_support_ad;
    }

    public bool IsShowTuiA()
    {
        return show_tuia;
    }

    public bool isMeizuShowAd()
    {
        return meizu_show_ad;
    }

    public bool isLenovoShowAd()
    {
        return lenovo_show_ad;
    }

    public bool isBaiduShowAd()
    {
        return baidu_show_ad;
    }
}
