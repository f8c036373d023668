/// <summary>战斗结束时的数据</summary>
public class BattleOverData : Singleton<BattleOverData>
{
    /// <summary>本局使用的皮肤</summary>
    public int GetCurGameUseSkinId()
    {
        return Singleton<UserDataManager>.Instance.getSkinId();
    }
}
