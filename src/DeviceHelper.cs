using UnityEngine;

/// <summary>设备相关 通过 Java 层取得</summary>
public class DeviceHelper
{
    private const string JAVA_CLASS = "com.game.DeviceHelper";

    public static string getDeviceModel()
    {
        return new AndroidJavaClass(JAVA_CLASS).CallStatic<string>("getDeviceModel");
    }

    /// <summary>结算界面的内推卡片 (json), 没有时为 null</summary>
    public static string getResultInnerCardData()
    {
        return new AndroidJavaClass(JAVA_CLASS).CallStatic<string>("getResultInnerCardData");
    }

    /// <summary>包名对应的应用是否已安装</summary>
    public static bool isAppExsit(string pkgName)
    {
        return new AndroidJavaClass(JAVA_CLASS).CallStatic<bool>("isAppExsit", pkgName);
    }

    /// <summary>卡片 (json) 对应的应用是否已安装</summary>
    public static bool isApplicationExsit(string json)
    {
        return new AndroidJavaClass(JAVA_CLASS).CallStatic<bool>("isApplicationExsit", json);
    }
}
