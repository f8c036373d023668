/// <summary>结算时一个玩家的成绩</summary>
public class ScoreData
{
    public int eid;
    /// <summary>皮肤配置 id</summary>
    public int icon;
    public string name;
    public int killed;
}
