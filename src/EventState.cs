/// <summary>皮肤的价格活动状态</summary>
public enum EventState
{
    /// <summary>
    /// Normal is 0, the default value, so an unset state reads as Normal.
    /// </summary>
    Normal,
    /// <summary>打折中</summary>
    Discount,
}
