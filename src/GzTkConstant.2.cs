/// <summary>
/// 事件统计公用常量定义
/// </summary>
public class GzTkConstant
{
    //========异常事件开始====================================//
    //空消息发送
    public const string ERROR_KEY_NULL_PLAYER_EVENT = "NULL_PLAYER_EVENT";

    /// <summary>
    /// These strings are the event keys the analytics side receives. Renaming a constant is
    /// harmless, but changing a value starts a new, separate event series.
    /// </summary>
    public const string CLIENT_ERROR_GZTK = "CLIENT_ERROR_GZTK";

    /// <summary>
    /// This value keeps the ERROR_KEY_ prefix that the null-event key above does not have, so
    /// search reports by the value, not the constant name.
    /// </summary>
    public const string ERROR_KEY_NULL_PREFAB = "ERROR_KEY_NULL_PREFAB";
    //========异常事件结束====================================//


    //=================广告相关参数==========================//
    /// <summary>
    /// 假设允许使用插屏广告的时候
    /// </summary>
    public const string AD_ERROR_MONITOR = "AD_ERROR_MONITOR";

    /// <summary>
    /// 原因是插屏未加载
    /// </summary>
    public const string MONITOR_INSERT_NOT_CAN_SHOW = "AD_ERROR_MONITOR_INSERT_NOT_CAN_SHOW";

    /// <summary>
    /// 可以展示插屏广告，但是最终没有展示
    /// </summary>
    public const string MONITOR_INSERT_CAN_SHOW_BUT_NOT_SHOW = "AD_ERROR_MONITOR_INSERT_CAN_SHOW_BUT_NOT_SHOW";
    //=================广告相关参数==========================//

    // 左边是逻辑和流程无关，右边是插屏/激励（安卓的gp暂时没有空的时候转发的处理）

    //插屏A，自有----不管发没发其他渠道的插屏&转发插屏
    public const string AD_SHOW_LOGIC = "AD_SHOW_SUCCESS";
    /// <summary>
    /// Codes come in pairs that differ only in the last letter, S for success and E for failure,
    /// matching the constant names.
    /// </summary>
    public const string SHOW_SUCCESS_INNER = "A1S";
    public const string SHOW_FAIL_INNER = "A1E";
    public const string SHOW_SUCCESS_INNER_ERROR_OTHER_SUCCESS = "A3S";
    public const string SHOW_FAIL_INNER_ERROR_OTHER_FAIL = "A3E";

    public const string SHOW_SUCCESS_JINSHAN = "A2S";
    public const string SHOW_FAIL_JINSHAN = "A2E";

    public const string SHOW_SUCCESS_JINSHAN_ERROR_OTHER_SUCCESS = "A4S";
    public const string SHOW_FAIL_JINSHAN_ERROR_OTHER_ERROR = "A4E";

    //展示非5S过的广告
    //中国人，自有成功&头条转发----成功 
    public const string SHOW_SUCCESS_CHINA_TOU_TIAO = "B1S";
    //中国人，自有成功&头条转发----失败
    public const string SHOW_FAIL_CHINA_TOU_TIAO_ERROR = "B1E";
    //中国人 ，插屏头条----success
    public const string SHOW_SUCCESS_NEED_TOUTIAO_BUT_TOUTIAO_ERROR_SHOW_OTHER = "B2S";
    //中国人，插屏头条----Error
    public const string SHOW_FAIL_NEED_TOUTIAO_BUT_TOUTIAO_ERROR_SHOW_OTHER = "B2E";

    //iOS插屏 
    //鱼摸 & GDT--无负责人区别处理
    public const string SHOW_SUCCESS_OTHER_IOS = "B3SIOS";
    public const string SHOW_FAIL_OTHER_IOS = "B3EIOS";

    //众Play & InMobi----忽略IOS的安卓混服的情况
    public const string SHOW_SUCCESS_OTHER_ANDROID = "B3S安卓";
    /// <summary>
    /// The Android pair ends in non-ASCII text, while the iOS pair ends in IOS. The exact
    /// characters form the key, so keep them unchanged.
    /// </summary>
    public const string SHOW_FAIL_OTHER_ANDROID = "B3E安卓";
    //B3以后是Android独有的逻辑

    //中国人，插屏头条----SuccessError ，转而播放颗粒的
    public const string SHOW_SUCCESS_NEED_OTHER_BUT_ERROR_SHOW_TOU_TIAO = "B4S";
    //中国人 插屏头条----ErrorError，转而播放颗粒的
    public const string SHOW_FAIL_NEED_OTHER_BUT_ERROR_SHOW_TOU_TIAO = "B4E";

    // 其他 插屏头条----导致播放或者其他ErrorError
    public const string SHOW_FAIL_NEED_OTHER_BUT_ERROR_SHOW_AND_NOT_CHINA = "B5E";
    //B4E or B5E 

    //B1~B5都是使用自有的成功
    //中国，头条插屏播放成功----播放成功，转而播放其他
    public const string SHOW_SUCCESS_CHINA_TOU_TIAO_ERROR_PLAY_OTHER = "B6S";

    //就只播放众PLay的情况
    public const string SHOW_SUCCESS_GP_YOMOB = "B7S";
    /// <summary>
    /// Each code must stay unique across this block, since the key alone tells reports which show
    /// path was taken.
    /// </summary>
    public const string SHOW_FAIL_GP_YOMOB = "B7E";

    //就只播放头条的情况
    public const string SHOW_SUCCESS_GP_TOUTIAO = "B8S";
    public const string SHOW_FAIL_GP_TOUTIAO = "B8E";

    // 激励视频
    // 插屏B，GP激励视频，头条激励视频, 插屏统一管理
    public const string SHOW_SUCCESS_INSERT = "B10S";
    public const string SHOW_FAIL_INSERT = "B10E";

    // 只播放GP插屏
    public const string SHOW_SUCCESS_INSERT_OF_GP_YOMOB = "B11S";
    public const string SHOW_FAIL_INSERT_OF_GP_YOMOB = "B11E";

    // 只播放头条插屏
    public const string SHOW_SUCCESS_INSERT_OF_GP_TOUTIAO = "B12S";
    public const string SHOW_FAIL_INSERT_OF_GP_TOUTIAO = "B12E";

    //=================广告相关参数==========================//
    //玩家信息报错
    public const string PLAYER_EVENT_INFO_ERROR = "PLAYER_EVENT_INFO_ERROR";

    #region 宠物相关统计日志 FVS-32854

    /// <summary>
    /// 宠物商店界面点击【喂食】按钮次数
    /// </summary>
    public const string PET_CLICK_FOOD_NUM = "PET_CLICK_FOOD_NUM";

    /// <summary>
    /// 宠物商店界面喂食成功的总次数（喂食成功之后不是需要等待10秒恢复，才能再次喂食）
    /// </summary>
    public const string PET_FOOD_SUCESS_NUM = "PET_FOOD_SUCESS_NUM";

    /// <summary>
    /// 格子上的宠物在战斗状态下，能吃到骨头的总次数（也就是拿到了骨头气泡显示状态变化）
    /// </summary>
    public const string PET_ON_BATTLE_NUM_HAVE_POWER = "PET_ON_BATTLE_NUM_HAVE_POWER";

    /// <summary>
    /// 格子上的宠物在战斗状态下，没有吃到骨头的总次数（出现了红X然后消失那个状态）
    /// </summary>
    public const string PET_ON_BATTLE_NUM_HAVE_NO_POWER = "PET_ON_BATTLE_NUM_HAVE_NO_POWER";

    #endregion
}
