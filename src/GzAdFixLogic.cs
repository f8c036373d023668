using UnityEngine;

// 修正广告逻辑 拓展到 和 GzAdManager类 不同的多个接口类中
// 插屏不能播 换 视屏

/*
 * GzAdFixLogic 脚本是 运行时 动态 添加的
 * 在fixInsert 方法中，知道GzNode的时候，执行的
 * 因此 开启GzAdFixLogic的时候 ， 必须要 预制体的 GzNode 脚本对象 存在 switch_no
 * 注意 animal1级别的 需要 添加 switch_no
 * 注意 distant级别的 需要 添加 switch_no
 */
public class GzAdFixLogic : MonoBehaviour
{
    public const bool AD_FIX_LOGIC_TRUE = true;
    public const bool AD_FIX_LOGIC_FALSE = false;

    // 广告厂商是否强制 走头条逻辑 

    public static bool FORCE_GP_TOUTIAO = false;

    public static bool AD_JINSHAN_TO_SUPERSONIC = true; // 通过 配置 控制 当前 是否 走 超音速 替换 旧的金山


    /// <summary>
    /// Static, so the state is shared by every GzAdFixLogic instance and survives the component
    /// being disabled.
    /// </summary>
    public static bool prepareSta = false; // 当前 准备好了 状态 插屏准备好了 状态
    public static float prepareTime; // 当未准备好时，记录时间
    /*
     * 当前 未准备好 插屏的次数
     */
    public static int CUR_NOT_PREFAB_INSERT_COUNT = 0;
    /*
     * 插屏 成功到达 等价于准备好过 插屏
     */
    public static bool IS_PREFAB_INSERT_SUCCESS = false;
    /**
     * 当前 以及 预设 未准备好 插屏的次数 是否被执行yomob加载的 操作
     * 只会操作1次
     */
    public static bool BE_INIT_YOMOB = false;

    /*
     *  当前渠道是否是 走 yomob逻辑的渠道 GP 金立
     */
    public static bool GP_RUN_YOMOB = false;

    /*
     * 显示插屏后，必定设置为未准备好状态
     */
    public static void SetNotPrepareInsertAD()
    {
        // Update only counts and retries while this is false, so clearing it restarts the periodic
        // prepare loop. prepareTime is not reset here.
        prepareSta = false;
        if(GzLog.AD_LOG)
        {
            Debug.LogError("设置为未准备好状态 ");
        }
    }

    public void Update()
    {
        if ( ! prepareSta)
        {
            // prepareTime is static, so every enabled instance adds its frame time to it.
            prepareTime += Time.deltaTime;
            // 定时 自动准备插屏
            if(prepareTime >= Singleton<GzCdnManager>.Instance.getCdnData().GP_AUTO_RE_PREPARE_TIME)
            {
                if (Singleton<GzChannel>.Instance.isGP())
                {
                    // Reset before the check so the check runs at most once per
                    // GP_AUTO_RE_PREPARE_TIME period, whether or not the interstitial turns out
                    // ready.
                    prepareTime = 0f; // 防止 连续设置 插屏准备
                                      // 判断 当前是否 播放 YOMOB 逻辑
                    if (Singleton<AdsManager>.Instance.canShowInsertScreenOfGP())
                    { // 准备好了 插屏
                        prepareSta = true;
                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError("gzNode 屏插准备好了");
                        }
                        // Once this latch is true, the YOMOB fallback below never runs again.
                        // Nothing shown here clears it.
                        IS_PREFAB_INSERT_SUCCESS = true; // 证明 曾经 成功过 如果 F 证明从来没准备好 插屏
                    }
                    else
                    {
                        DeviceHelper.insertScreenAdPrepare(2);
                        if (GzLog.AD_LOG)
                        {
                            Debug.LogError("gzNode 再次自动准备屏插");
                        }

                        // The fallback only runs while no interstitial and no rewarded video has
                        // ever been seen ready.
                        if (!IS_PREFAB_INSERT_SUCCESS)
                        {
                            if (GzLog.AD_LOG)
                            {
                                Debug.LogError("是GP 从没准备好过插屏");
                            }
                            if (Singleton<AdsManager>.Instance.loginVideoIsCanShow())
                            {
                                // 动画化 里虽然 不能来 播 插 但是 视频可以播
                                if (GzLog.AD_LOG)
                                {
                                    Debug.LogError("虽然插屏不能播 但是 奖励视频 可播");
                                }
                                // A ready rewarded video also sets the latch, which stops any
                                // later YOMOB fallback.
                                IS_PREFAB_INSERT_SUCCESS = true; // 证明 曾经 成功过 如果
                            }
                            else
                            { // 如果 不能 播视频  但是 是国内用户  并且yomob没准备 过 则用 yomob的 奖励视频  并且以前给的 yomob插屏 也先屏蔽掉
                                // BE_INIT_YOMOB keeps GzAdManager.init from being called more than
                                // once from here.
                                if (GP_RUN_YOMOB && !BE_INIT_YOMOB)
                                { // 当前是GP渠道，但是没有准备好YOMOB
                                    if (GzLog.AD_LOG)
                                    {
                                        Debug.LogError("是GP YOMOB还没有准备过");
                                    }
                                    if (Singleton<GzChannel>.Instance.isChinaGPUser())
                                    { // 如果是国内用户
                                        // Counts once per failed period, only for China GP users,
                                        // and is never reset. For example, with a period of 30 s
                                        // and a threshold of 3, init runs on the third failed
                                        // check, about 90 s of unready time after start.
                                        CUR_NOT_PREFAB_INSERT_COUNT++;
                                        if (CUR_NOT_PREFAB_INSERT_COUNT >= Singleton<GzCdnManager>.Instance.getCdnData().INSERT_NOT_PREFAB_LOAD_YOMOB_OF_NOT_PREFAB_COUNT)
                                        { // 如果达到了 准备加载YOMOB的次数 则设置 预备加载Yobmob 为true
                                            if (GzLog.AD_LOG)
                                            {
                                                Debug.LogError("是GP 国内用户 准备加载yomob");
                                            }
                                            BE_INIT_YOMOB = true;
                                            // init only loads YOMOB when
                                            // GzAdManager.isYomobLogic() holds.
                                            GzAdManager.init();
                                        }
                                        else
                                        {
                                            if (GzLog.AD_LOG)
                                            {
                                                Debug.LogError("是GP 国内用户 当前没准备好次数为 " + CUR_NOT_PREFAB_INSERT_COUNT);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (GzLog.AD_LOG)
                                        {
                                            Debug.LogError("是GP 非国内用户");
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                else
                { // 关闭 当前脚本
                    // Off GP this component turns itself off at the first period, and Update never
                    // runs again.
                    this.enabled = false;
                    if (GzLog.AD_LOG)
                    {
                        Debug.LogError("关闭GzAdFixLogic的脚本");
                    }
                }
            }
        }
    }
}
