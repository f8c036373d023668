/// <summary>Boss 动作名称, 与 Animation 上的动画片段同名</summary>
public enum ani
{
    stand1,
    attack,
}
