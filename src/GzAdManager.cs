/*
 * Picks which ad backend to use and whether a channel may show ads at all, based on the
 * distribution channel and remote CDN switches. A channel is identified two ways:
 * UmengUtils.m_channel gives the platform-level enum (CN, GP, Ios, TapTap), and
 * DeviceHelper.getChannel() gives the individual store name. Some store checks also need a CDN
 * flag. isYomobLogic routes init, insert screens, videos, availability and pause either to
 * YOMOB_Manager or to AdsManager/IronSource. showInnerVideo sends its analytics only after a
 * successful show. Static counters track forced toutiao plays against CDN limits.
 */
using UnityEngine;

public class GzAdManager
{
    public const bool GP_YOMOB_NOT_FIRST = true;
    public static bool SHOW_TUIA_AD = false;
    public static bool SHOW_TUIA_AD_2 = false;
    /// <summary>
    /// Master switch for the YOMOB backend. When it is false, isYomobLogic and
    /// isShowYOMOBInsertScreen both return false, so every call takes the AdsManager/IronSource
    /// path.
    /// </summary>
    public static bool IS_YOMOB = true;
    // 当前yomob渠道 是否 走 bug逻辑  主要是yomob的 插屏 有点问题 主要表现在 当前yomob播放完后， 再次 yomob.isready 时 该为false 即使 它是true的状态
    // IS_YOMOB_BUG_LOGIC = true; 走 插屏 逻辑 看一次安卓 金蝉  加载奖励视频
    // IS_YOMOB_BUG_LOGIC = false; 走 插屏逻辑 放弃 yomob的稳定性 播出下次的插屏  来完成ios准备yomob的逻辑
    public static bool IS_YOMOB_BUG_LOGIC = true;


    //预初始化 广告
    public static void init()
    {
        /*
         * yomob 的 支持的渠道   isIOS()  isGP() 且 IS_YOMOB 为true
         */
        if (GzLog.AD_LOG)
        {
            Debug.LogError("GzAdManager.init");
        }
        // Does nothing outside YOMOB logic. Otherwise it runs init, then listener setup, then
        // preload, in that order. GzAdFixLogic.Update calls this once, after setting
        // BE_INIT_YOMOB.
        if (isYomobLogic())
        {
            YOMOB_Manager.init();
            YOMOB_Manager.initListener(false);
            YOMOB_Manager.preloadAd();
        }

    }

    /// <summary>
    /// 把插屏的逻辑 写成 在 判断 选择 是否播放 bd广告 广告 类型 
    ///   ironsurce  插屏  原来的逻辑
    //    shincomuse 插屏  改动的逻辑
    //    yomob      插屏  新的逻辑 广告具体 有 直接 插屏 或 效果实效 电池利用率 视频详情页效果 下载插屏 等
    /// </summary>
    public static void showInsertScreen()
    { // 写这个方法的 目的是在 GzDeviceHelper中调用 ，GzDeviceHelper中 不需要知道 是通过什么方式来播放的 只需要播
        // Only routes the call. Unlike showInnerVideo, it returns nothing and sends no tracking
        // events.
        if (isYomobLogic())
        {
            YOMOB_Manager.playInner();
        }
        else
        {
            Singleton<AdsManager>.Instance.showInsertScreenOld();
        }
    }

    public static bool showVideo()
    {
        if (GzLog.AD_LOG)
        {
            Debug.LogError("播 放视频 广告" + isYomobLogic());
        }
        // Returns whatever the chosen backend reports about starting playback. The AdsManager path
        // passes false to showLoginVideo.
        if (isYomobLogic())
        {
            return YOMOB_Manager.playVideo();
        }
        else
        {
            return Singleton<AdsManager>.Instance.showLoginVideo(false);
        }
    }

    public static bool showVideoOfYomob()
    {
        // Goes straight to YOMOB_Manager, skipping the IS_YOMOB and channel checks that showVideo
        // applies.
        return YOMOB_Manager.playVideo();
    }

    /// <summary>
    /// 是否为 推啊渠道
    /// </summary>
    public static bool showTuiaDobberAd()
    {
        // Covers yingyongbao, gionee (only with its CDN switch on) and the listed store names.
        // Here meizu and lenovo are compared by name directly, without the CDN switches that
        // isMeizu and isLenovo add.
        return isYingYongBao()
                    || isJinLiSupportAd()
                    || DeviceHelper.getChannel().Equals("jiuyou")
                    || DeviceHelper.getChannel().Equals("wdj")
                    || DeviceHelper.getChannel().Equals("lenovo")
                    || DeviceHelper.getChannel().Equals("sisanjj")
                    || DeviceHelper.getChannel().Equals("meizu")
                    || DeviceHelper.getChannel().Equals("coolpad");
    }

