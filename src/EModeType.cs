/// <summary>游戏模式</summary>
public enum EModeType
{
    /// <summary>今日活动 (限时)</summary>
    eOneLimited,
    /// <summary>传统关卡</summary>
    eOneUnlimited,
    e5V5Limited,
    eQualifying,
}
