/*
 * Decides whether an ad can play and plays it for each scene, leaving the checks and playback to
 * AdsUtils and GzAdManager. The video channel follows the build channel: CN builds use the
 * channel's own video, all others the reward video. The interstitial channel is kept in a field. A
 * roll from 0 to 99 in touTiaoRatio is compared with the CDN weight inCreaseToutiaoRatio to choose
 * Toutiao. Each reward video that is played rolls again. A finished reward video is passed on to
 * an open egg panel.
 */
using UnityEngine;

/// <summary>
/// 广告: 各界面通过这里判断和播放广告, 具体按渠道交给 AdsUtils / GzAdManager
/// </summary>
public class AdsManager : Singleton<AdsManager>
{
    /// <summary>广告场景 (按整数传给 Java 层)</summary>
    public enum AD_SENCE
    {
        /// <summary>
        /// The integer values come from the order of the members, from SENCE_LOGIN_VIDEO = 0 to
        /// SENCE_STORE_VIDEO = 5, so reordering them changes what the native side receives.
        /// </summary>
        SENCE_LOGIN_VIDEO,
        SENCE_GIFTBOX_ONLINE_VIDEO,
        SENCE_IMAGE,
        SENCE_OFFLINE_RELIVE,
        SENCE_STORE_ByStore,
        SENCE_STORE_VIDEO,
    }

    /// <summary>广告来源</summary>
    public enum ADChannel
    {
        /// <summary>内置广告</summary>
        ID_InnerPush,
        /// <summary>奖励视频 (IronSource / Yomob / 头条)</summary>
        ID_Supersonic,
        /// <summary>插屏</summary>
        ID_InsertScreen,
        /// <summary>金山视频</summary>
        ID_JINSHAN_VEDIO,
        /// <summary>渠道自己的视频</summary>
        ID_CHANNEL_VEDIO,
    }

    /// <summary>开屏广告的时机</summary>
    public enum OpenSceenState
    {
        BACK_HOME,
    }

    /// <summary>adCanShowOfRD 判断时头条激励视频是否准备好, 播放时使用</summary>
    public static bool toutiaoRewardADPrepare;
    /// <summary>adCanShowOfRD 判断时其他激励视频是否准备好, 播放时使用</summary>
    public static bool iosOtherRewardADPrerare;

    /// <summary>本次的头条随机值 0-99, 小于 CDN 的头条权重时播头条</summary>
    public int touTiaoRatio = Random.Range(0, 100);
    /// <summary>
    /// The interstitial channel read by canPlayInsertSence and showInsertScreenOld. It starts as
    /// ID_InsertScreen.
    /// </summary>
    public ADChannel curInsertChannel = ADChannel.ID_InsertScreen;

    /// <summary>当前的视频渠道: 渠道包用渠道自己的视频, 其他用奖励视频</summary>
    public ADChannel curVideoChannel
    {
        get { return UmengUtils.m_channel == ChannelType.CN ? ADChannel.ID_CHANNEL_VEDIO : ADChannel.ID_Supersonic; }
    }

    /// <summary>本次是否播头条: 还没播够必须播的次数, 或随机值落在头条权重内</summary>
    public bool getCanPlayTouTiaoThisTime()
    {
        // A weight of zero or less turns Toutiao off outright, even when GzAdManager would require
        // a Toutiao reward.
        if (Singleton<GzCdnManager>.Instance.getCdnData().inCreaseToutiaoRatio <= 0)
        {
            return false;
        }
        // With weight 30, a roll of 12 gives true. A roll of 45 gives false unless
        // IsMustToutiaoReward returns true.
        return GzAdManager.IsMustToutiaoReward() || touTiaoRatio < Singleton<GzCdnManager>.Instance.getCdnData().inCreaseToutiaoRatio;
    }

    /// <summary>用本次的随机值判断是否播头条, 然后为下次重新随机</summary>
    public bool checkToutiaoRatio()
    {
        // The current roll is compared before the new roll, so the answer matches the ratio test
        // getCanPlayTouTiaoThisTime made with the same roll.
        bool play = touTiaoRatio < Singleton<GzCdnManager>.Instance.getCdnData().inCreaseToutiaoRatio;
        // Range with int bounds excludes the maximum, so the roll is 0 to 99.
        touTiaoRatio = Random.Range(0, 100);
        return play;
    }

    public ReturnData loginVideoIsCanShowOfRD()
    {
        return AdsUtils.adCanShowOfRD(AD_SENCE.SENCE_LOGIN_VIDEO, curVideoChannel);
    }

    public bool loginVideoIsCanShow()
    {
        return loginVideoIsCanShowOfRD().isSuccess();
    }

    /// <summary>播放奖励视频, 之后为下次重新随机头条</summary>
    public bool showLoginVideo(bool isClick = false)
    {
        bool show = AdsUtils.showAd(AD_SENCE.SENCE_LOGIN_VIDEO, curVideoChannel, isClick);
        // The Toutiao answer is discarded; the call is made only for its new roll.
        checkToutiaoRatio();
        return show;
    }

    /// <summary>奖励视频看完: 通知打开的扭蛋界面</summary>
    public void showLoginVideoComplete()
    {
        // Only an open egg panel is told. With none open, the completion is dropped.
        GameObject egg = UIManager.GetUI(UIType.UI_ActivityEggPanel);
        if (egg != null)
        {
            egg.SendMessage("OnVideoAdComplete");
        }
    }

    public bool canPlayInsertSence()
    {
        return AdsUtils.adCanShow(AD_SENCE.SENCE_IMAGE, curInsertChannel);
    }

    /// <summary>GP 包插屏是否准备好</summary>
    public bool canShowInsertScreenOfGP()
    {
        // Unlike canPlayInsertSence, this always asks about ID_InsertScreen, whatever
        // curInsertChannel holds.
        return AdsUtils.adCanShow(AD_SENCE.SENCE_IMAGE, ADChannel.ID_InsertScreen);
    }

    /// <summary>播插屏 (走 Yomob 或旧插屏, 并上报)</summary>
    public bool showInsertScreen()
    {
        return GzAdManager.showInnerVideo();
    }

    /// <summary>旧插屏: 可播时播放</summary>
    public bool showInsertScreenOld()
    {
        // The && stops at the check, so showAd is never called when the ad cannot play.
        return canPlayInsertSence() && AdsUtils.showAd(AD_SENCE.SENCE_IMAGE, curInsertChannel);
    }

    /// <summary>开屏广告: 可播时播一个插屏</summary>
    public void showOpenScreenAds(OpenSceenState state)
    {
        Debug.Log("showOpenScreenAds " + state);
        // The state is only logged; every state takes the same interstitial path.
        if (canPlayInsertSence())
        {
            showInsertScreen();
        }
    }
}
