/// <summary>
/// 宝箱的价格 (Config/BoxLimit): 买扭蛋币的商店 id 和每个的钻石价, 金币扭蛋一次的金币,
/// 扭一次用的扭蛋币, 每天的广告扭蛋次数
/// </summary>
public class BoxLimitDicItem
{
    public int boxId;
    public int eggType;
    public int shopId;
    public int diamondNum;
    public int coinEggNum;
    public int costEggNums;
    public int adcLimitNum;
}
