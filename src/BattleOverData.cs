/// <summary>战斗结束时的数据</summary>
public class BattleOverData : Singleton<BattleOverData>
{
    /// <summary>看过的插屏次数</summary>
    public int adsLookCount;

    /// <summary>记一次新的插屏观看</summary>
    public void SendServerAdsLookByNewFunction()
    {
        // The count goes up before the report, so the first view sends "1"; nothing in this class
        // resets it.
        adsLookCount++;
        GzTK.TKEventOfValue("TKE_INSERT_ADVERTISE_LOOK", adsLookCount.ToString());
    }

    /// <summary>本局使用的皮肤</summary>
    public int GetCurGameUseSkinId()
    {
        // Reads whichever skin UserDataManager currently holds.
        return Singleton<UserDataManager>.Instance.getSkinId();
    }
}
