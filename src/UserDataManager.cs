/*
 * Holds the player's id, nickname, coins, diamonds and ranked score. loadConfig reads the saved
 * values from PlayerPrefs, and syncUserData sends id and nickname to the server. The server's
 * reply replaces them, sets prop counts from its finalValue prop string, takes coins and diamonds
 * from props 401 and 402, saves them and raises the home gold-and-diamond refresh event. Skin,
 * guide step and border choices are read and written directly in PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// 用户数据 保存在 PlayerPrefs 中
/// </summary>
public class UserDataManager : Singleton<UserDataManager>
{
    /// <summary>新用户的皮肤</summary>
    public const int DEFAULT_SKIN_ID = 101;

    public int UserId;
    public string NickName = string.Empty;
    public int CoinNum;
    public int DiamondNum;
    /// <summary>看广告得的钻石, 0 为用界面的默认值</summary>
    public int adDiamondNum;
    /// <summary>排位赛积分</summary>
    public int QualifyingScore;

    /// <summary>读取保存的用户</summary>
    public void loadConfig()
    {
        // UserId 0 is the unsaved default and makes getUserSynchroizedType report NotSynchronized.
        UserId = PlayerPrefs.GetInt("UserId", 0);
        NickName = PlayerPrefs.GetString("NickName", string.Empty);
        CoinNum = PlayerPrefs.GetInt("CoinNum", 0);
        DiamondNum = PlayerPrefs.GetInt("DiamondNum", 0);
    }

    /// <summary>和服务器同步: 注册 (没有 id 时得到新的 id), 取得金币钻石和道具</summary>
    public void syncUserData()
    {
        JsonObject json = new JsonObject();
        json.encode("userId", UserId);
        json.encode("nickName", NickName);
        Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_REGISTER, json, string.Empty, onSyncUserData);
    }

    void onSyncUserData(NetData netData)
    {
        // A failed call leaves every field and every saved value unchanged.
        if (!netData._isSuccess)
        {
            return;
        }
        // The reply must hold a data object with userId, nickName and finalValue; a missing key
        // throws before anything is saved.
        LitJson.JsonData data = LitJson.JsonMapper.ToObject(netData._data)["data"];
        UserId = (int)data["userId"];
        NickName = (string)data["nickName"];
        PlayerPrefs.SetInt("UserId", UserId);
        PlayerPrefs.SetString("NickName", NickName);
        // Runs before the count reads below so they see the server's totals; a prop absent from
        // the totals reads as 0.
        Singleton<PropVarDataManger>.Instance.InitDataFromHttp40((string)data["finalValue"]);
        CoinNum = Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(401);
        DiamondNum = Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(402);
        PlayerPrefs.SetInt("CoinNum", CoinNum);
        PlayerPrefs.SetInt("DiamondNum", DiamondNum);
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond);
    }

    /// <summary>当前选择的皮肤</summary>
    public int getSkinId()
    {
        // Falls back to DEFAULT_SKIN_ID when no choice has been saved.
        return PlayerPrefs.GetInt("SkinId", DEFAULT_SKIN_ID);
    }

    public void setSkinId(int skinId)
    {
        PlayerPrefs.SetInt("SkinId", skinId);
    }

    /// <summary>解锁皮肤 (拥有), isSave 时保存</summary>
    public void setUnlockSkinId(int skinId, bool isSave = true)
    {
        // Every skin system is searched, and a skin number found in several systems is unlocked
        // and marked new in each.
        foreach (HeroSkinSystem system in Singleton<HeroSkinManager>.Instance.skinSystemList)
        {
            HeroSkinSingleItem skin = system.getSingleItemBySkinNum(skinId);
            if (skin != null)
            {
                skin.heroSkinData.enable = true;
                system._new = true;
                system.heroSkinNexusItem.isNew = true;
            }
        }
        // With isSave false, a caller can unlock several skins and save once afterward.
        if (isSave)
        {
            HeroSkinServerData.saveFromManager();
        }
    }

    /// <summary>注册过 (有用户 id) 即和服务器同步过</summary>
    public UserSynchroizedType getUserSynchroizedType()
    {
        // Decided locally from UserId alone; no server call is made.
        return UserId != 0 ? UserSynchroizedType.SynchronizedFinish : UserSynchroizedType.NotSynchronized;
    }

    /// <summary>新手引导 key 走到第 step 步 (只前进)</summary>
    public void StartForceLogic(string key, int step)
    {
        // Only moves forward: with 3 saved, step 2 leaves 3 and step 5 saves 5.
        if (PlayerPrefs.GetInt(key, 0) < step)
        {
            PlayerPrefs.SetInt(key, step);
        }
    }

    /// <summary>同步过用户数据后, 检查新邮件</summary>
    public void TrySyncNewEmail()
    {
        if (getUserSynchroizedType() == UserSynchroizedType.SynchronizedFinish)
        {
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventSyncNewEmail);
        }
    }

    /// <summary>正在进行的活动</summary>
    public System.Collections.Generic.List<AllActivityVarItem> GetActivityVarItems()
    {
        // Open state is checked at call time, so the list can change between calls.
        return Singleton<AllActivityVarSystem>.Instance.GetAllItems().FindAll(i => i.IsActivityOpen());
    }

    /// <summary>当前选择的头像框</summary>
    public int GetCurSelectBorder()
    {
        // Defaults to border 1 when none has been saved.
        return PlayerPrefs.GetInt("BorderId", 1);
    }
}
