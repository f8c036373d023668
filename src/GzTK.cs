/*
 * Wraps TalkingData game analytics. Every event goes through TalkingDataGA.OnEvent, with no
 * parameters, with one "value" entry, or with fixed keys for ad errors and ad show results. The
 * TKE_ constants are event ids whose text is the same as their names, for callers to pass to
 * TKEvent. Charge requests go to OnChargeRequest, and the two pay methods differ only in the last
 * flag.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 统计 (TalkingData) 的封装: 所有打点都从这里发出
/// </summary>
public class GzTK
{
    public const string TK_KEY = "YOUR_TALKINGDATA_APP_ID";

    /// <summary>
    /// Each id is sent as-is, so renaming the text starts a separate event in the statistics.
    /// </summary>
    public const string TKE_1220_MAINPENAL_ACTIVITY_CLICK = "TKE_1220_MAINPENAL_ACTIVITY_CLICK";
    public const string TKE_1220_NEW_YEAR_ONCE = "TKE_1220_NEW_YEAR_ONCE";
    public const string TKE_1220_NEW_YEAR_TEN = "TKE_1220_NEW_YEAR_TEN";
    public const string TKE_1220_NIU_BUY_DIAMOND = "TKE_1220_NIU_BUY_DIAMOND";
    public const string TKE_1220_NIU_CHANGE_REWARD = "TKE_1220_NIU_CHANGE_REWARD";
    public const string TKE_1220_NIU_CHRISTMAS_ONCE = "TKE_1220_NIU_CHRISTMAS_ONCE";
    public const string TKE_1220_NIU_CHRISTMAS_TEN = "TKE_1220_NIU_CHRISTMAS_TEN";
    public const string TKE_1220_NIU_COIN_NOTENOUGH = "TKE_1220_NIU_COIN_NOTENOUGH";
    public const string TKE_1220_NIU_DIAMOND_NOTENOUGH = "TKE_1220_NIU_DIAMOND_NOTENOUGH";
    public const string TKE_1220_NIU_REWARD = "TKE_1220_NIU_REWARD";
    public const string TKE_1220_NIU_SHOW_AD = "TKE_1220_NIU_SHOW_AD";
    public const string TKE_1220_NIU_TO_ACTIVITY = "TKE_1220_NIU_TO_ACTIVITY";
    public const string TKE_1220_NIU_TO_COIN = "TKE_1220_NIU_TO_COIN";
    public const string TKE_1220_NIU_WEEKEND_AD = "TKE_1220_NIU_WEEKEND_AD";
    public const string TKE_1220_NIU_WEEKEND_COIN = "TKE_1220_NIU_WEEKEND_COIN";
    public const string TKE_1220_NIU_WEEKEND_ONCE = "TKE_1220_NIU_WEEKEND_ONCE";
    public const string TKE_1220_NIU_WEEKEND_TEN = "TKE_1220_NIU_WEEKEND_TEN";

    public static void TKEvent(string eventId)
    {
        // A null dictionary sends the event with no parameters.
        TalkingDataGA.OnEvent(eventId, null);
    }

    public static void TKEventOfValue(string eventId, string value)
    {
        // The text is always sent under the single key "value".
        TalkingDataGA.OnEvent(eventId, new Dictionary<string, object> { { "value", value } });
    }

    /// <summary>客户端错误</summary>
    public static void TKEventClientError(string message)
    {
        // Sends the message as the value of the CLIENT_ERROR_GZTK event.
        TKEventOfValue(GzTkConstant.CLIENT_ERROR_GZTK, message);
    }

    /// <summary>广告错误: 错误码和出错的场景</summary>
    public static void TKEventOfADError(string errorCode, string scene)
    {
        // Sends the error code and the scene as two separate parameters of one event.
        TalkingDataGA.OnEvent(GzTkConstant.AD_ERROR_MONITOR, new Dictionary<string, object> { { "code", errorCode }, { "scene", scene } });
    }

    /// <summary>广告展示结果: key 见 GzTkConstant, 附带判断时的错误码</summary>
    public static void TKEventOfADShow(string key, ReturnData ret)
    {
        // Calls getAdErrorCode on ret, so ret must not be null.
        TalkingDataGA.OnEvent(GzTkConstant.AD_SHOW_LOGIC, new Dictionary<string, object> { { "key", key }, { "code", ret.getAdErrorCode() } });
    }

    /// <summary>一局游戏结束</summary>
    public static void eventOfGameOver()
    {
        // Sent as a plain event with no parameters.
        TKEvent("TKE_GAME_OVER");
    }

    public static void payBuyOfProductId(string orderId, string productId)
    {
        // Passes false as the last argument. payBuyOfProductIdOfTest is the same call with true.
        TalkingDataGA.OnChargeRequest(orderId, productId, false);
    }

    public static void payBuyOfProductIdOfTest(string orderId, string productId)
    {
        TalkingDataGA.OnChargeRequest(orderId, productId, true);
    }
}
