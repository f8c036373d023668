/// <summary>活动相关的当前状态</summary>
public class ActivityConstant
{
    /// <summary>当前选中的活动</summary>
    public static int CurChooseActivityId;
}
