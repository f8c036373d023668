using UnityEngine;

/// <summary>设备相关 通过 Java 层取得</summary>
public class DeviceHelper
{
    private const string JAVA_CLASS = "com.game.DeviceHelper";

    public static string getDeviceModel()
    {
        return new AndroidJavaClass(JAVA_CLASS).CallStatic<string>("getDeviceModel");
    }
}
