/// <summary>玩家的皮肤状态</summary>
public class HeroSkinData
{
    /// <summary>获取方式, 见 HeroSkinManager.HERO_SKIN_STA_*</summary>
    public int status;
    /// <summary>是否拥有</summary>
    public bool enable;
    /// <summary>限时皮肤的到期时间</summary>
    public long time;
    /// <summary>试用次数</summary>
    public int tryTime;
}
