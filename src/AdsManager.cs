using UnityEngine;

/// <summary>广告</summary>
public class AdsManager : Singleton<AdsManager>
{
    /// <summary>开屏广告的时机</summary>
    public enum OpenSceenState
    {
        BACK_HOME,
    }

    public void showOpenScreenAds(OpenSceenState state)
    {
        Debug.Log("showOpenScreenAds " + state);
    }
}
