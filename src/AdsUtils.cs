/*
 * Checks whether an ad can be shown and shows it. Each request is routed by ADChannel to
 * DeviceHelper, the IronSource rewarded-video agent, WMSDKUtils or GzAdManager. adCanShowOfRD and
 * showAdOfRD return a ReturnData that holds success or failure plus a short code for the branch
 * taken; the bool wrappers keep only the success flag. When the InnerPush or JINSHAN channel
 * cannot play and GzAdFixLogic.AD_JINSHAN_TO_SUPERSONIC is set, both methods recurse once into the
 * ID_Supersonic branch with runTKEvent false. adCanShowOfRD writes
 * AdsManager.toutiaoRewardADPrepare and iosOtherRewardADPrerare, and the ID_Supersonic show path
 * reads them, so a can-show check is expected before a show.
 */
using UnityEngine;

//广告管理工具类
public class AdsUtils {

    /// <summary>
    /// Set after the first insert-screen preparation, so later ID_InsertScreen calls to
    /// initADByChannel skip DeviceHelper.insertScreenAdPrepare.
    /// </summary>
    private static bool _insertScreenInit = false;//插屏 初始化

    /// <summary>
    /// 根据不同类型初始化广告
    /// </summary>
    private static  bool _supersonicInit = false;
    /// <summary>
    /// Returns at once for the CN channel, so no SDK is initialised there. ID_InnerPush needs no
    /// setup. ID_Supersonic and ID_InsertScreen each start their SDK only on the first call,
    /// guarded by _supersonicInit and _insertScreenInit. Any other channel value falls through the
    /// switch and does nothing. Each flag is set only after its initialisation call returns.
    /// </summary>
    public static void initADByChannel(AdsManager.ADChannel channel)
    {
        if (UmengUtils.m_channel == ChannelType.CN)
        {
            return;
        }
        switch (channel)
        {
            case AdsManager.ADChannel.ID_InnerPush:
                break;
            case AdsManager.ADChannel.ID_Supersonic:
                if (!_supersonicInit)
                {
                    // IronSourceUtils.initAD sets the user id and consent, initialises the
                    // rewarded-video unit and registers callbacks, so it must run before any
                    // IronSource availability check gives a useful answer.
                    IronSourceUtils.initAD();
                    _supersonicInit = true;
                }
                break;
            case AdsManager.ADChannel.ID_InsertScreen:
                if (!_insertScreenInit)
                {
                    // The same argument 2 is passed to insertScreenAdCanShow and
                    // insertScreenAdShow for ID_InsertScreen in the methods below.
                    DeviceHelper.insertScreenAdPrepare(2);
                    _insertScreenInit = true;
                }
                break;

        }

    }
    /// <summary>
    /// 指定 视频类型 是否可以播放
    /// </summary>
    /// <param name="sceneType"></param>
    /// <param name="channel"></param>
    /// <returns></returns>
    public static bool adCanShow(AdsManager.AD_SENCE sceneType, AdsManager.ADChannel channel)
    {

        // Runs the full check with runTKEvent true, so the ID_Supersonic branch can still send its
        // not-prepared tracking event; the error code in the ReturnData is discarded.
        return adCanShowOfRD(sceneType, channel,true).isSuccess();
    }

    /// <summary>
    /// 指定 视频类型 是否可以播放
    /// </summary>
    /// <param name="sceneType"></param>
    /// <param name="channel"></param>
    /// <returns></returns>
    public static ReturnData adCanShowOfRD(AdsManager.AD_SENCE sceneType, AdsManager.ADChannel channel, bool runTKEvent = true)
    {

        // Branches only record an error code here; success or failure is set once, at the end,
        // from isCanShowDefault.
        ReturnData ret = new ReturnData();


        if (GzLog.AD_LOG)
        {
            Debug.LogError("广告 adCanShow 判断是否可播 ADChannel====" + channel);
        }

        // Starts false, so a channel value with no case in the switch is reported as unable to
        // show.
        bool isCanShowDefault = false;

        switch (channel)
        {
            case AdsManager.ADChannel.ID_InnerPush:
                // The scene type is passed to the device as its integer value. The device answer
                // is then overridden to false on iOS and GP, so on those channels InnerPush can be
                // available only through the ID_Supersonic fallback below.
                isCanShowDefault = DeviceHelper.innerVideoCanShow((int)sceneType, false);
                if (GzLog.AD_LOG)
                {
                    Debug.LogError("广告 内置 原逻辑是否可播" + isCanShowDefault);
                }

                if (Singleton<GzChannel>.Instance.isIOS())
                {
                    isCanShowDefault = false;
                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("是IOS渠道 设置为原逻辑不可播");
                    }
                }
                else if (Singleton<GzChannel>.Instance.isGP())
                {
                    isCanShowDefault = false;
                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("是GP渠道 设置为原逻辑不可播");
                    }
                }




