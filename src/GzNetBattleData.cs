/// <summary>
/// 说明： 此类用于记录单条协议的解析内容
/// </summary>
public class GzNetBattleData
{
    /// <summary>gm人物数量</summary>
    public int heroCount;
    /// <summary>GM虫子数量</summary>
    public int pointCount;
    /// <summary>尖刺数量</summary>
    public int spikesCount;
    /// <summary>圆锯数量</summary>
    public int circularCount;
    /// <summary>剧毒数量</summary>
    public int toxicCount;
    /// <summary>GM消息长度</summary>
    public int protocol_data_len;

    /// <summary>清理此类数据</summary>
    public void clear()
    {
        // Resets all six counters to zero so one instance can be reused between protocols.
        protocol_data_len = 0;
        heroCount = 0;
        pointCount = 0;
        spikesCount = 0;
        circularCount = 0;
        toxicCount = 0;
        protocol_data_len = 0;
    }

    /// <summary>获得打印的信息</summary>
    /// <returns>字符串</returns>
    public string getMessage()
    {
        // Builds one labelled line with all six counters in field order, protocol_data_len last.
        return "英雄数: " + heroCount
            + " 点点数: " + pointCount
            + "  尖刺: " + spikesCount
            + " 圆锯: " + circularCount
            + " 毒: " + toxicCount
            + " 协议长度 " + protocol_data_len;
    }
}
