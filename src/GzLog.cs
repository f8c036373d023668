/// <summary>
/// 本地日志开关
/// 其他类里面执行Log打印的时候，要判断一下里面对应的常量是不是true的状态。
/// </summary>
public class GzLog
{
    /// <summary>
    /// Each const flag is fixed at build time, so a check like `if (GzLog.AD_LISTENER)` is a
    /// constant test and the guarded logging runs only after the value is changed to true and the
    /// project is rebuilt.
    /// </summary>
    public const bool AD_LISTENER = false;

//是不是用新的http回包
    public const bool NEW_HTTP = false;

    public const bool LOG_SELECT_HERO = false;
    public const bool LOG_BABY = false;
    public const bool LOG_ACTIVE_SCORE_DATA = false;
    public const bool LOG_EGG = false;
    public const bool LOG_PET_PROTOCOL = false;
    //复活
    public const bool LOG_RELIVE = false;
    public const bool AD_ERROR_LOG = false;
    /// <summary>
    /// LUA_LOG is the only flag set to true, so code guarded by it runs, while code guarded by any
    /// other const flag stays off.
    /// </summary>
    public const bool LUA_LOG = true;
    public const bool LOG_CREATE_ROLE_BUFF = false;
    public const bool LOG_NOTICE = false;
    public const bool BATTLE_BOSS_LOGOC = false;

    //弃用
    public const bool LOG_ACTIVE_NEW_PLAYER = false;
    //scoreLog
    public const bool LOG_ACTIVE_SCORE = false;
    //使用buy
    public const bool LOG_PROP = false;
    public const bool LOG_BATTLE_GAME_CREATE_HERO = false;
    public const bool LOG_BATTLE_ATTACK = false;
    public const bool DEBUG_NET = false;
    //战斗log
    public const bool LOG_BATTLE_NET = false;

    public const bool LOG_SKILL_INIT = false;
    public const bool LOG_SKILL = false;
    public const bool LOG_SKILL_MARK = false;
    public const bool TEST_BATTLE_PRINT = false;
    public const bool TEST_BATTLE_KILL_PRINT = false;
    public const bool LOG_HALF_WEAPON = false;
    public const bool LOG_BATTLE_ROLE_DIE_LOGIC = false;
    public const bool LOG_BATTLE_AREA = false;
    public const bool LOG_BATTLE_CREATE_ARROW = false;
    public const bool LOG_WEAPON_DAMAGE = false;

    public const bool LOG_GZ_NET_DATA_MANAGE = false;
    public const bool LOG_SOCKET_LOGIC_m_bIsConnectSocket = false;
    public const bool LOG_GZ_NET_PROTOCOL_LEN = false;
    public const bool LOG_SOCKET = false;
    public const bool LOG_PROTOCOL = false;
    public const bool LOG_PROTOCOL_OF_22 = false;
    public const bool LOG_PROTOCOL_63 = false;
    public const bool LOG_PROTOCOL_63_FULL_MESSAGE = false;
    public const bool LOG_JOY = false;
    public const bool LOG_LIGHT_SABER_UPDATE = false;

    public const bool LOG_BATTLE_SKIN = false;
    public const bool LOG_NEW_SKIN_EDITION = false;

    public const bool LOG_CONFIG = false;
    public const bool LOG_CDN = false;
    /// <summary>
    /// LOG_PLAYER_EVENT is a static field rather than a const, so it starts false but other code
    /// can switch it at run time without a rebuild.
    /// </summary>
    public static bool LOG_PLAYER_EVENT = false;
    public const bool LOG_PLAYER_PREFS = false;

    //5V5
    public const bool DEBUG_5V5 = false;
    public const bool LOG_UI_OPEN = false;
    public const bool LOG_5V5 = false;

    //infoc打点
    public const bool LOG_INFOC = false;

    public const bool LOG_DEFALT = false;

    public const bool LOG_GAME_OVER = false;

    public const bool LOG_EXCEPTION = false;

    public const bool LOG_UMENG = false;

    /// <summary>
    /// These three static flags have no initializer, so they start as false and can be switched on
    /// at run time; the same holds for LOG_TALKING_DATA and AD_CHECK_LOG further down.
    /// </summary>
    public static bool TEST_BATTLE_CREATE_ROLE;
    public static bool TEST_BATTLE_CREATE_ROLE_OF_SELF;
    public static bool TEST_BATTLE_CREATE_ROLE_OF_OTHER;

    public const bool LOG_EMAIL = false;

    // talking data 日志
    public static bool LOG_TALKING_DATA;

    public const bool LOG_NIAN_SHOU = false;

    public const bool LOG_OF_COIN = false;

    public const bool TEST_INSTANCE_PRINT = false;

    public const bool PLAYER_BUFFER_LOG = false;

    /// <summary>
    /// AD_LOG is static and starts false, unlike the neighbouring AD_TOUTIAO_LOG const, so ad
    /// logging can be turned on while running.
    /// </summary>
    public static bool AD_LOG;

    public const bool AD_TOUTIAO_LOG = false;

//广告检测日志输出

    public static bool AD_CHECK_LOG;
    public const bool AD_STRATEGY_LOG = false;
    public const bool AD_PROCESS_LOG = false;


    //强制打开UI界面
    public const bool LOG_FOUCE_OPEN_PANEL = false;


    // 脚本卡死
    public const bool BUG_STUCK = false;


    public const bool LOG_LANGUAGE = false;

    /// <summary>
    /// Instance method, so a GzLog object is needed to call it; it reports one fixed purchase to
    /// Umeng.GA with an empty first argument and the values 1 and 100.
    /// </summary>
    public void testBuyGA()
    {
        Umeng.GA.Buy(string.Empty, 1, 100);
    }

    public void testBuyUMen()
    {
        // Sends one Umeng.Analytics event under the fixed name "mag_buy_new_card", with no extra
        // data.
        Umeng.Analytics.Event("mag_buy_new_card");
    }
}