    public static bool cdnShowTuia()
    {
        return Singleton<GzCdnManager>.Instance.getCdnData().IsShowTuiA();
    }

    public static bool IsSupportVedioAd()
    {
        // The video list matches IsSupportInnerAd's list except that vivo is missing. So a vivo
        // build reports insert support but no video support.
        return isJinLiSupportAd() || isToutiaochannel()
                        || isYingYongBao()
                                        || isSiSanjj()
                                            || isJiuyou()
                                                || IsXiaoMi()
                                                    || isWdj()
                                                        || isIOSChannel()
                                                            || isTaptaphannel()
                                                                || isGPChannel()
                                                                    || isOppo()
                                                                         || isMeizu()
                                                                             || isLenovo()
                                                                                 || isBaidu()
                                                                                    ;
    }

    public static bool IsSupportInnerAd()
    {
        return isJinLiSupportAd()
                       || isToutiaochannel()
                       || isYingYongBao()
                       || isSiSanjj()
                       || isJiuyou()
                       || isWdj()
                       || isIOSChannel()
                       || isTaptaphannel()
                       || isGPChannel()
                       || isVivo()
                       || IsXiaoMi()
                       || isOppo()
                       || isMeizu()
                       || isLenovo()
                       || isBaidu()
                           ;
    }



    /// <summary>
    /// 当前是否拥有 广告
    /// 1.是否为金立且 开启了支持金立广告的开关
    /// 2.是否为乐视渠道
    /// 3.是否为应用宝渠道
    /// 4.是否为4399渠道
    /// 5.是否为九游渠道
    /// 6.是否为gp渠道
    /// 目前支持播放推啊及 专用广告渠道
    /// 1.官网及 应用宝 唯一下载
    /// 2.九游
    /// 3.豌豆荚
    /// 4.Tapatap
    /// </summary>
    /// <returns></returns>
    public static bool haveAd()
    {
        // Tuia channels count only when SHOW_TUIA_AD is set. For example, "coolpad" is in neither
        // support list, so it gives true only if SHOW_TUIA_AD is true.
        return IsSupportInnerAd() || IsSupportVedioAd() || (showTuiaDobberAd() && SHOW_TUIA_AD);
    }

    public static bool IsChannelHaveAd()
    {
        // Same as haveAd, but without the Tuia case.
        return IsSupportInnerAd() || IsSupportVedioAd();
    }

    /// <summary>
    /// 播放插屏广告
    /// </summary>
    /// <returns></returns>
    public static bool showInnerVideo()
    {
        bool showState = false;
        // With isGP and isIOS as shown both returning false, this check is false, so playback goes
        // through AdsManager.showInsertScreenOld.
        if (isShowYOMOBInsertScreen())
        {
            if (GzLog.AD_LOG)
            {

                Debug.LogError("isyomob=====================true");
            }
            showState = YOMOB_Manager.playInnerVideo();
            if (showState)
            {
                GzTK.TKEventOfValue("TKE_INSERT_ADVERTISE_START", "YomobInsert");
            }
        }
        else
        {
            if (GzLog.AD_LOG)
            {
                Debug.LogError("isyomob=====================false");
            }
            showState = Singleton<AdsManager>.Instance.showInsertScreenOld();
            if (showState)
            {
                GzTK.TKEventOfValue("TKE_INSERT_ADVERTISE_START", "OldInsert");
            }
        }

        // Runs only after a show that started: it records the view on the server, logs the current
        // game mode, and adds to the insert counter.
        if (showState)
        {
            Singleton<BattleOverData>.Instance.SendServerAdsLookByNewFunction(); // 开始插屏打数数第二版 一次新的插屏观看
            EModeType curMode = GameLogic.ModeManager.getModeType();
            GzTK.TKEventOfValue("TKE_INSERT_ADVERTISE_START_FROM", curMode.ToString());
            GzAdTkManager.PlayAdReportTk("AD_INNER_ADVERTISE_TIMES");
        }

        return showState;
    }



    /// <summary>
    /// 当期渠道是否为 金立渠道
    /// </summary>
    /// <returns></returns>
    public static bool isJinliChannel()
    {
        bool result = false;
        // The gionee store name is recognized only when the platform enum is CN. On any other
        // platform this is false even if the store string matches.
        if (UmengUtils.m_channel == ChannelType.CN)
        {
            result = DeviceHelper.getChannel().Equals("gionee");

            if (result && GzLog.AD_LOG)
            {
                Debugger.LogError("当前渠道为金立");
            }
        }
        return result;
    }

