/// <summary>一个皮肤</summary>
public class HeroSkinSingleItem : HeroSkinNexusItem
{
    public int skinNum;
    public string name;
    public int summons;
    public bool isBig;
    public ShopSkinItemShowPrice showPrice;
    /// <summary>
    /// Always created, so status and enable can be set right after construction, as loadConfigData
    /// does.
    /// </summary>
    public HeroSkinData heroSkinData = new HeroSkinData();
}
