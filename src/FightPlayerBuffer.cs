/// <summary>战斗中一个玩家的显示信息 (开局时保存)</summary>
public class FightPlayerBuffer
{
    public int borderId;
}
