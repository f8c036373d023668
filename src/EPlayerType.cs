/// <summary>角色类型 0 为本地玩家</summary>
public enum EPlayerType
{
    Type_Player = 0,
}
