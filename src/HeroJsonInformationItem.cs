/// <summary>英雄配置 (Config/HeroSkinHgoods 的 heroList)</summary>
public class HeroJsonInformationItem
{
    public int id;
    public string name;
    /// <summary>原图宽高</summary>
    public int wideN;
    public int high;
    /// <summary>是否大图</summary>
    public bool imgtype;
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
