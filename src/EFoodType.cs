/// <summary>食物: 经验或血</summary>
public enum EFoodType
{
    Exp,
    Hp,
}
