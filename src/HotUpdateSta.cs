/// <summary>热更新状态</summary>
public class HotUpdateSta
{
    /// <summary>热更新是否成功结束 (失败时也会进入游戏, 但为 false)</summary>
    public static bool IsHotUpdateOver;
}
