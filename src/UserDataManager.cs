using UnityEngine;

/// <summary>
/// 用户数据 保存在 PlayerPrefs 中
/// </summary>
public class UserDataManager : Singleton<UserDataManager>
{
    public int UserId;
    public string NickName = string.Empty;
    public int CoinNum;
    public int DiamondNum;
    /// <summary>排位赛积分</summary>
    public int QualifyingScore;

    /// <summary>读取保存的用户</summary>
    public void loadConfig()
    {
        UserId = PlayerPrefs.GetInt("UserId", 0);
        NickName = PlayerPrefs.GetString("NickName", string.Empty);
        CoinNum = PlayerPrefs.GetInt("CoinNum", 0);
        DiamondNum = PlayerPrefs.GetInt("DiamondNum", 0);
    }

    /// <summary>当前选择的皮肤</summary>
    public int getSkinId()
    {
        return PlayerPrefs.GetInt("SkinId", 1);
    }

    /// <summary>当前选择的头像框</summary>
    public int GetCurSelectBorder()
    {
        return PlayerPrefs.GetInt("BorderId", 1);
    }
}
