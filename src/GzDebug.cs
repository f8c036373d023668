/// <summary>
/// 测试开关 发布时保持下面的值 (TestPackage 会检查)
/// </summary>
public class GzDebug
{
    public static bool TEST_TRUE = false;
    public static bool TEST_CAN_USE_ALL_HERO = false;
    public static bool TEST_NEW_HERO_LOGIC_1220_TEST = false;
    /// <summary>循环发送上报逻辑</summary>
    public static bool RUN_LOOP_LOGIC = true;
    /// <summary>当作非中国用户</summary>
    public static bool TEST_NOT_CHINA_USER = false;
    /// <summary>GP 包强制播放头条广告</summary>
    public static bool TEST_FROCE_GP_TOUTIAO = false;
}
