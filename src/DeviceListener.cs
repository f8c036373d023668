/// <summary>接收 SDK 的回调</summary>
public class DeviceListener
{
    /// <summary>IronSource 奖励视频看完后 通知广告播放完成</summary>
    public void registerIronCallBack()
    {
        // Removing before adding keeps the handler registered once, however often this runs, so
        // one reward never completes twice.
        IronSourceEvents.onRewardedVideoAdRewardedEvent -= onRewarded;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += onRewarded;
    }

    static void onRewarded()
    {
        Singleton<AdsManager>.Instance.showLoginVideoComplete();
    }
}
