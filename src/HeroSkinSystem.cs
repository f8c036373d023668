/*
 * Runtime model of one hero and its skins, kept in HeroSkinManager's skinSystemList. setIdAndName
 * and setDefaultImageWidthHeigth write both this object's fields and the matching
 * heroSkinNexusItem, so the two stay equal only when set through these methods. Skins are found by
 * skinNum with a linear search. A skin is owned when its heroSkinData.enable is true, and the hero
 * counts as owned when any of its skins is. setTempSelectedSkin also sends the choice to
 * UserDataManager.
 */
using System.Collections.Generic;

/// <summary>一个英雄和它的皮肤</summary>
public class HeroSkinSystem
{
    public int hero_id;
    public string name;
    public bool _new;
    /// <summary>是否普通图 (否则大图)</summary>
    public bool ImageTypeNormal;
    public int defaultWidth;
    public int defaultHeight;
    /// <summary>选中的皮肤</summary>
    public int selectedSkin;
    public HeroSkinNexusItem heroSkinNexusItem = new HeroSkinNexusItem();
    public List<HeroSkinSingleItem> skinList = new List<HeroSkinSingleItem>();

    public void setIdAndName(int id, string name)
    {
        hero_id = id;
        this.name = name;
        // Keeps the nested item's heroId equal to hero_id.
        heroSkinNexusItem.heroId = id;
    }

    public void setDefaultImageWidthHeigth(int width, int height)
    {
        defaultWidth = width;
        defaultHeight = height;
        heroSkinNexusItem.skinOriginX = width;
        heroSkinNexusItem.skinOriginY = height;
    }

    public int getHeroId()
    {
        return hero_id;
    }

    /// <summary>这个编号的皮肤, 没有时为 null</summary>
    public HeroSkinSingleItem getSingleItemBySkinNum(int skinNum)
    {
        // Returns the first match if skin numbers repeat.
        return skinList.Find(s => s.skinNum == skinNum);
    }

    public HeroSkinSingleItem getSkinItem(int skinNum)
    {
        // Same lookup under another name.
        return getSingleItemBySkinNum(skinNum);
    }

    /// <summary>是否拥有这个皮肤</summary>
    public bool getIsHasSkin(int skinNum)
    {
        HeroSkinSingleItem item = getSingleItemBySkinNum(skinNum);
        // A skin that is not found counts as not owned instead of causing a null error.
        return item != null && item.heroSkinData.enable;
    }

    public bool isHasSkin(int skinNum)
    {
        return getIsHasSkin(skinNum);
    }

    /// <summary>拥有任一皮肤即拥有这个英雄</summary>
    public bool isHasHero()
    {
        // A hero with an empty skin list counts as not owned.
        return skinList.Exists(s => s.heroSkinData.enable);
    }

    public void addSkinItem(int heroId, int skinNum, string name, int summons, int width, int height, bool isBig)
    {
        // heroId is taken from the argument, not from hero_id, so the two can differ.
        HeroSkinSingleItem item = new HeroSkinSingleItem();
        item.heroId = heroId;
        item.skinNum = skinNum;
        item.name = name;
        item.summons = summons;
        item.skinOriginX = width;
        item.skinOriginY = height;
        item.isBig = isBig;
        skinList.Add(item);
    }

    public void setSkinItemShowPrice(int skinNum, ShopSkinItemShowPrice showPrice)
    {
        // The skin must already have been added with addSkinItem, because the lookup result is
        // used without a null check.
        getSingleItemBySkinNum(skinNum).showPrice = showPrice;
    }

    /// <summary>选中皮肤, 作为玩家当前使用的皮肤</summary>
    public void setTempSelectedSkin(int skinNum)
    {
        selectedSkin = skinNum;
        // The skin number is passed straight to UserDataManager as the skin id.
        Singleton<UserDataManager>.Instance.setSkinId(skinNum);
    }
}
