/// <summary>本局联网战斗的数据</summary>
public class TempNetData : Singleton<TempNetData>
{
    /// <summary>自己的实体 id</summary>
    public int entityId;
    /// <summary>本队总杀敌</summary>
    public int myAllKills;
    /// <summary>敌队总杀敌</summary>
    public int enemyAllKills;
}
