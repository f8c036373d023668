/// <summary>
/// Defines fixed string keys and short result codes in three groups: error-monitoring keys, ad
/// display result codes and pet counter keys. Every member is a public const string, so no instance
/// is needed. C# callers get the value copied in at compile time. GzTkConstantWrap reads each one
/// by name and exposes it to Lua, so scripts and C# send the same text.
/// </summary>
public class GzTkConstant
{
    //monitor相关的key
    public const string ERROR_KEY_NULL_PLAYER_EVENT = "NULL_PLAYER_EVENT";
    public const string CLIENT_ERROR_GZTK = "CLIENT_ERROR_GZTK";
    public const string ERROR_KEY_NULL_PREFAB = "ERROR_KEY_NULL_PREFAB";
    public const string AD_ERROR_MONITOR = "AD_ERROR_MONITOR";
    /// <summary>
    /// This key and the next begin with the full text of AD_ERROR_MONITOR, so a prefix match on
    /// that text matches all three keys.
    /// </summary>
    public const string MONITOR_INSERT_NOT_CAN_SHOW = "AD_ERROR_MONITOR_INSERT_NOT_CAN_SHOW";
    public const string MONITOR_INSERT_CAN_SHOW_BUT_NOT_SHOW = "AD_ERROR_MONITOR_INSERT_CAN_SHOW_BUT_NOT_SHOW";

    //当有venders时，log的类型
    public const string AD_SHOW_LOGIC = "AD_SHOW_SUCCESS";//总广告是否展示
    /// <summary>
    /// Most ad codes come in pairs. In each pair, S or E follows the letter-and-number prefix and
    /// matches SUCCESS or FAIL in the constant name. B5E and B6S stand alone.
    /// </summary>
    public const string SHOW_SUCCESS_INNER = "A1S";//内部广告，成功
    public const string SHOW_FAIL_INNER = "A1E";//内部广告，失败
    public const string SHOW_SUCCESS_INNER_ERROR_OTHER_SUCCESS = "A3S";//内部广告展示失败1+外部广告展示成功1-B3
    public const string SHOW_FAIL_INNER_ERROR_OTHER_FAIL = "A3E";//内部广告展示失败+外部广告展示失败

    public const string SHOW_SUCCESS_JINSHAN = "A2S";//金山测试版本
    public const string SHOW_FAIL_JINSHAN = "A2E";//金山正式版本
    public const string SHOW_SUCCESS_JINSHAN_ERROR_OTHER_SUCCESS = "A4S";//金山展示失败2+外部广告展示成功2-B4
    public const string SHOW_FAIL_JINSHAN_ERROR_OTHER_ERROR = "A4E";//金山展示失败+外部广告展示失败

    public const string SHOW_SUCCESS_CHINA_TOU_TIAO = "B1S";//国内今日头条展示成功
    public const string SHOW_FAIL_CHINA_TOU_TIAO_ERROR = "B1E";//国内今日头条展示失败
    public const string SHOW_SUCCESS_NEED_TOUTIAO_BUT_TOUTIAO_ERROR_SHOW_OTHER = "B2S";//需要展示今日头条广告，但是头条失败，展示了其他的广告，暂时包括{朗玛广告、Yomob广告}
    public const string SHOW_FAIL_NEED_TOUTIAO_BUT_TOUTIAO_ERROR_SHOW_OTHER = "B2E";//需要展示今日头条广告，但是头条失败，其他的广告也失败了

    /// <summary>
    /// The iOS and Android codes below share the B3S and B3E prefixes and differ only after them. A
    /// check on the first three characters cannot tell the platforms apart.
    /// </summary>
    public const string SHOW_SUCCESS_OTHER_IOS = "B3SIOS";//发送广告展示成功
    public const string SHOW_FAIL_OTHER_IOS = "B3EIOS";//发送广告展示失败

    public const string SHOW_SUCCESS_OTHER_ANDROID = "B3S安卓";//发送广告展示成功
    public const string SHOW_FAIL_OTHER_ANDROID = "B3E安卓";//发送广告展示失败

    public const string SHOW_SUCCESS_NEED_OTHER_BUT_ERROR_SHOW_TOU_TIAO = "B4S";//需要展示其他广告，但是其他失败，展示了头条{GP-彩蛋}
    public const string SHOW_FAIL_NEED_OTHER_BUT_ERROR_SHOW_TOU_TIAO = "B4E";//需要展示其他广告，但是其他失败，展示头条也失败了

    public const string SHOW_FAIL_NEED_OTHER_BUT_ERROR_SHOW_AND_NOT_CHINA = "B5E";//需要展示其他广告，但是其他失败，还是国内地区v1.5.184-v1.5.185

    public const string SHOW_SUCCESS_CHINA_TOU_TIAO_ERROR_PLAY_OTHER = "B6S";//需要展示今日头条广告，头条播放失败，播放了其他广告v1.5.184-v1.5.185

    public const string SHOW_SUCCESS_GP_YOMOB = "B7S";//展示goods_profit_代表的广告
    public const string SHOW_FAIL_GP_YOMOB = "B7E";//展示失败

    public const string SHOW_SUCCESS_GP_TOUTIAO = "B8S";//展示goods_profit_代表的广告
    public const string SHOW_FAIL_GP_TOUTIAO = "B8E";//展示失败

    /// <summary>
    /// Codes from B10 on have two digits, so they are one character longer than A1S or B7E. Any
    /// parsing by position or length must allow for that.
    /// </summary>
    public const string SHOW_SUCCESS_INSERT = "B10S";//实体按钮、商品界面广告预加载展示nb
    public const string SHOW_FAIL_INSERT = "B10E";//实体按钮、商品界面广告预加载展示失败nb

    public const string SHOW_SUCCESS_INSERT_OF_GP_YOMOB = "B11S";//预加载A2版本nbYomob - gp -B11
    public const string SHOW_FAIL_INSERT_OF_GP_YOMOB = "B11E";//预加载A2版本nb Yomob- gp展示失败B11
    
    public const string SHOW_SUCCESS_INSERT_OF_GP_TOUTIAO = "B12S";//预加载A2版本nbtoutiao - gp -B12
    public const string SHOW_FAIL_INSERT_OF_GP_TOUTIAO = "B12E";//预加载A2版本nbtoutiao - gp展示失败B12

    /// <summary>
    /// From here to the end, each value is the same text as its constant name, unlike the short ad
    /// codes above.
    /// </summary>
    public const string PLAYER_EVENT_INFO_ERROR = "PLAYER_EVENT_INFO_ERROR";

    public const string PET_CLICK_FOOD_NUM = "PET_CLICK_FOOD_NUM";//点击宠物喂食的次数
    public const string PET_FOOD_SUCESS_NUM = "PET_FOOD_SUCESS_NUM";//宠物喂食成功的次数
    public const string PET_ON_BATTLE_NUM_HAVE_POWER = "PET_ON_BATTLE_NUM_HAVE_POWER";//宠物出战饥饿大于1次数
    public const string PET_ON_BATTLE_NUM_HAVE_NO_POWER = "PET_ON_BATTLE_NUM_HAVE_NO_POWER";//宠物出战饥饿0次数
}
