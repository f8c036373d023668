// Stand-in for the IronSource ad SDK: calls are logged; a rewarded video is available only where
// the phone setting "ironSourceVideoReady" says so, and showing it reports the reward only where
// "ironSourceVideoFinished" says so.
using System;
using UnityEngine;

public class IronSource
{
    public static readonly IronSource Agent = new IronSource();

    public void reportAppStarted()
    {
        Debug.Log("[ironsource] app started");
    }

    public void setUserId(string userId)
    {
        Debug.Log("[ironsource] user " + userId);
    }

    public void setConsent(bool consent)
    {
        Debug.Log("[ironsource] consent " + consent);
    }

    public void init(string appKey, params string[] adUnits)
    {
        Debug.Log("[ironsource] init " + appKey + " " + string.Join(",", adUnits));
    }

    public void onApplicationPause(bool isPaused)
    {
        Debug.Log("[ironsource] pause " + isPaused);
    }

    public bool isRewardedVideoAvailable()
    {
        return AndroidJavaObject.Setting("ironSourceVideoReady", "False") == "True";
    }

    /// <summary>The video plays for VIDEO_SECONDS; then the reward is reported if it was watched to the end.</summary>
    public void showRewardedVideo()
    {
        Debug.Log("[ironsource] show rewarded video");
        if (isRewardedVideoAvailable() && AndroidJavaObject.Setting("ironSourceVideoFinished", "False") == "True")
        {
            new GameObject("IronSourceVideo").AddComponent<IronSourceVideo>().Invoke("Finish", IronSourceVideo.VIDEO_SECONDS);
        }
    }
}

public class IronSourceVideo : MonoBehaviour
{
    public const float VIDEO_SECONDS = 1f;

    void Finish()
    {
        Destroy(gameObject);
        if (IronSourceEvents.onRewardedVideoAdRewardedEvent != null)
        {
            IronSourceEvents.onRewardedVideoAdRewardedEvent();
        }
    }
}

public static class IronSourceEvents
{
    /// <summary>Raised when a rewarded video was watched to the end.</summary>
    public static Action onRewardedVideoAdRewardedEvent;
}

public class IronSourceConfig
{
    public static readonly IronSourceConfig Instance = new IronSourceConfig();

    public void setClientSideCallbacks(bool status)
    {
        Debug.Log("[ironsource] client side callbacks " + status);
    }
}

public static class IronSourceAdUnits
{
    public const string REWARDED_VIDEO = "rewardedVideo";
}