    /// <summary>
    /// 能否支持  金立广告的 cdn开始
    /// </summary>
    /// <returns></returns>
    public static bool isJinLiSupportAd()
    {
        bool jinli = isJinliChannel();

        bool state = Singleton<GzCdnManager>.Instance.getCdnData().IsJinLiSupportAD();

        if (GzLog.AD_LOG && jinli)
        {
            Debugger.LogError("cdn 金立广告开关==========" + state);
        }

        // Both the gionee channel and the CDN switch must be true. The CDN value is read even for
        // other channels but only logged for gionee.
        return jinli && state;
    }

    // 是否 是yomob 逻辑
    public static bool isYomobLogic()
    {

        if (IS_YOMOB)
        {
            // Because isIOS and isGP return false, TapTap is the only channel that gets YOMOB
            // logic while IS_YOMOB is on.
            return isIOS() || isGP() || isTaptap();
        }
        return false;

    }

    public static bool canPlayYomob()
    {
        // Applies only on TapTap. YOMOB may play when this time's toutiao draw came out false.
        // Every other channel gets false.
        if (supportRandomTt())
        {
            bool toutiaoRandom = Singleton<AdsManager>.Instance.getCanPlayTouTiaoThisTime();
            if (GzLog.AD_LOG)
            {
                Debugger.LogError("是否播放头条广告==" + toutiaoRandom);
            }
            return !toutiaoRandom;
        }
        return false;
    }

    public static bool supportRandomTt()
    {
        return isTaptap();
    }

    public static bool isTaptap()
    {
        return UmengUtils.m_channel == ChannelType.TapTap;
    }
    /// <summary>
    /// isIOS and isGP are constant false. Every yomob check built on them depends only on IS_YOMOB
    /// and TapTap.
    /// </summary>
    public static bool isIOS()
    {
        return false;
    }
    public static bool isGP()
    {
        return false;
    }

    //视频是否可以播放
    public static bool isCanShowVideo()
    {
        bool can = false;
        if (isYomobLogic())
        {
            can = YOMOB_Manager.isCanShowVideo();
        }
        else
        {
            // The non-YOMOB path reports readiness from IronSource rewarded video only. It does
            // not consult AdsManager.
            can = IronSource.Agent.isRewardedVideoAvailable(); // 是否有视频广告准备好
        }
        Debug.LogError("是否可以看视频 " + can);
        return can;
    }

    public static void adPause(bool isPaused)
    {
        // Only the IronSource path forwards the pause state. The YOMOB branch leaves it untouched.
        if (isYomobLogic())
        {

        }
        else
        { 
            IronSourceUtils.adPause(isPaused);
        }
    }

    /// <summary>
    /// 当前是否拥有 广告
    /// 1.是否为金立且 开启了支持金立广告的开关
    /// 2.是否为乐视渠道
    /// 3.是否为应用宝渠道
    /// 4.是否为4399渠道
    /// 5.是否为九游渠道
    /// 6.是否为gp渠道
    /// </summary>
    /// <returns></returns>
    public static bool canAD()
    {
        // Uses only the video support list. A vivo channel is therefore false here, while
        // IsSupportInnerAd returns true for it.
        return IsSupportVedioAd();
    }

    /// <summary>
    /// 播放插屏时  
    /// 1.如果 yomob插屏版本 走yomob的广告
    /// 2.否则走 金山广告
    /// </summary>
    /// <returns></returns>
    public static bool isShowYOMOBInsertScreen()
    {
        // When IS_YOMOB is on, GP returns false first. The remaining expression then reduces to
        // isIOS(), which as shown is false.
        if (IS_YOMOB)
        {
            if(isGP())
            {
                return false;
            }
            return isGP() || isIOS();
        }
        return false;
    }

    /// <summary>
    /// 是否是GP渠道
    /// </summary>
    /// <returns></returns>
    public static bool isGPChannel()
    {
        return UmengUtils.m_channel == ChannelType.GP;
    }

    /// <summary>
    /// 是否是IOS渠道
    /// </summary>
    /// <returns></returns>
    public static bool isIOSChannel()
    {
        return UmengUtils.m_channel == ChannelType.Ios;
    }

    /// <summary>
    /// 是否是tap渠道
    /// </summary>
    /// <returns></returns>
    public static bool isTaptaphannel()
    {
        // Gives the same test as isTaptap.
        return UmengUtils.m_channel == ChannelType.TapTap;
    }

