using System;

/// <summary>友盟: 当前包的主渠道 (打包设置, 由环境变量 GAME_CHANNEL 给出, 默认 GP)</summary>
public class UmengUtils
{
    public static ChannelType m_channel = (ChannelType)Enum.Parse(typeof(ChannelType), Environment.GetEnvironmentVariable("GAME_CHANNEL") ?? "GP");

    public static UmengUtils m_builder = new UmengUtils();

    /// <summary>发一个统计事件</summary>
    public void SendMessageByID(GAEventType eventType)
    {
        Umeng.Analytics.Event(eventType.ToString());
    }
}
