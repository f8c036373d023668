/*
 * Sends the ranked-match (qualifying) HTTP requests and turns their replies into typed results for
 * the UI. Each C2S_ method builds a JsonObject, usually starting with the user id, and passes it
 * to NetManager.call with a task type and the matching S2C_ method as the reply callback. Most
 * S2C_ methods hide the loading indicator, record the reply key with ProtocolDataManage, parse the
 * JSON with LitJson, check the code with IsDataSuccess and then invoke the public handler property
 * if one is set. The team id stored by a successful CreateTeam reply is read back by
 * StartMatchTeam, CancelMatchTeam and PollingStatus, so those requests depend on a team having
 * been created first. Each handler property holds one delegate, and assigning it replaces the
 * previous listener.
 */
using UnityEngine;
using LuaFramework;
using LitJson;
using Qualifying;
using QualifyingNetConfig;

public class QualifyingNetManager
{ 
    /// <summary>
    /// Created on first read of Instance; the private constructor keeps other code from making a
    /// second copy.
    /// </summary>
    private static QualifyingNetManager _instance = null;
    private QualifyingNetManager()
    {

    }

    public static QualifyingNetManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QualifyingNetManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 非0是失败 0是成功
    /// </summary>
    public bool IsDataSuccess(ServerDataBaseContent netData)
    {
        // A code of 0 means success; any other code is logged with its key and message and
        // reported as a failure.
        if (netData.code == 0) return true;

        Debug.LogFormat("key = {0} code = {1} message = {2}", netData.key, netData.code, netData.message);

        return false;
    }

    public void DebugLog(string tag, string str)
    {
    }


    #region S2C_SeasonReward 请求赛季奖励
    public delegate void S2C_SeasonRewardHandle(SeasonRewardBase data);
    public S2C_SeasonRewardHandle SeasonRewardHandle
    {
        get;
        set;
    }

