/// <summary>提示的类型, 与 TipsController 中的 type 相同</summary>
public enum TipType
{
    Skill = 1,
    Defeated = 2,
}