                // When the channel cannot play and AD_JINSHAN_TO_SUPERSONIC is set, the
                // ID_Supersonic check runs with runTKEvent false, which suppresses its
                // not-prepared event. isCanShowDefault stays false, so the result is still
                // failure; only the code A01 or A02 records whether the replacement could play.
                if (!isCanShowDefault)
                {
                    if (GzAdFixLogic.AD_JINSHAN_TO_SUPERSONIC)
                    {
                        // This recursion goes one level deep only, because the ID_Supersonic
                        // branch never re-enters adCanShowOfRD.
                        var retTem = adCanShowOfRD(sceneType, AdsManager.ADChannel.ID_Supersonic, false);
                     
                        if (retTem.isSuccess())
                        {
                            ret.setAdErrorCode("A01");
                        }
                        else
                        {
                            ret.setAdErrorCode("A02");
                        }

                        if (GzLog.AD_LOG)
                        { 
                            Debug.LogError("修复 金山/内置 广告逻辑 用旧逻辑播 是否可播 " + retTem.isSuccess());
                        }
                    }
                    else
                    {
                        // Without the flag the failure is tagged A and nothing else is tried.
                        ret.setAdErrorCode("A");

                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError("不修复 金山/内置 广告逻辑 "); 
                        }
                    }
                }
                break;

            case AdsManager.ADChannel.ID_Supersonic:
                if (GzLog.AD_LOG)
                {
                    Debug.LogError("广告 adCanShow 奖励视频");
                }
                // AdsManager decides for each play whether this turn takes the
                // getCanPlayTouTiaoThisTime path. Both branches fill isCanShowDefault, and most of
                // them also set a B-series code.
                if (Singleton<AdsManager>.Instance.getCanPlayTouTiaoThisTime())
                {
                    //taptap,头条类型
                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("广告 adCanShow  认为本次播放今日头条");
                    }
                    // When supportRandomTt holds, only isTaptap channels ask the device, tagged
                    // B01; on any other channel the answer is forced to false, tagged B02.
                    if (GzAdManager.supportRandomTt())      //taptap 激励视频
                    {
                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError("广告 adCanShow -------taptap逻辑---------------------------");
                        }

                        if (GzAdManager.isTaptap())
                        {
                            isCanShowDefault = DeviceHelper.insertScreenAdCanShow(1, 0);
                            ret.setAdErrorCode(isCanShowDefault,"B01");
                        }
                        else
                        {
                            isCanShowDefault = false;
                            ret.setAdErrorCode(isCanShowDefault, "B02");
                        }
                    }
                    else
                    {
                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError("当前是ID_Supersonic-------非taptap逻辑---------------------------");
                        }

                        // The WMSDKUtils answer is cached in AdsManager.toutiaoRewardADPrepare.
                        // showAdOfRD reads that cache for China iOS users to choose between
                        // WMSDKUtils and IronSource. When WMSDKUtils is ready, no error code is
                        // set on this path.
                        isCanShowDefault = WMSDKUtils.Instance.CanShowWMVideo();
                        AdsManager.toutiaoRewardADPrepare = isCanShowDefault;
                        if (!isCanShowDefault)
                        {
                            // runTKEvent is false on the recursive calls from InnerPush and
                            // JINSHAN, so this event fires only for direct checks.
                            if (runTKEvent)
                            {
                                GzTK.TKEvent("TKE_AD_IOS_TOUTIAO_NOT_PREPARE");
                            }

                            // If WMSDKUtils is not ready, IronSource rewarded video is asked
                            // instead. Its readiness becomes the result and is tagged B11 (ready)
                            // or B12 (not ready).
                            isCanShowDefault = IronSource.Agent.isRewardedVideoAvailable();
                            if (isCanShowDefault)
                            {
                                ret.setAdErrorCode("B11");
                            }
                            else
                            {
                                ret.setAdErrorCode("B12");
                            }
                            // Later read by the iOS non-getCanPlayTouTiaoThisTime branch of
                            // showAdOfRD.
                            AdsManager.iosOtherRewardADPrerare = isCanShowDefault;

                            if (GzLog.AD_LOG)
                            {
                                Debug.LogError("IOS 该播头条 但是头条未准备好 判断 其他广告是否准备好" + isCanShowDefault + " 为真 其他广告准备好 为假 其他广告也没准备好");
                            }
                        }
                    }
                }
                else
                {
                    //非头条类型
                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("广告 当前是ID_Supersonic-------不播头条逻辑---------------------------");
                    }

                    // Both isYomobLogic and canPlayYomob must hold to use the GzAdManager video.
                    // That path is tagged B13 and skips the IronSource and China-GP checks.
                    if (GzAdManager.isYomobLogic() && GzAdManager.canPlayYomob())//taptap 激励视频
                    {
                        isCanShowDefault = GzAdManager.isCanShowVideo();
                        ret.setAdErrorCode(isCanShowDefault, "B13");
                    }
                    else
                    {
                        if (Singleton<GzChannel>.Instance.isGP())
                        {
                            // On GP with BE_INIT_YOMOB set, IronSource is not asked and the video
                            // counts as unavailable; every other case asks IronSource.
                            if (GzAdFixLogic.BE_INIT_YOMOB)
                            {
                                isCanShowDefault = false;
                            }
                            else
                            {
                                isCanShowDefault = IronSource.Agent.isRewardedVideoAvailable();
                            }
                        }
                        else
                        {
                            isCanShowDefault = IronSource.Agent.isRewardedVideoAvailable();
                        }
                        // Stored for showAdOfRD. On iOS, that method tries IronSource only when
                        // this flag is true.
                        AdsManager.iosOtherRewardADPrerare = isCanShowDefault;

                        // TEST_FROCE_GP_TOUTIAO or FORCE_GP_TOUTIAO sends even an available
                        // IronSource result into this block. For China GP users the result is
                        // replaced by the device answer for argument 5, tagged B40. For everyone
                        // else the existing value is kept and tagged B20. When IronSource is
                        // available and neither flag is set, no code is set here.
                        if (!isCanShowDefault || GzDebug.TEST_FROCE_GP_TOUTIAO || GzAdFixLogic.FORCE_GP_TOUTIAO)
                        {
                            if (Singleton<GzChannel>.Instance.isChinaGPUser())
                            {

                                if (GzLog.AD_LOG)
                                {
                                    Debug.LogError("GP 不可播,是中国用户");
                                }


                                isCanShowDefault = DeviceHelper.insertScreenAdCanShow(5, 0);
                                ret.setAdErrorCode(isCanShowDefault, "B40");
                                if (!isCanShowDefault)
                                {
                                    // These two logs are written whether or not GzLog.AD_LOG is
                                    // on.
                                    Debug.LogError("GP 下 头条也不能播");
                                }
                                else
                                {
                                    Debug.LogError("GP 下 头条能播");
                                }
                            }
                            else
                            {
                                if (GzLog.AD_LOG)
                                {
                                    Debug.LogError("GP 不可播,且不是中国用户");
                                }
                                ret.setAdErrorCode(isCanShowDefault, "B20");

                            }
                        }
                    }




                }


                break;

            // Unlike ID_Supersonic, this branch writes neither cached prepare flag, so a later
            // showAdOfRD for insert screen asks the device again.
            case AdsManager.ADChannel.ID_InsertScreen: //插屏
                if (GzLog.AD_LOG)
                {
                    Debug.LogError("当前是ID_InsertScreen----------------------------------");
                }

                // Code C is set from this first device answer. The later replacement via argument
                // 6 for China GP users changes isCanShowDefault but leaves the code as set here.
                isCanShowDefault = DeviceHelper.insertScreenAdCanShow(2, 0);
                ret.setAdErrorCode(isCanShowDefault, "C");
                // As in ID_Supersonic, either force flag makes the China-GP replacement run even
                // when the first answer was true.
                if (!isCanShowDefault || GzDebug.TEST_FROCE_GP_TOUTIAO || GzAdFixLogic.FORCE_GP_TOUTIAO)
                {

                    if (Singleton<GzChannel>.Instance.isChinaGPUser())
                    {

                        isCanShowDefault = DeviceHelper.insertScreenAdCanShow(6, 0);

                        if (GzLog.AD_LOG)
                        {
                            if (isCanShowDefault)
                            {
                                Debug.LogError("插屏广告 安卓返回不能播,头条能播");
                            }
                            else
                            {
                                Debug.LogError("插屏广告 安卓返回不能播,头条也不能播");
                            }
                        }


                    }
                    else
                    {
                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError("插屏广告 安卓返回不能播 不是中国用户");
                        }

                    }


                }



                break;
            case AdsManager.ADChannel.ID_JINSHAN_VEDIO:
                // Logged unconditionally, unlike most branches.
                Debug.LogError("是金山渠道");
                // Only TapTap asks the device. iOS and GP are forced false. Any other channel
                // keeps the initial false, so it also reaches the fallback below.
                if (UmengUtils.m_channel == ChannelType.TapTap)
                {

                    isCanShowDefault = DeviceHelper.jinshanVideoCanShow();
                    Debugger.Log("cheng jinshanVideoCanShow : " + isCanShowDefault);

                }
                else if (Singleton<GzChannel>.Instance.isIOS() || Singleton<GzChannel>.Instance.isGP())
                {
                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("是IOS 或GP 设置为金山无效");
                    }
                    isCanShowDefault = false;
                }


                // Uses the same fallback as ID_InnerPush: D01 or D02 records the ID_Supersonic
                // answer while the result stays failure. Without the flag the code is D, set with
                // isCanShowDefault, which is false at that point.
                if (!isCanShowDefault)
                {
                    if (GzAdFixLogic.AD_JINSHAN_TO_SUPERSONIC)
                    {
                        var retTem = adCanShowOfRD(sceneType, AdsManager.ADChannel.ID_Supersonic, false);
                        if (retTem.isSuccess())
                        {
                            ret.setAdErrorCode("D01");
                        }
                        else
                        {
                            ret.setAdErrorCode("D02");
                        }

                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError("修复金山/内置广告 是否可播" + retTem.isSuccess());
                        }

                    }
                    else
                    {
                        ret.setAdErrorCode(isCanShowDefault, "D");

                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError("不修复金山/内置广告 ");
                        }
                    }
                }



                break;
            // Uses the same device query and arguments as the taptap branch of ID_Supersonic,
            // tagged E.
            case AdsManager.ADChannel.ID_CHANNEL_VEDIO:  //第三方广告
                isCanShowDefault = DeviceHelper.insertScreenAdCanShow(1, 0);
                ret.setAdErrorCode(isCanShowDefault, "E");
                break;
        }

        if (Debugger.ifLog)
        {
            Debugger.LogError("ret===============================================" + isCanShowDefault);
        }

        // Success is decided only here; every branch above adjusts just isCanShowDefault and the
        // code.
        if (isCanShowDefault)
        {
            ret.setSuccess();
        }
        else
        {
            ret.setFAIL();
        }

        return ret;
    }
    /// <summary>
    /// 回调准备好了
    /// </summary>
    /// <param name="sceneType"></param>
    public static void prepareComplete(AdsManager.AD_SENCE sceneType)
    {
        // Only the login-video scene reacts. The free-ad panel is refreshed only when UIManager
        // returns an object for UI_FreeAd and that object carries a UIFreeAdPanel; otherwise the
        // call does nothing.
        if (sceneType == AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO)
        {
            var obj = UIManager.GetUI(UIType.UI_FreeAd);
            // The Unity object-to-bool conversion also treats a destroyed object as absent.
            if (obj)
            {
                UIFreeAdPanel panel = obj.GetComponent<UIFreeAdPanel>();
                if (panel)
                {
                    panel.refreshUI();
                }
            }

        }
    }
    /// <summary>
    /// 播放广告
    /// </summary>
    /// <param name="sceneType"></param>
    /// <param name="channel"></param>
    ///<param name="isClick">true：点击过视频 false:未点击过视频</param>
    /// <returns></returns>
    public static bool showAd(AdsManager.AD_SENCE sceneType, AdsManager.ADChannel channel, bool isClick = false)
    {
        // Shows with runTKEvent true, so every branch may record its tracking event; only the
        // success flag is returned.
        return showAdOfRD(sceneType, channel, isClick,true).isSuccess();
    }


    /// <summary>
    /// 播放广告
    /// </summary>
    /// <param name="sceneType"></param>
    /// <param name="channel"></param>
    ///<param name="isClick">true：点击过视频 false:未点击过视频</param>
    /// <returns></returns>
    public static ReturnData showAdOfRD(AdsManager.AD_SENCE sceneType, AdsManager.ADChannel channel, bool isClick = false, bool runTKEvent = true)
    {
        ReturnData ret = new ReturnData();


        if (GzLog.AD_LOG)
        {
            Debug.LogError("AdsUtils.showAd         channel" + channel.ToString());
        }

        // Starts true, unlike in adCanShowOfRD. ID_Supersonic, ID_InsertScreen, ID_CHANNEL_VEDIO
        // and unhandled channels never change it, so they report success whether or not anything
        // played. Only InnerPush and JINSHAN can return failure; the actual outcome of the other
        // branches is recorded through GzTK events.
        bool isCanShowDefault = true;

        switch (channel)
        {
            case AdsManager.ADChannel.ID_InnerPush:

                if (GzLog.AD_LOG)
                {
                    Debug.LogError("播放内置广告 判断原逻辑是否可播" + isCanShowDefault);
                }
                // iOS and GP never call the device for InnerPush. On other channels, the return
                // value of showInnerpushVideo decides the outcome, with the scene passed as its
                // integer value.
                if (Singleton<GzChannel>.Instance.isIOS() || Singleton<GzChannel>.Instance.isGP())
                {
                    isCanShowDefault = false;
                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("是 IOS 或GP 强制调为原逻辑不可播");
                    }
                }
                else
                {
                    isCanShowDefault = DeviceHelper.showInnerpushVideo((int)sceneType, isClick);

                }

                if (!isCanShowDefault)
                {

                    // The recursive ID_Supersonic call passes runTKEvent false, so its B-series
                    // events are suppressed and only A3S or A3E is recorded here. isCanShowDefault
                    // stays false, so this method still returns failure even when the replacement
                    // played.
                    if (GzAdFixLogic.AD_JINSHAN_TO_SUPERSONIC)
                    {
                        var retTem = showAdOfRD(sceneType, AdsManager.ADChannel.ID_Supersonic, isClick, false);
                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError("广告 innerPush不可播");
                            if (retTem.isSuccess())
                            {
                                Debug.LogError("尝试播正常广告 成功");
                            }
                            else
                            {
                                Debug.LogError("尝试播正常广告 失败");
                            }

                            if (GzLog.AD_LOG)
                            {
                               

                                Debug.LogError("修复 金山/内置广告 用默认广告播 是否成功" + retTem.isSuccess());
                            }
                        }


                        if (retTem.isSuccess())
                        {
                            GzTK.TKEventOfADShow("A3S", ret);
                        }
                        else
                        {
                            GzTK.TKEventOfADShow("A3E", ret);
                        }

                    }
                    else
                    {
                        // A1E is also the event the JINSHAN branch records when it gives up
                        // without a fallback.
                        GzTK.TKEventOfADShow("A1E", ret);

                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError("不修复 金山/内置广告 ");
                        }
                    }
                }
                else
                {
                    // A1S means the device itself reported the InnerPush video as shown.
                    GzTK.TKEventOfADShow("A1S", ret);
                }



                break;

            case AdsManager.ADChannel.ID_JINSHAN_VEDIO:  //金山
                // Only TapTap calls the device. iOS and GP are forced false. Any other channel
                // keeps the initial true without a device call.
                if (UmengUtils.m_channel == ChannelType.TapTap)
                {
                    Debugger.Log("cheng showJinshanVideo : ");
                    isCanShowDefault =  DeviceHelper.showJinshanVideo();
                }
                else if (Singleton<GzChannel>.Instance.isIOS() || Singleton<GzChannel>.Instance.isGP())              //ios 渠道会受限制
                {
                    isCanShowDefault = false;

                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("播金山广告 但是IOS 与GP 强制不播");
                    }
                }


                // A2S is recorded whenever isCanShowDefault is still true, which includes channels
                // that are neither TapTap, iOS nor GP.
                if (isCanShowDefault)
                {

                    GzTK.TKEventOfADShow("A2S", ret);

                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("播放金山广告");
                    }

                }
                else if (GzAdFixLogic.AD_JINSHAN_TO_SUPERSONIC)
                {
                    // This follows the same pattern as the InnerPush fallback, with A4S or A4E as
                    // the events. The returned result stays failure whatever the replacement did.
                    var retTem = showAdOfRD(sceneType, AdsManager.ADChannel.ID_Supersonic, isClick, false);
                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("广告 金山不可播");
                        if (retTem.isSuccess())
                        {
                            Debug.LogError("尝试播正常广告 成功");
                        }
                        else
                        {
                            Debug.LogError("尝试播正常广告 失败");
                        }
                    }

                    if (retTem.isSuccess())
                    {
                        GzTK.TKEventOfADShow("A4S", ret);
                    }
                    else
                    {
                        GzTK.TKEventOfADShow("A4E", ret);
                    }


                    if (GzLog.AD_LOG)
                    {
                      
                        Debug.LogError("修复 播金山/内置广告 用默认广告播 是否成功" + retTem.isSuccess());
                    }

                }
                else
                {
                    GzTK.TKEventOfADShow("A1E", ret);

                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("不修复 播金山/内置广告 ");
                    }
                }

                break;
            case AdsManager.ADChannel.ID_Supersonic:   //默认奖励视频广告
                if (GzLog.AD_LOG)
                {
                    Debug.LogError("播放奖励视频广告");
                }
                // Each path below calls GzTouTiaoRateBuffer.recordVedioADTimes with its own fixed
                // number, except the path that shows nothing.
                if (Singleton<AdsManager>.Instance.getCanPlayTouTiaoThisTime())
                {


                if (GzLog.AD_LOG)
                {
                    Debug.LogError("本次播放头条广告");
                }
                //国内ios用户 且 带头条判断的激励视频
                if (Singleton<GzChannel>.Instance.isChinaIOSUser())
                {
                    // Relies on toutiaoRewardADPrepare being set by an earlier adCanShowOfRD. Even
                    // when it is true, CanShowWMVideo is asked again, and IronSource is used if
                    // WMSDKUtils is no longer ready (B6S).
                    if (AdsManager.toutiaoRewardADPrepare)
                    {
                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError(" 本次播放头条激励视屏");
                        }

                        if (WMSDKUtils.Instance.CanShowWMVideo())
                        {
                            WMSDKUtils.Instance.ShowWMVideo();
                            // AddMustToutiaoReward is called only after a WMSDKUtils video is
                            // actually shown.
                            GzAdManager.AddMustToutiaoReward();

                            if (runTKEvent)
                            {
                                GzTK.TKEventOfADShow("B1S", ret);
                            }
                        }
                        else
                        {
                            if (IronSource.Agent.isRewardedVideoAvailable())
                            {
                                IronSourceUtils.showRewardVideo();
                                if (runTKEvent)
                                {
                                    GzTK.TKEventOfADShow("B6S", ret);
                                }

                                if (GzLog.AD_LOG)
                                {
                                    Debug.LogError("播放广告 准备播头条 但是头条不能播 再次判断 其他可播时,播放其他");
                                }
                            }
                            else
                            {
                                // B1E means neither WMSDKUtils nor IronSource could play, yet the
                                // count below is still recorded.
                                if (runTKEvent)
                                {
                                    GzTK.TKEventOfADShow("B1E", ret);
                                }

                                if (GzLog.AD_LOG)
                                {
                                    Debug.LogError("播放广告 准备播头条 但是头条不能播");
                                }
                            }

                        }

                        //第四次
                        Singleton<GzTouTiaoRateBuffer>.Instance.recordVedioADTimes(4);
                    }
                    else
                    {
                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError(" 本次应该播放头条激励视屏  但是头条没有准备好  播其他");
                        }



                        // Even when the cached flag was false, IronSource is asked directly, so a
                        // video that became ready since the check still plays.
                        if (IronSource.Agent.isRewardedVideoAvailable())
                        {
                            IronSourceUtils.showRewardVideo();
                            if (runTKEvent)
                            {
                                GzTK.TKEventOfADShow("B2S", ret);
                            }

                        }
                        else
                        {
                            if (runTKEvent)
                            {
                                GzTK.TKEventOfADShow("B2E", ret);
                            }
                        }

                        if (IronSource.Agent.isRewardedVideoAvailable())
                        {
                            if (runTKEvent)
                            {
                                GzTK.TKEventOfADShow("B2S", ret);
                            }

                        }
                        else
                        {
                            if (runTKEvent)
                            {
                                GzTK.TKEventOfADShow("B2E", ret);
                            }
                        }

                        //第六次
                        Singleton<GzTouTiaoRateBuffer>.Instance.recordVedioADTimes(6);
                    }
                }
                else //taptap
                {
                    // Outside China iOS, something is shown only when supportRandomTt and isTaptap
                    // both hold. Without supportRandomTt nothing is shown and nothing is recorded.
                    if (GzAdManager.supportRandomTt())
                    {
                        if (GzAdManager.isTaptap())
                        {
                            if (GzLog.AD_LOG)
                            {
                                Debugger.LogError("taptap播放头条广告");
                            }

                            // Uses the same device call and arguments as ID_CHANNEL_VEDIO.
                            DeviceHelper.insertScreenAdShow(1, 0);
                        }

                        //第四次
                        Singleton<GzTouTiaoRateBuffer>.Instance.recordVedioADTimes(4);
                    }
                }
                }
                else//非头条广告
                {
                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("播放非头条奖励视频广告");
                    }
                    // Within this branch, iOS relies on iosOtherRewardADPrerare from the last
                    // check but still asks IronSource again before showing.
                    if (Singleton<GzChannel>.Instance.isIOS())
                    {
                        if (AdsManager.iosOtherRewardADPrerare)
                        {
                            if (GzLog.AD_LOG)
                            {
                                Debug.LogError("广告 IOS时 非头条类型视准备好了 进行播放");
                            }


                            if (IronSource.Agent.isRewardedVideoAvailable())
                            {
                                IronSourceUtils.showRewardVideo();
                                if (runTKEvent)
                                {
                                    GzTK.TKEventOfADShow("B3SIOS", ret);
                                }
                            }
                            else
                            {
                                if (runTKEvent)
                                {
                                    GzTK.TKEventOfADShow("B3EIOS", ret);
                                }
                                if (GzLog.AD_LOG)
                                {
                                    Debug.LogError("该播非头条 但是没能成功播");
                                }

                            }

                            //第五次
                            Singleton<GzTouTiaoRateBuffer>.Instance.recordVedioADTimes(5);
                        }
                        else
                        {
                            if (GzLog.AD_LOG)

                            {
                                Debug.LogError("广告 IOS时 非头条类型视没准备好了 准备判断 是不是国内用户 如果是 准备播放头条广告");
                            }
                            // When IronSource was not prepared, only China iOS users fall back to
                            // WMSDKUtils (B4S or B4E). Other users record B5E, and nothing is
                            // shown or counted.
                            if (Singleton<GzChannel>.Instance.isChinaIOSUser())
                            {
                                if (GzLog.AD_LOG)
                                {
                                    Debug.LogError("广告 是国内用户,本次应该播放非头条广告 但是其他没有准备好  播放头条");
                                }

                                if (WMSDKUtils.Instance.CanShowWMVideo())
                                {
                                    WMSDKUtils.Instance.ShowWMVideo();
                                    if (runTKEvent)
                                    {
                                        GzTK.TKEventOfADShow("B4S", ret);
                                    }
                                }
                                else
                                {
                                    if (runTKEvent)
                                    {
                                        GzTK.TKEventOfADShow("B4E", ret);
                                    }
                                }
                                //第七次
                                Singleton<GzTouTiaoRateBuffer>.Instance.recordVedioADTimes(7);
                            }
                            else
                            {
                                if (GzLog.AD_LOG)
                                {
                                    Debug.LogError("广告 本应播非头条广告,但是未加准备好,非中国用户,所以不用头条播放");
                                }


                                if (runTKEvent)
                                {
                                    GzTK.TKEventOfADShow("B5E", ret);
                                }
                            }
                        }

                    }
                    else
                    {
                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError("广告 安卓平台播广告");
                        }

                        // On Android the GzAdManager video is preferred when both yomob checks
                        // hold.
                        if (GzAdManager.isYomobLogic() && GzAdManager.canPlayYomob())
                        {
                            GzAdManager.showVideo();

                            //第5次
                            Singleton<GzTouTiaoRateBuffer>.Instance.recordVedioADTimes(5);
                            if (GzLog.AD_LOG)
                            {
                                Debug.LogError("广告 播yomob广告 ( 只可能TAPTAP走到这里");
                            }
                        }
                        else
                        {
                            // IronSource is used only when it is available and neither force flag
                            // is set. Otherwise, China GP users get the device video via
                            // VedioAdShowToutiaoOfGp when argument 5 reports ready (B8S or B8E),
                            // and everyone else records B3E安卓.
                            if (IronSource.Agent.isRewardedVideoAvailable() && !GzDebug.TEST_FROCE_GP_TOUTIAO && !GzAdFixLogic.FORCE_GP_TOUTIAO)
                            {
                                IronSourceUtils.showRewardVideo();
                                if (runTKEvent)
                                {
                                    GzTK.TKEventOfADShow("B3S安卓", ret);
                                }
                            }
                            else if (Singleton<GzChannel>.Instance.isChinaGPUser())
                            {

                                if (DeviceHelper.insertScreenAdCanShow(5, 0))
                                {
                                    if (GzLog.AD_LOG)
                                    {
                                        Debug.LogError("gp播放视频时无法播放 但是头条可播");
                                    }
                                    Singleton<AndroidNativeUtils>.Instance.VedioAdShowToutiaoOfGp(11);

                                    if (runTKEvent)
                                    {
                                        GzTK.TKEventOfADShow("B8S", ret);
                                    }
                                }
                                else
                                {

                                    if (GzLog.AD_LOG)
                                    {
                                        Debug.LogError("gp播放视频时无法播放 头条也无法播放");
                                    }

                                    if (runTKEvent)
                                    {
                                        GzTK.TKEventOfADShow("B8E", ret);
                                    }
                                }
                            }
                            else
                            {
                                if (runTKEvent)
                                {
                                    GzTK.TKEventOfADShow("B3E安卓", ret);
                                }
                            }

                            if (IronSource.Agent.isRewardedVideoAvailable())
                            {
                                if (runTKEvent)
                                {
                                    GzTK.TKEventOfADShow("B3S安卓", ret);
                                }
                            }
                            else
                            {
                                if (runTKEvent)
                                {
                                    GzTK.TKEventOfADShow("B3E安卓", ret);
                                }
                            }



                            //第5次
                            Singleton<GzTouTiaoRateBuffer>.Instance.recordVedioADTimes(5);
                            if (GzLog.AD_LOG)
                            {
                                Debug.LogError("广告 默认广告 ");
                            }
                        }
                    }


                }

                break;
            case AdsManager.ADChannel.ID_InsertScreen: //插屏
                if (GzLog.AD_LOG)
                {
                    Debug.LogError("广告 播放插屏广告 ");
                }
                // The same force flags as in the can-show path apply: when either is set, the
                // ordinary insert-screen ad is skipped even if it is ready.
                if (DeviceHelper.insertScreenAdCanShow(2, 0) && !GzDebug.TEST_FROCE_GP_TOUTIAO && !GzAdFixLogic.FORCE_GP_TOUTIAO)
                {
                    DeviceHelper.insertScreenAdShow(2, 0);
                    GzTK.TKEventOfADShow("B10S", ret);
                }
                else
                {

                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("普通插屏无法播放 当前是否为GP国内用户" + Singleton<GzChannel>.Instance.isChinaGPUser());

                    }
                    // Only China GP users get the second device query with argument 6; others
                    // record B10E without another attempt.
                    if (Singleton<GzChannel>.Instance.isChinaGPUser())
                    {
                        if (DeviceHelper.insertScreenAdCanShow(6, 0))
                        {

                            Singleton<AndroidNativeUtils>.Instance.InsertScreenAdShowToutiaoOfGp(1);
                            GzTK.TKEventOfADShow("B12S", ret);
                        }
                        else
                        {

                            GzTK.TKEventOfADShow("B12E", ret);
                        }
                    }
                    else
                    {
                        GzTK.TKEventOfADShow("B10E", ret);
                    }
                }

                // Runs after every insert-screen attempt, whether or not anything was shown, and
                // the ID_CHANNEL_VEDIO branch does the same.
                GzAdFixLogic.SetNotPrepareInsertAD();

                break;
            case AdsManager.ADChannel.ID_CHANNEL_VEDIO:
                // Shows without first asking insertScreenAdCanShow and records no tracking event.
                DeviceHelper.insertScreenAdShow(1, 0);
                GzAdFixLogic.SetNotPrepareInsertAD();
                break;
        }

        // Reached by every channel; see the initial true above for which channels can fail.
        if (isCanShowDefault)
        {
            ret.setSuccess();
        }
        else
        {
            ret.setFAIL();
        }
        return ret;
    }

    /// <summary>
    ///视频播放 进入后台 需调用该方法暂停 以免 声音不停
    /// </summary>
    public static void OnPause(AdsManager.ADChannel channel, bool isPaused)
    {
        // Only ID_Supersonic forwards the pause state: to GzAdManager when isYomobLogic holds, and
        // otherwise to IronSource. Every other channel does nothing here.
        switch (channel)
        {
            case AdsManager.ADChannel.ID_InnerPush:
            case AdsManager.ADChannel.ID_JINSHAN_VEDIO:

                break;
            case AdsManager.ADChannel.ID_Supersonic:


                if (GzAdManager.isYomobLogic())
                {
                    GzAdManager.adPause(isPaused);
                }
                else
                {
                    IronSourceUtils.adPause(isPaused);
                }

                break;
        }

    }

    /// <summary>
    /// A direct pass-through to DeviceHelper with the same arguments, with no channel or platform
    /// checks.
    /// </summary>
    public static bool CanShowHitTopRewardedVideo(int scene, bool isClick)
    {
        return DeviceHelper.CanShowHitTopRewardedVideo(scene, isClick);
    }

    public static void ShowHitTopRewardedVideo(int scene)
    {
        DeviceHelper.ShowHitTopRewardedVideo(scene);
    }
}
