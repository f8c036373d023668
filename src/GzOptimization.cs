/// <summary>网络优化开关: 是否发送 63 号协议</summary>
public class GzOptimization
{
    /// <summary>
    /// Starts as true, lives only in memory and resets every time the process starts.
    /// </summary>
    private static bool sendProtocol63 = true;

    public static bool IsSendProtocol63()
    {
        return sendProtocol63;
    }

    public static void SetSendProtocol63(bool isSend)
    {
        sendProtocol63 = isSend;
    }
}
