/// <summary>调试面板的广告信息</summary>
public class GzAdMessage
{
    public static readonly GzAdMessage instance = new GzAdMessage();

    public string getAdMessage()
    {
        // Builds one debug line from the channel message and the enum names of both ad channels.
        return Singleton<GzChannel>.Instance.getMessage() + " 视频渠道" + Singleton<AdsManager>.Instance.curVideoChannel + " 插屏渠道" + Singleton<AdsManager>.Instance.curInsertChannel;
    }

    public string getCanPlayMessage()
    {
        // Asks AdsManager live each time, so the answer reflects the moment of the call.
        return "视频可播" + Singleton<AdsManager>.Instance.loginVideoIsCanShow() + " 插屏可播" + Singleton<AdsManager>.Instance.canPlayInsertSence();
    }

    /// <summary>Java 层的广告信息</summary>
    public string getJavaMessage()
    {
        // Calls getAdMessage on the current Android activity.
        return Singleton<AndroidNativeUtils>.Instance.Call_string("getAdMessage");
    }
}
