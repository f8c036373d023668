// Stand-in for the Yomob ad SDK's manager: calls are logged; a video is ready (and plays) only
// where the phone setting "yomobVideoReady" says so.
using UnityEngine;

public class YOMOB_Manager
{
    /// <summary>测试模式 发布时为 false</summary>
    public static bool isTest = false;

    private static bool Ready()
    {
        return AndroidJavaObject.Setting("yomobVideoReady", "False") == "True";
    }

    public static void init()
    {
        Debug.Log("[yomob] init");
    }

    public static void initListener(bool isTest)
    {
        Debug.Log("[yomob] listener");
    }

    public static void preloadAd()
    {
        Debug.Log("[yomob] preload");
    }

    public static bool isCanShowVideo()
    {
        return Ready();
    }

    public static bool playVideo()
    {
        Debug.Log("[yomob] play video " + Ready());
        return Ready();
    }

    public static bool playInnerVideo()
    {
        Debug.Log("[yomob] play interstitial video " + Ready());
        return Ready();
    }

    public static void playInner()
    {
        Debug.Log("[yomob] play interstitial");
    }
}
