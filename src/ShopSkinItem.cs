/// <summary>皮肤在商店中的价格</summary>
public class ShopSkinItem
{
    public int price;
    public int discount_price;
    public int diamond;
    public int discount_diamond;
    public int prizecondition;

    /// <summary>显示的价格: 钻石购买的用钻石价, 其他用金币价; 有折扣价时用折扣价并把状态改为打折</summary>
    public ShopSkinItemShowPrice getShowPrice(ref EventState state)
    {
        ShopSkinItemShowPrice show = new ShopSkinItemShowPrice();
        // Only this one prizecondition value prices in diamonds; every other value prices in gold.
        show.isDiamond = prizecondition == HeroSkinManager.HERO_SKIN_STA_DIAMOND;
        int discount = show.isDiamond ? discount_diamond : discount_price;
        show.price = show.isDiamond ? diamond : price;
        // A zero or negative discount leaves the full price. Example: diamond 60 with
        // discount_diamond 45 shows 45 and sets state to Discount.
        if (discount > 0)
        {
            show.price = discount;
            // state is only ever set here, never reset, so the caller's value is kept when there
            // is no discount.
            state = EventState.Discount;
        }
        return show;
    }
}
