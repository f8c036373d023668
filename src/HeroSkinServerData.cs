/*
 * Holds one HeroSkinNexusItem per hero with the ownership state of each skin, filled either from
 * saved JSON or from the skin config. loadConfigData groups config skins by heroType in config
 * order and creates a hero entry the first time a type appears. saveFromManager goes the other
 * way: it rebuilds the list from HeroSkinManager and stores it as JSON through
 * HallDataMixedManager under HALL_skin.
 */
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 保存的皮肤拥有状态: 每个英雄一项, 其中 skinList 为各皮肤的状态
/// 没有保存时按配置: 获取方式为解锁 (-1) 或登陆 (0) 的皮肤直接拥有
/// </summary>
public class HeroSkinServerData
{
    public List<HeroSkinNexusItem> heroSkinNexusItemList = new List<HeroSkinNexusItem>();

    public void loadJsonData(string json)
    {
        // Replaces the whole list with the parsed one, so the JSON must contain the
        // heroSkinNexusItemList key.
        heroSkinNexusItemList = JsonMapper.ToObject<HeroSkinServerData>(json).heroSkinNexusItemList;
    }

    public void loadConfigData()
    {
        // Clearing first means calling this twice does not create duplicate heroes.
        heroSkinNexusItemList.Clear();
        foreach (HeroSkinHgoodsItem item in HeroSkinHgoods.instance.getList())
        {
            int index = findIndexById(item.heroType);
            if (index < 0)
            {
                HeroSkinNexusItem hero = new HeroSkinNexusItem();
                hero.heroId = item.heroType;
                heroSkinNexusItemList.Add(hero);
                // The hero just added is the last entry.
                index = heroSkinNexusItemList.Count - 1;
            }
            HeroSkinSingleItem skin = new HeroSkinSingleItem();
            skin.skinNum = item.heroSkin;
            skin.heroSkinData.status = item.prizeCondition;
            // The owned rule uses the prizeCondition value. Example: if HERO_SKIN_STA_LOGIN is 0,
            // conditions -1 and 0 mark the skin as owned and 1 does not.
            skin.heroSkinData.enable = item.prizeCondition <= HeroSkinManager.HERO_SKIN_STA_LOGIN;
            heroSkinNexusItemList[index].skinList.Add(skin);
        }
    }

    /// <summary>这个英雄的下标, 没有为 -1</summary>
    public int findIndexById(int heroId)
    {
        // Linear search, run once for every config skin in loadConfigData.
        return heroSkinNexusItemList.FindIndex(h => h.heroId == heroId);
    }

    /// <summary>把 HeroSkinManager 中的拥有状态保存下来</summary>
    public static void saveFromManager()
    {
        // A fresh object each time, so the saved JSON holds only what HeroSkinManager currently
        // has.
        HeroSkinServerData data = new HeroSkinServerData();
        foreach (HeroSkinSystem system in Singleton<HeroSkinManager>.Instance.skinSystemList)
        {
            HeroSkinNexusItem hero = new HeroSkinNexusItem();
            hero.heroId = system.hero_id;
            hero.isNew = system.heroSkinNexusItem.isNew;
            foreach (HeroSkinSingleItem skin in system.skinList)
            {
                // Only skinNum and heroSkinData are filled. Other skin fields such as name and
                // price are saved with default values.
                HeroSkinSingleItem saved = new HeroSkinSingleItem();
                saved.skinNum = skin.skinNum;
                saved.heroSkinData = skin.heroSkinData;
                hero.skinList.Add(saved);
            }
            data.heroSkinNexusItemList.Add(hero);
        }
        // Overwrites the previous save under HALL_skin.
        HallDataMixedManager.GetInstance().SetSkin(JsonMapper.ToJson(data));
    }
}