    public void C2S_SeasonReward()
    {
        UIManager.showLoading();
        JsonObject data = new JsonObject();
        data.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        // S2C_SeasonReward is passed in as the reply callback.
        string input = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Qualifying_SeasonReward, data, string.Empty, S2C_SeasonReward);
        DebugLog("C2S_SeasonReward", input);
    }

    public void S2C_SeasonReward(NetData netData)
    {
        UIManager.showLoading(false);
        DebugLog("S2C_SeasonReward", netData._data);

        // Unlike the other replies, this one is passed to the handler without a code check and
        // without a putGetProtocol record.
        SeasonRewardBase seasonReward = JsonMapper.ToObject<SeasonRewardBase>(netData._data);
        if (SeasonRewardHandle != null)
        {
            SeasonRewardHandle(seasonReward);
        }
    } 
    #endregion

    #region S2C_CreateTeam

    public delegate void S2C_CreateTeamHandle(CreateTeamBase data);
    public S2C_CreateTeamHandle CreateTeamHandle
    {
        get;
        set;
    }

    public void C2S_CreateTeam()
    {
        UIManager.showLoading();
        JsonObject data = new JsonObject();
        data.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        data.encode("skinId", Singleton<UserDataManager>.Instance.getSkinId());
        data.encode("headId", Singleton<UserDataManager>.Instance.GetCurSelectBorder());
        // The pet id is read through Util.CallMethod; the first returned value is converted to a
        // string and parsed, so int.Parse throws if it is not numeric.
        data.encode("petId", int.Parse(Util.CallMethod("PetDataDicSystem", "GetCurChoosePetId")[0].ToString()));
        string input = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Qualifying_CreateTeam, data, string.Empty, S2C_CreateTeam);
        DebugLog("C2S_CreateTeam", input);
    }

    public void S2C_CreateTeam(NetData netData)
    {
        UIManager.showLoading(false);
        DebugLog("S2C_CreateTeam", netData._data);
        CreateTeamBase data = JsonMapper.ToObject<CreateTeamBase>(netData._data);
        // The reply key is recorded before the code check, so failed replies are recorded as well.
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Qualifying_CreateTeam, netData._key);
        if (IsDataSuccess(data))
        {
            // Later StartMatchTeam, CancelMatchTeam and PollingStatus requests send this team id.
            Singleton<QualifyingDataManager>.Instance.TeamId = data.data.teamId;

            Singleton<UserDataManager>.Instance.QualifyingScore = data.data.score;
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshQualifyingOpenTime);
            // State 0 goes to CreateTeamHandle; any other state starts status polling instead, and
            // the handler is not called.
            if (data.data.state == 0)
            {
                if (CreateTeamHandle != null)
                {
                    CreateTeamHandle(data);
                }
            }
            else
            {
                Singleton<QualifyingPollingStatusProxy>.Instance.StartPolling();
            }
        }
        else if (data.code == -205)
        {
            UIManager.CreateUI(UIType.UI_QualifyingSeasonSettlement);
        }
    }

    #endregion

    #region C2S_StartMatchTeam

    public delegate void S2C_StartMatchTeamHandle(StartMatchTeamBase data);
    public S2C_StartMatchTeamHandle StartMatchTeamHandle
    {
        get;
        set;
    }

    public void C2S_StartMatchTeam()
    {
        UIManager.showLoading();
        JsonObject data = new JsonObject();
        data.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        data.encode("teamId", Singleton<QualifyingDataManager>.Instance.TeamId);
        string input = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Qualifying_StartMatchTeam, data, string.Empty, S2C_StartMatchTeam);
        DebugLog("C2S_StartMatchTeam", input);
    }

    public void S2C_StartMatchTeam(NetData netData)
    {
        UIManager.showLoading(false);
        DebugLog("S2C_StartMatchTeam", netData._data);
        StartMatchTeamBase data = JsonMapper.ToObject<StartMatchTeamBase>(netData._data);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Qualifying_StartMatchTeam, netData._key);
        if (IsDataSuccess(data))
        {
            if (StartMatchTeamHandle != null)
            {
                StartMatchTeamHandle(data);
            }
        }
    } 
    #endregion

    #region C2S_CancelMatchTeam

    public delegate void S2C_CancelMatchTeamHandle(CancelMatchTeamBase data);
    public S2C_CancelMatchTeamHandle CancelMatchTeamHandle
    {
        get;
        set;
    }

    public void C2S_CancelMatchTeam(QualifyingOperatorType operatorType)
    {
        UIManager.showLoading();
        JsonObject data = new JsonObject();
        data.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        data.encode("teamId", Singleton<QualifyingDataManager>.Instance.TeamId);
        // The enum is sent as its integer value.
        data.encode("operatorType", (int)operatorType);
        string input = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Qualifying_CancelMatchTeam, data, string.Empty, S2C_CancelMatchTeam);
        DebugLog("C2S_CancelMatchTeam", input);
    }
    public void S2C_CancelMatchTeam(NetData netData)
    {
        UIManager.showLoading(false);
        DebugLog("S2C_CancelMatchTeam", netData._data);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Qualifying_CancelMatchTeam, netData._key);
        CancelMatchTeamBase data = JsonMapper.ToObject<CancelMatchTeamBase>(netData._data);
        if (IsDataSuccess(data))
        {
            if (CancelMatchTeamHandle != null)
            {
                CancelMatchTeamHandle(data);
            }
        }

    }

    #endregion

    #region C2S_PollingStatus

    public delegate void S2C_PollingStatusHandle(string json);
    public S2C_PollingStatusHandle PollingStatusHandle
    {
        get;
        set;
    } 

    /// <summary>
    /// No loading indicator is shown here, unlike the other requests.
    /// </summary>
    public void C2S_PollingStatus()
    {
        JsonObject data = new JsonObject();
        data.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        data.encode("teamId", Singleton<QualifyingDataManager>.Instance.TeamId);
        // The room type and pair type are always sent as 10.
        data.encode("roomType", 10);
        data.encode("pairType", 10);
        data.encode("skinId", Singleton<UserDataManager>.Instance.getSkinId());

        // The exact request JSON is passed to QualifyingDataManager.SaveData before it is sent.
        Singleton<QualifyingDataManager>.Instance.SaveData(data.getJsonString());

        // The start time is keyed by the task type's name, and S2C_PollingStatus logs the elapsed
        // time under the same key, so the two strings must match.
        GzTimeManage.Instance.addStartTime(NetConfig.HttpTaskType.HttpTaskType_Qualifying_PollingStatus.ToString());

        string input = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Qualifying_PollingStatus, data, string.Empty, S2C_PollingStatus);
        DebugLog("C2S_PollingStatus", input);
    }

    public void S2C_PollingStatus(NetData netData)
    {
        DebugLog("S2C_PollingStatus", netData._data);
        GzTimeManage.Instance.LogDiffTimeStr("接收排位赛时间", NetConfig.HttpTaskType.HttpTaskType_Qualifying_PollingStatus.ToString());
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Qualifying_PollingStatus, netData._key);

        // The handler receives the raw JSON string and does its own parsing.
        if (PollingStatusHandle != null)
        {
            PollingStatusHandle(netData._data);
        }

        // The received flag is set after the handler runs, so the handler still sees the previous
        // value.
        Singleton<QualifyingDataManager>.Instance.IsReceiveNet = true;
    } 

    #endregion

    #region C2S_Settlement

    public delegate void S2C_SettlementHandle(QualifyingSettlementBase data);
    public S2C_SettlementHandle SettlementHandle
    {
        get;
        set;
    }


    /// <summary>
    /// 表示用户结算，要求服务器更新得分
    /// </summary>
    public void C2S_Settlement()
    {
        JsonObject data = new JsonObject();
        data.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        // A win is sent only when the team's kills are strictly higher: 6 to 5 gives 1, while 5 to
        // 5 gives 0.
        int win = Singleton<TempNetData>.Instance.myAllKills > Singleton<TempNetData>.Instance.enemyAllKills ? 1 : 0;
        
        int skinId = Singleton<BattleOverData>.Instance.GetCurGameUseSkinId();
        Debug.LogError("isWin==========" + win + "skinId========" + skinId);
        data.encode("isWin", win);
        data.encode("skinId", skinId);
        
        // This uses the same Util.CallMethod lookup as C2S_CreateTeam and fails in the same way on
        // a non-numeric result.
        int petId = int.Parse(Util.CallMethod("PetDataDicSystem", "GetCurChoosePetId")[0].ToString());
        data.encode("petId", petId);

        string input = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Qualifying_Settlement, data, string.Empty, S2C_Settlement);
        DebugLog("C2S_Settlement", input);
    }

    public void S2C_Settlement(NetData netData)
    {
        DebugLog("S2C_Settlement", netData._data);
        Debugger.LogError("当前转圈已经结束了===============");
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_Qualifying_Settlement, netData._key);

        QualifyingSettlementBase settlementBase = JsonMapper.ToObject<QualifyingSettlementBase>(netData._data);
        // On success the settlement handler runs first, and only then are the pet power and food
        // reward applied.
        if(IsDataSuccess(settlementBase))
        {
            if (SettlementHandle != null)
            {
                SettlementHandle(settlementBase);
            }

            int petId = settlementBase.data.petId;
            int petPower = settlementBase.data.petPower;
            // A pet id of 0 skips the pet power update.
            if (petId != 0)
            {
                Util.CallMethod("PetDataDicSystem", "SetCurPetPower", petId, petPower);
            }

            // Only a foodFlag of 1 passes the change and final value strings to
            // PropVarDataManger.HandleReceiveReward.
            if (settlementBase.data.foodFlag == 1)
            {
                string changeValue = settlementBase.data.changeValue;
                string finalValue = settlementBase.data.finalValue;
                Singleton<PropVarDataManger>.Instance.HandleReceiveReward(changeValue, finalValue);
            }
            Debugger.Log("HttpTaskType_Qualifying_Settlementdata.data.petId=====" + settlementBase.data.petId + "data.data.petPower====" + settlementBase.data.petPower);
        }
    } 
    #endregion

}
