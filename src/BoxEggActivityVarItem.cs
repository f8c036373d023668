/// <summary>一个扭蛋宝箱 (Config/BoxEgg): 宝箱 id, 扭蛋类型 (1 普通 2 宠物), 名字, 今天剩下的广告和金币扭蛋次数, 开放时间</summary>
public class BoxEggActivityVarItem
{
    public int boxId;
    public int eggType;
    public string name;
    public int advNum;
    public int coinNum;
    public string startDate;
    public string endDate;
}
