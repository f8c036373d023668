/*
 * Wraps static methods of the Java class com.game.DeviceHelper for device info, network state and
 * the native ad types. Each wrapper passes its arguments through under the same method name, so
 * Java names and argument types must match these strings exactly. Calls that return nothing use
 * CallStatic directly instead of the generic helper.
 */
using UnityEngine;

/// <summary>设备相关 通过 Java 层取得</summary>
public class DeviceHelper
{
    private const string JAVA_CLASS = "com.game.DeviceHelper";

    private static T Call<T>(string method, params object[] args)
    {
        // A new class handle is made on every call; nothing is cached between calls. T must match
        // the Java method's return type.
        return new AndroidJavaClass(JAVA_CLASS).CallStatic<T>(method, args);
    }

    /// <summary>子渠道</summary>
    public static string getChannel()
    {
        return Call<string>("getChannel");
    }

    public static string getDeviceId()
    {
        return Call<string>("getDeviceId");
    }

    public static bool isNetworkReady()
    {
        return Call<bool>("isNetworkReady");
    }

    /// <summary>内置视频是否可播</summary>
    public static bool innerVideoCanShow(int scene, bool isClick)
    {
        // scene is a plain integer, and isClick is forwarded unchanged; both checks and plays use
        // the same pair.
        return Call<bool>("innerVideoCanShow", scene, isClick);
    }

    /// <summary>播内置视频, 返回是否播了</summary>
    public static bool showInnerpushVideo(int scene, bool isClick)
    {
        return Call<bool>("showInnerpushVideo", scene, isClick);
    }

    /// <summary>插屏是否可播 type: 1 taptap 头条 2 插屏 5 GP 头条激励 6 GP 头条插屏</summary>
    public static bool insertScreenAdCanShow(int type, int scene)
    {
        // The type numbers listed above are passed through as they are: for example, type 5 asks
        // about the GP Toutiao reward video for that scene.
        return Call<bool>("insertScreenAdCanShow", type, scene);
    }

    public static void insertScreenAdShow(int type, int scene)
    {
        // No result comes back, so whether the ad actually showed is not known here.
        new AndroidJavaClass(JAVA_CLASS).CallStatic("insertScreenAdShow", type, scene);
    }

    public static void insertScreenAdPrepare(int type)
    {
        new AndroidJavaClass(JAVA_CLASS).CallStatic("insertScreenAdPrepare", type);
    }

    public static bool jinshanVideoCanShow()
    {
        return Call<bool>("jinshanVideoCanShow");
    }

    public static bool showJinshanVideo()
    {
        return Call<bool>("showJinshanVideo");
    }

    public static bool CanShowHitTopRewardedVideo(int scene, bool isClick)
    {
        return Call<bool>("CanShowHitTopRewardedVideo", scene, isClick);
    }

    public static void ShowHitTopRewardedVideo(int scene)
    {
        new AndroidJavaClass(JAVA_CLASS).CallStatic("ShowHitTopRewardedVideo", scene);
    }

    public static string getDeviceModel()
    {
        return Call<string>("getDeviceModel");
    }

    /// <summary>结算界面的内推卡片 (json), 没有时为 null</summary>
    public static string getResultInnerCardData()
    {
        // The Java string is returned as it is, so callers must handle the null case themselves.
        return Call<string>("getResultInnerCardData");
    }

    /// <summary>包名对应的应用是否已安装</summary>
    public static bool isAppExsit(string pkgName)
    {
        return Call<bool>("isAppExsit", pkgName);
    }

    /// <summary>卡片 (json) 对应的应用是否已安装</summary>
    public static bool isApplicationExsit(string json)
    {
        // Passes the whole card JSON, not a package name as isAppExsit does.
        return Call<bool>("isApplicationExsit", json);
    }
}
