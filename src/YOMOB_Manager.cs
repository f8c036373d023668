/// <summary>Yomob 广告</summary>
public class YOMOB_Manager
{
    /// <summary>测试模式 发布时为 false</summary>
    public static bool isTest = false;
}
