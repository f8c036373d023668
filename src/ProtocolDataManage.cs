/*
 * Records one "type key" line per received protocol in a static list and formats them, after a
 * count line, into debug text.
 */
using System.Collections.Generic;

/// <summary>记录收到的协议 调试面板显示</summary>
public class ProtocolDataManage
{
    private static List<string> allGetProtocol = new List<string>();

    public static void putGetProtocol(NetConfig.HttpTaskType type, string key)
    {
        // Entries stay in arrival order, and nothing in this class removes them.
        allGetProtocol.Add(type + " " + key);
    }

    public static string printMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("收到协议" + allGetProtocol.Count + "条");
        foreach (string item in allGetProtocol)
        {
            sb.append();
            sb.append(item);
        }
        return sb.getMessage();
    }
}
