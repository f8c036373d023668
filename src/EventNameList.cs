/// <summary>EventDispatcher 的事件名</summary>
public class EventNameList
{
    /// <summary>
    /// Each value equals its constant's name. Senders and listeners match by exact string, so both
    /// must use these constants or the same text.
    /// </summary>
    public const string eEventActivityEggBtnRefresh = "eEventActivityEggBtnRefresh";
    /// <summary>
    /// Raised by DataManager on every press down, with the pressed GameObject as data.
    /// </summary>
    public const string eEventOnTouch = "eEventOnTouch";
    public const string eEventRefreshHomeGlodAndDiamond = "eEventRefreshHomeGlodAndDiamond";
    public const string eEventRefreshQualifyingOpenTime = "eEventRefreshQualifyingOpenTime";
    public const string eEventRefreshSkinShopRedDot = "eEventRefreshSkinShopRedDot";
    public const string eEventTipsDefeat = "eEventTipsDefeat";
    public const string eEventTipsSkill = "eEventTipsSkill";
    public const string eEventUIWarningEnd = "eEventUIWarningEnd";
    public const string eEventSyncNewEmail = "eEventSyncNewEmail";
}
