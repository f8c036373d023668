/// <summary>商店显示的价格: 金币或钻石</summary>
public class ShopSkinItemShowPrice
{
    /// <summary>
    /// Set by ShopSkinItem.getShowPrice; true means price is in diamonds.
    /// </summary>
    public bool isDiamond;
    public int price;
}
