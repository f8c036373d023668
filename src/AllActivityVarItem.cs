/*
 * Holds one activity's config row and tests the current local time against its date strings.
 * startTime is inclusive, and endTime and exchangeEndTime are exclusive.
 */
using System;

/// <summary>一个活动 (Config/ActivityConfig): 开放时间和兑换截止时间 (yyyy-MM-dd), 积分</summary>
public class AllActivityVarItem
{
    public int ActivityId;
    public string startTime;
    public string endTime;
    public string exchangeEndTime;
    public int score;

    public bool IsActivityOpen()
    {
        // The strings are parsed on every call in the current culture. A bare yyyy-MM-dd parses as
        // midnight, so the activity closes as its end day begins.
        return DateTime.Now >= DateTime.Parse(startTime) && DateTime.Now < DateTime.Parse(endTime);
    }

    /// <summary>兑换是否开放 (活动结束后还可兑换到 exchangeEndTime)</summary>
    public bool IsExchangeIsOpen()
    {
        return DateTime.Now >= DateTime.Parse(startTime) && DateTime.Now < DateTime.Parse(exchangeEndTime);
    }
}
