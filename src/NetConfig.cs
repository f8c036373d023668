/*
 * Static network settings shared by the request code. It holds the task type enum whose numbers
 * identify each request, the server URL read once from the GAME_SERVER_URL environment variable,
 * queue names for GzHttpLogic, and check and version fields that other code can change.
 */
using System;

/// <summary>网络配置</summary>
public class NetConfig
{
    /// <summary>http 请求类型, 值为发给服务器的 key</summary>
    public enum HttpTaskType
    {
        /// <summary>
        /// NetManager.call casts these values to int when building the URL and the GzHttpParam, so
        /// changing a number changes the request that is sent.
        /// </summary>
        HttpTaskType_REGISTER = 1,
        HttpTaskType_Buy_Shop = 40,
        HttpTaskType_UseActivityEgg = 214,
        HttpTaskType_UseActivityPetEgg = 215,
        HttpTaskType_Get_Activity_data = 216,
        HttpTaskType_GetVedioCountDown = 217,
        HttpTaskType_OperateDiamond = 218,
        HttpTaskType_Synthesis_Skin = 219,
        HttpTaskType_FirstCharge = 220,
        HttpTaskType_Get_Nian_Shou_Data = 221,
        HttpTaskType_GivePet_Food = 222,
        /// <summary>
        /// Values 300 to 305 are the qualifying requests.
        /// </summary>
        HttpTaskType_Qualifying_SeasonReward = 300,
        HttpTaskType_Qualifying_CreateTeam = 301,
        HttpTaskType_Qualifying_StartMatchTeam = 302,
        HttpTaskType_Qualifying_CancelMatchTeam = 303,
        HttpTaskType_Qualifying_PollingStatus = 304,
        HttpTaskType_Qualifying_Settlement = 305,
    }

    /// <summary>服务器地址 来自环境变量 GAME_SERVER_URL (由启动程序设置)</summary>
    public static string HttpUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? string.Empty;

    /// <summary>http 请求的循环名</summary>
    public const string HttpName = "HttpName";
    /// <summary>
    /// NetManager only uses the HttpName queue.
    /// </summary>
    public const string HttpName_2 = "HttpName_2";
    /// <summary>
    /// Queue name for socket traffic.
    /// </summary>
    public const string SocketName = "SocketName";

    /// <summary>校验值</summary>
    public static int checkout = 0;
    /// <summary>http 协议版本</summary>
    public static int httpProtocolVer = 1;
    /// <summary>当前发布版本号 (启动时从 Lua 读取)</summary>
    public static int releaseVer;
}
