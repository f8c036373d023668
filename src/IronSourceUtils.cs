/*
 * Wraps the IronSource rewarded-video agent. initAD must run first: it sets the user id and
 * consent, initialises the agent and registers the game's callbacks. adPause and showRewardVideo
 * forward straight to the agent.
 */
using UnityEngine;

//supersonic的sdk初始化和广告播放的工具类 供AdsUtils里调用
public class IronSourceUtils
{
    //---数据统计相关-----

    //注册以后，这是supersonic提供的方法，你需要在这个方法的位置，传不同的ID做用户id，以便于在数据后台区分
    public static string uniqueUserId = "demoUserUnity";

    //我们游戏的appKey
    public static string appKey = "YOUR_IRONSOURCE_APP_KEY";

    /// <summary>
    /// 初始化广告
    /// </summary>
    public static void initAD()
    {

        //保证每次都用相同的id，以便于supersonic能够将用户合并
        uniqueUserId = DeviceHelper.getDeviceId();

        Debugger.Log("Supersonic.Agent.start");

        IronSource.Agent.reportAppStarted();

        IronSourceConfig.Instance.setClientSideCallbacks(true);
        // Consent is false until GDPR_HAD_AGREED is nonzero. After that, consent is true only when
        // GDPR_AGREED_COLLECT_DATA equals 1.
        IronSource.Agent.setUserId(uniqueUserId);

        //GDPR is an European law
        if (PlayerPrefs.GetInt("GDPR_HAD_AGREED", 0) == 0)//之前没有显示过gdpr弹框
            IronSource.Agent.setConsent(false);//不允许发送ad数据
        else//否则第三方不会上报ad数据,用玩家自己的GDPR选择  手动设置是否上传ad数据
            IronSource.Agent.setConsent(PlayerPrefs.GetInt("GDPR_AGREED_COLLECT_DATA", 0) == 1);

        // init runs after the user id and consent are set, so the agent starts with both in place;
        // only the rewarded-video unit is initialised.
        IronSource.Agent.init(appKey, IronSourceAdUnits.REWARDED_VIDEO);

        // Callbacks are registered only after init has been called.
        Singleton<GameValues>.Instance.deviceListener.registerIronCallBack();
    }

    /// <summary>
    /// 广告播放时的暂停控制 进入后台和返回前台会调用
    /// </summary>
    /// <param name="isPaused"></param>
    public static void adPause(bool isPaused)
    {
        Debugger.Log("OnApplicationPause = " + isPaused);
        // Both branches pass the same value that came in, so the agent's pause state always
        // mirrors isPaused.
        if (isPaused)
        {
            IronSource.Agent.onApplicationPause(true);
        }
        else
        {
            IronSource.Agent.onApplicationPause(false);
        }
    }

    /// <summary>
    /// 播放奖励视频广告
    /// </summary>
    public static void showRewardVideo()
    {
        IronSource.Agent.showRewardedVideo();
    }


}
