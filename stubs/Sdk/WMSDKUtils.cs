// Stand-in for the Toutiao (WM) ad SDK on iOS: calls are logged; a video is ready only where the
// phone setting "wmVideoReady" says so; the China-user answer is the setting "isChinaUser".
using UnityEngine;

public class WMSDKUtils
{
    public static readonly WMSDKUtils Instance = new WMSDKUtils();

    public static bool _isChinaUser()
    {
        return AndroidJavaObject.Setting("isChinaUser", "False") == "True";
    }

    public bool CanShowWMVideo()
    {
        return AndroidJavaObject.Setting("wmVideoReady", "False") == "True";
    }

    public void ShowWMVideo()
    {
        Debug.Log("[wm] show video");
    }
}
