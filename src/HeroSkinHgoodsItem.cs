/// <summary>皮肤道具配置 (Config/HeroSkinHgoods 的 skinList)</summary>
public class HeroSkinHgoodsItem
{
    public int id;
    /// <summary>所属英雄</summary>
    public int heroType;
    /// <summary>皮肤编号</summary>
    public int heroSkin;
    public string name;
    public int summons;
    /// <summary>
    /// Gold price and its discounted price.
    /// </summary>
    public int gold;
    public int discount_gold;
    /// <summary>
    /// Diamond price and its discounted price.
    /// </summary>
    public int diamond;
    public int discount_diamond;
    /// <summary>获取方式, 见 HeroSkinManager.HERO_SKIN_STA_*</summary>
    public int prizeCondition;
    public bool imgtype;
    /// <summary>"宽:高"</summary>
    public string q1WH;
    public int wideN;
    public int high;
    /// <summary>
    /// Three width and height pairs, filled from the config's JSON keys of the same names.
    /// </summary>
    public int q1W;
    public int q1H;
    public int q2W;
    public int q2H;
    public int q3W;
    public int q3H;
}
