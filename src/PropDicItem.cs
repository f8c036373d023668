/// <summary>
/// 道具表 (Resources/Config/PropDic) 中的一行: 类型 1 金币钻石 2 食物 3 升级卡 4 宝箱 5 英雄碎片 6 皮肤
/// 7 扭蛋币 8 兑换的宠物 9 宠物; 图片名
/// </summary>
public class PropDicItem
{
    public int id;
    public int propType;
    public string propSprite;
}