    /// <summary>
    /// 是否是头条渠道
    /// </summary>
    /// <returns></returns>
    public static bool isToutiaochannel()
    {
        return DeviceHelper.getChannel().Equals("toutiao");
    }

    public static bool isSiSanjj()
    {
        return DeviceHelper.getChannel().Equals("sisanjj");
    }

    public static bool isJiuyou()
    {
        return DeviceHelper.getChannel().Equals("jiuyou");
    }

    public static bool isOppo()
    {
        return DeviceHelper.getChannel().Equals("oppo");
    }

    public static bool isMeizu()
    {
        // Meizu, lenovo and baidu count as ad channels only when their CDN switch is on. Without
        // it they return false even when the store name matches.
        if (Singleton<GzCdnManager>.Instance.getCdnData().isMeizuShowAd())
        {
            return DeviceHelper.getChannel().Equals("meizu");
        }
        return false;
    }

    public static bool isVivo()
    {
        return DeviceHelper.getChannel().Equals("vivo");
    }

    public static bool IsXiaoMi()
    {
        return DeviceHelper.getChannel().Equals("xiaomi");
    }

    public static bool isYingYongBao()
    {
        return DeviceHelper.getChannel().Equals("yingyongbao");
    }

    public static bool isLenovo()
    {
        if (Singleton<GzCdnManager>.Instance.getCdnData().isLenovoShowAd())
        {
            return DeviceHelper.getChannel().Equals("lenovo");
        }
        return false;
    }

    public static bool isBaidu()
    {
        if (Singleton<GzCdnManager>.Instance.getCdnData().isBaiduShowAd())
        {
            return DeviceHelper.getChannel().Equals("baidu");
        }
        return false;
    }


    public static bool isWdj()
    {
        return DeviceHelper.getChannel().Equals("wdj");
    }


    /// <summary>
    /// 当前渠道是否屏蔽了广告的播放
    /// </summary>
    /// <returns></returns>
    public static bool MaskAds()
    {
        // Non-CN platforms are never masked. On CN, every store except oppo, vivo and yingyongbao
        // is masked: "xiaomi" gives true, "oppo" gives false.
        if (UmengUtils.m_channel == ChannelType.CN)
        {
            string curChannel = DeviceHelper.getChannel();
            // 屏蔽oppo 
            if (!curChannel.Equals("oppo") && !curChannel.Equals("vivo") && !curChannel.Equals("yingyongbao"))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// oppo vivo 判断当期的视频广告是否能播放
    /// </summary>
    /// <returns></returns>
    public static bool isVedioCanShow(int scene)
    {
        // Asks the native Android side through "adCanShow", passing 1 and the scene. The boolean
        // is returned unchanged.
        bool isVedioCanShow = Singleton<AndroidNativeUtils>.Instance.Call_bool("adCanShow", new object[] { 1, scene });
        if (GzLog.AD_LOG)
        {
            Debugger.LogError("oppo vivo视频广告是否可以播放==========================" + isVedioCanShow);
        }
        return isVedioCanShow;
    }

    private static int mustToutiaoRewardCount = 0; // 插屏视频情况下必须播放头条的广告的次数

    private static int mustToutiaoInsertCount = 0; // 插屏情况下必须播放头条的广告的次数

    public static bool IsMustToutiaoReward()
    {
        // True while fewer forced plays have happened than the CDN maximum. With a maximum of 3,
        // counts 0 to 2 give true and 3 gives false. A maximum of 0 or less never forces a play.
        if (mustToutiaoRewardCount < Singleton<GzCdnManager>.Instance.getCdnData().MAX_MUST_TOUTIAO_REWARD_COUNT)
        {
            return true;
        }
        return false;
    }

    public static bool IsMustToutiaoInsert()
    {
        // Uses the same rule as the reward count, but against MAX_MUST_TOUTIAO_INSERT_COUNT and
        // the counter advanced by AddMustToutiaoInsert.
        if (mustToutiaoInsertCount < Singleton<GzCdnManager>.Instance.getCdnData().MAX_MUST_TOUTIAO_INSERT_COUNT)
        {
            return true;
        }
        return false;
    }

    public static void AddMustToutiaoReward()
    {
        mustToutiaoRewardCount++;
    }

    public static void AddMustToutiaoInsert()
    {
        mustToutiaoInsertCount++;
    }

    public static int GetMustToutiaoRewardCount()
    {
        return mustToutiaoRewardCount;

    }

    public static int GetMustToutiaoInsertCount()
    {

        return mustToutiaoInsertCount;
    }



}
