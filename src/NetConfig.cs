/// <summary>网络配置</summary>
public class NetConfig
{
    /// <summary>当前发布版本号 (启动时从 Lua 读取)</summary>
    public static int releaseVer;
}
