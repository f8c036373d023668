/// <summary>友盟统计的事件</summary>
public enum GAEventType
{
    /// <summary>
    /// The first member, so its underlying value is 0.
    /// </summary>
    CLICK_HERO_FIRSTPAY_ICON,
}
