/*
 * Calls named Java methods on the current Android activity. The activity is fetched once from
 * UnityPlayer.currentActivity and then cached. The string and bool helpers forward any arguments
 * and return the Java result. The two ad methods pass a scene number and return nothing.
 */
using UnityEngine;

/// <summary>调用安卓 Activity 上的方法</summary>
public class AndroidNativeUtils : Singleton<AndroidNativeUtils>
{
    private AndroidJavaObject activity;

    private AndroidJavaObject Activity
    {
        get
        {
            if (activity == null)
            {
                activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            }
            return activity;
        }
    }

    public string Call_string(string method, params object[] args)
    {
        return Activity.Call<string>(method, args);
    }

    public bool Call_bool(string method, params object[] args)
    {
        return Activity.Call<bool>(method, args);
    }

    /// <summary>GP 包播放头条激励视频</summary>
    public void VedioAdShowToutiaoOfGp(int scene)
    {
        Activity.Call("VedioAdShowToutiaoOfGp", scene);
    }

    /// <summary>GP 包播放头条插屏</summary>
    public void InsertScreenAdShowToutiaoOfGp(int scene)
    {
        Activity.Call("InsertScreenAdShowToutiaoOfGp", scene);
    }
}
