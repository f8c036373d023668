/*
 * Holds the in-memory catalog of heroes and their skins as a list of HeroSkinSystem objects, and
 * answers lookups on it. initData builds the list once. It reads saved skin state from server data
 * or local config, creates one system per hero from HeroSkinHgoods, attaches every configured skin
 * item with its price and image size, then copies saved status, enable, time and tryTime onto
 * matching skins. Lookups scan the list by hero id and return the first match, so nothing is found
 * before the list is built. clearData empties the list so that initData can rebuild it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class HeroSkinManager : Singleton<HeroSkinManager>
{
    /// <summary>
    /// 普通图片类型
    /// </summary>
    public const int NORMAL_SPRITE_TYPE = 1;
    /// <summary>
    /// 大图型
    /// </summary>
    public const int BIG_SPRITE_TYPE = 2;

    /// <summary>
    /// 选择界面 普通英雄头框宽度
    ///</summary>
    public const float CHOOSE_HERO_WIDTH_NORMAL = 269;
    /// <summary>
    /// 选择界面 普通英雄头框高度
    ///</summary>
    public const float CHOOSE_HERO_HEIGHT_NORMAL = 386;
    /// <summary>
    /// 选择界面 普通皮肤头框宽度
    ///</summary>
    public const float CHOOSE_SKIN_WIDTH_NORMAL = 150;
    /// <summary>
    /// 选择界面 普通皮肤头框高度
    ///</summary>
    public const float CHOOSE_SKIN_HEIGHT_NORMAL = 215;

    /// <summary>
    /// 选择界面 大图英雄头框宽度
    ///</summary>
    public const float CHOOSE_HERO_WIDTH_BIG = 350;
    /// <summary>
    /// 选择界面 大图英雄头框高度
    ///</summary>
    public const float CHOOSE_HERO_HEIGHT_BIG = 350;
    /// <summary>
    /// 选择界面 大图皮肤头框宽度
    ///</summary>
    public const float CHOOSE_SKIN_WIDTH_BIG = 210;
    /// <summary>
    /// 选择界面 大图皮肤头框高度
    ///</summary>
    public const float CHOOSE_SKIN_HEIGHT_BIG = 210;

    #region 获取方式
    /// <summary>
    /// 锁定
    /// </summary>
    public const  int HERO_SKIN_STA_LOCK = -2;
    /// <summary>
    /// 无状态事件直接解锁的
    /// </summary>
    public const int HERO_SKIN_STA_UNLOCK = -1;
    /// <summary>
    /// 登陆
    /// </summary>
    public const int HERO_SKIN_STA_LOGIN = 0;
    /// <summary>
    /// 首充
    /// </summary>
    public const int HERO_SKIN_STA_FIRST_PAY = 3;
    /// <summary>
    /// 限时
    /// </summary>
    public const int HERO_SKIN_STA_LIMIT = 4;
    /// <summary>
    /// 金币购买
    /// </summary>
    public const int HERO_SKIN_STA_COIN = 1;
    /// <summary>
    /// 钻石购买
    /// </summary>
    public const int HERO_SKIN_STA_DIAMOND = 2;
    /// <summary>
    /// 碎片购买
    /// </summary>
    public const int HERO_SKIN_STA_PIECE = 6;
    /// <summary>
    /// 彩蛋
    /// </summary>
    public const int HERO_SKIN_STA_CAPSUAL_EGG = 7;
    /// <summary>
    /// 双倍积分
    /// </summary>
    public const int HERO_SKIN_STA_DOUBLE_SCORE = 8;
    /// <summary>
    /// 预约的获取奖励
    /// </summary>
    public const int HERO_SKIN_STA_QUALIFY_REWARD = 9;
    #endregion

    /// <summary>
    /// Same separator as the width:height strings that initSkinItemSystem formats and splits.
    /// </summary>
    public const string split = ":";

    /// <summary>
    /// Color channels are 0–1 floats, so each component is divided by 255; for example 19f / 255 is
    /// about 0.0745.
    /// </summary>
    public Color specialBgColor = new Color(0, 19f / 255, 43f / 255, 1); //特殊的背景颜色
    public Color specialSurfaceColor = new Color(24f / 255,71f / 255,126f / 255, 1);  //特殊的面板颜色
    public Color specialNameBgColor = new Color(45f / 255, 81f / 255, 145f / 255, 1);  //特殊的面板颜色


    /// <summary>
    /// One entry per hero in the hero config, filled by initSkinHeroSystem and initSkinItemSystem
    /// in HeroSkinHgoods.heroList order; lookups return the first entry with a matching id.
    /// </summary>
    public List<HeroSkinSystem> skinSystemList = new List<HeroSkinSystem>();
    /// <summary>
    /// 当前选中的英雄
    /// </summary>
    public int CurSelectHero = 0;
    /// <summary>
    /// 当前选中的皮肤
    /// </summary>
    public int CurSelectSkin = 0;

    /// <summary>
    /// True when a system exists for heroId, meaning the hero is in the loaded config; it is false
    /// for every id before initData has run.
    /// </summary>
    public bool isHasHero(int heroId)
    {
        HeroSkinSystem temp = getSkinSystem(heroId);
        if (temp == null)
        {   //如果 temp为空
            return false;
        }
        else
        {   //如果 temp不为空
            return true;
        }
    }
    /// <summary>
    /// False when the hero has no system, and also when its system's getIsHasSkin reports no such
    /// skin number.
    /// </summary>
    public bool isHasSkin(int heroId, int skinNum)
    {
        HeroSkinSystem temp = getSkinSystem(heroId);
        if (temp == null)
        {   //如果 temp为空
            return false;
        }else{   //如果 temp不为空
            bool findResult = temp.getIsHasSkin(skinNum);
            if(findResult)
            {   //有此皮肤
                return true;
            }else{   //没有此皮肤
                return false;
            }
        }
    }
    /// <summary>
    /// Returns null for an unknown hero id, so callers must null-check the result.
    /// </summary>
    public HeroSkinNexusItem getSkinNexus(int heroId)
    {
        HeroSkinSystem temp = getSkinSystem(heroId);
        if (temp == null)
        {   //如果 temp为空
            return null;
        }
        else
        {   //如果 temp不为空
            return temp.heroSkinNexusItem;
        }
    }
    /// <summary>
    /// Linear search; if hero ids repeat, only the first entry is ever returned, and null means not
    /// found.
    /// </summary>
    public HeroSkinSystem getSkinSystem(int heroId)
    {
        foreach (HeroSkinSystem temp in skinSystemList)
        {
            if(temp.getHeroId() == heroId)
            {
                return temp;
            }
        }
        return null;
    }
    public void initData()
    {
        // This guard makes initData fill the list only once: a second call keeps the existing
        // list, so call clearData first to rebuild from fresh data.
        if(skinSystemList.Count > 0)
        {
            return;
        }
        //加载服务器数据
        HeroSkinServerData oldData = new HeroSkinServerData(); //旧的数据
        // Saved state comes from the server payload when HallDataManager's data has a skin key,
        // otherwise from loadConfigData.
        if (HallDataManager.Instance.data.hasKey("skin"))
        {
            string heroSkinInitData = HallDataMixedManager.GetInstance().GetSkin();
            oldData.loadJsonData(heroSkinInitData);
        }
        else
        {
            oldData.loadConfigData();
        }
        //加载基础英雄信息
        initSkinHeroSystem(); 
        //加载皮肤信息
        initSkinItemSystem();

        //根据以前的构建新的
        foreach (HeroSkinSystem temp in skinSystemList)
        {
            // Heroes absent from the saved data keep the defaults built above; findIndexById
            // returns a negative index for them.
            int index = oldData.findIndexById(temp.getHeroId());
            if(index > -1)
            {
                foreach (HeroSkinSingleItem item in oldData.heroSkinNexusItemList[index].skinList)
                {
                    // Skins are matched by skin number; saved skins missing from the new config
                    // are skipped, and only the four state fields are copied over.
                    HeroSkinSingleItem itemNew = temp.getSingleItemBySkinNum(item.skinNum);
                    if (itemNew != null)
                    {
                        itemNew.heroSkinData.status = item.heroSkinData.status;
                        itemNew.heroSkinData.enable = item.heroSkinData.enable;
                        itemNew.heroSkinData.time = item.heroSkinData.time;
                        itemNew.heroSkinData.tryTime = item.heroSkinData.tryTime;
                    }

                }
            }
        }

    }
    /// <summary>
    /// 初始化 英雄基础系统
    /// </summary>
    public void initSkinHeroSystem()
    {
        // Appends without clearing, so calling this outside initData on a filled list duplicates
        // every hero, and getSkinSystem keeps finding the first copies.
        List<HeroJsonInformationItem> list = HeroSkinHgoods.instance.heroList;  //放在一个列表里面来解析
        foreach (HeroJsonInformationItem  temp in list)
        {
            HeroSkinSystem heroSkinSystem = new HeroSkinSystem();
            heroSkinSystem.setIdAndName(temp.id,temp.name);
            heroSkinSystem.setDefaultImageWidthHeigth(temp.wideN, temp.high);
            heroSkinSystem.ImageTypeNormal = temp.imgtype;

            skinSystemList.Add(heroSkinSystem);
        }
    }
    /// <summary>
    /// 初始化 皮肤道具
    /// </summary>
    public void initSkinItemSystem()
    {
       // Must run after initSkinHeroSystem: a skin whose heroType has no system is skipped
       // silently.
       List<HeroSkinHgoodsItem> skinItemList = HeroSkinHgoods.instance.getList();
       foreach (HeroSkinHgoodsItem temp in skinItemList)
       {
            HeroSkinSystem tempSystem = getSkinSystem(temp.heroType);
            if(tempSystem != null)
            {
                ShopSkinItem skin = new ShopSkinItem();
                skin.price = temp.gold;
                skin.discount_price = temp.discount_gold;
                skin.diamond = temp.diamond;
                skin.discount_diamond = temp.discount_diamond;
                skin.prizecondition = temp.prizeCondition;
                // The hero's event state is read into a local and passed by ref to getShowPrice,
                // which returns the price to show.
                EventState state = tempSystem.heroSkinNexusItem.heroSkinEventState;
                ShopSkinItemShowPrice showPrice = skin.getShowPrice(ref state);
                //尝试判断有没有图片
                int heroId = temp.heroType;
                int skinNum = temp.heroSkin;
                bool bigOrNomal = temp.imgtype;  //是否是大图
                // CheckExistHeroSkin returns an index into the downloaded image list, or a
                // negative value when there is none; a hit overrides the configured size. Example:
                // a downloaded image of 300 by 420 gives "300:420".
                int index = DownloadMrg.Instance.CheckExistHeroSkin(heroId, skinNum);
                string skinq1WH = temp.q1WH;
                if (index > -1)
                {   //找到了对应图片
                    HeroSkinImageData skinData = DownloadMrg.Instance.heroSkinImage.getListHeroImage()[index];  //通过Index获取当前的皮肤图片
                    skinq1WH = string.Format("{0}:{1}", skinData.wideN, skinData.heigh);
                }
                // ":"[0] is the char ':', so "300:420" becomes 300 and 420. A string without a
                // colon makes sizeS[1] throw IndexOutOfRangeException, and a non-integer part
                // makes Convert.ToInt32 throw FormatException; either one stops the loop.
                string[] sizeS = skinq1WH.Split(":"[0]);
                int skinOriginX = Convert.ToInt32(sizeS[0]);
                int skinOriginY = Convert.ToInt32(sizeS[1]);
                tempSystem.addSkinItem(temp.heroType, temp.heroSkin, temp.name, temp.summons, skinOriginX, skinOriginY, bigOrNomal);
                //找到这个道具对应的英雄系统
                tempSystem.setSkinItemShowPrice(temp.heroSkin, showPrice); //设置他的返回的道具内容
            }

       }   
    }

    public void clearData()
    {
        // Only empties the list; CurSelectHero and CurSelectSkin keep their values.
        skinSystemList.Clear();
    }

    public string getMessage()
    {
        // Returns the Description text of the HeroSkinHgoods config.
        return HeroSkinHgoods.instance.Description;
    }

    /// <summary>
    /// Last decimal digit of n, e.g. 1234 gives 4; C# % keeps the sign, so -15 gives -5.
    /// </summary>
    public static int GetHeroSta(int n)
    {
        return n % 10;
    }
    /// <summary>
    /// Tens digit of n: 1234 / 10 is 123, and 123 % 10 is 3.
    /// </summary>
    public static int GetHeroOrigin(int n)
    {
        return n/10 % 10;
    }

    /// <summary>
    /// 设置英雄的选中皮肤
    /// </summary>
    public bool setSelectHeroSkin(int selHero,int selSkin)
    {
        // Records a temporary selection on the hero's system only when the skin exists;
        // CurSelectHero and CurSelectSkin are not touched, and false means nothing changed.
        if(isHasSkin(selHero,selSkin))
        {
            getSkinSystem(selHero).setTempSelectedSkin(selSkin);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 通过皮肤ID获取道具系统
    /// </summary>
    public SkinItemConfig getSkinItemConfig(int SkinId)
    {
        // Reads straight from the HeroSkinHgoods config, not skinSystemList, so it works before
        // initData. Skin sizes here are the configured ones, without the downloaded-image override
        // used in initSkinItemSystem. Returns null when no item has this id.
        List<HeroSkinHgoodsItem> skinItemList = HeroSkinHgoods.instance.getList();
        foreach (HeroSkinHgoodsItem temp in skinItemList)
        {
            if(temp.id == SkinId)
            {
                SkinItemConfig result = new SkinItemConfig();
                result.heroId = temp.heroType;
                result.skinNum = temp.heroSkin;
                result.id = temp.id;
                // Hero sizes and imgTypeNormal come from the hero's own config entry; skin sizes
                // come from the item.
                HeroJsonInformationItem heroItem = HeroSkinHgoods.instance.getHeroInformationById(result.heroId);
                result.heroOriginX = heroItem.wideN;
                result.heroOriginY = heroItem.high;
                result.heroQ1X = heroItem.q1W;
                result.heroQ1Y = heroItem.q1H;
                result.heroQ2X = heroItem.q2W;
                result.heroQ2Y = heroItem.q2H;
                result.heroQ3X = heroItem.q3W;
                result.heroQ3Y = heroItem.q3H;

                result.skinOriginX = temp.wideN;
                result.skinOriginY = temp.high;
                result.skinQ1X = temp.q1W;
                result.skinQ1Y = temp.q1H;
                result.skinQ2X = temp.q2W;
                result.skinQ2Y = temp.q2H;
                result.skinQ3X = temp.q3W;
                result.skinQ3Y = temp.q3H;

                result.imgTypeNormal = heroItem.imgtype;
                return result;
            }
        }
        return null;
    }
    /// <summary>
    /// 把有皮肤的英雄数量加在一起
    /// </summary>
    public int HeroHasNum()
    {
        // Counts which of twelve fixed hero ids have a system; added to HeroNoNum's result, it
        // always gives twelve.
        int num = 0;
        if (isHasHero(100100))//军刀猫
        {
            num = num + 1;
        }
        if (isHasHero(100200))//泰拉
        {
            num = num + 1;
        }
        if (isHasHero(100300))//牧场羊
        {
            num = num + 1;
        }
        if (isHasHero(100400))//丘比特
        {
            num = num + 1;
        }
        if (isHasHero(100500))//刺猬
        {
            num = num + 1;
        }
        if (isHasHero(100700))//狐妖
        {
            num = num + 1;
        }
        if (isHasHero(100800))//肥猫
        {
            num = num + 1;
        }
        if (isHasHero(100900))//呆呆镇
        {
            num = num + 1;
        }
        if (isHasHero(101000))//超级猪
        {
            num = num + 1;
        }
        if (isHasHero(101100))//大白猫
        {
            num = num + 1;
        }
        if (isHasHero(101200))//艾拉
        {
            num = num + 1;
        }
        if (isHasHero(101300))//多格七喜
        {
            num = num + 1;
        }
        return num;
    }
    /// <summary>
    /// 知道英雄没有皮肤的英雄数量加在一起
    /// </summary>
    public int HeroNoNum()
    {
        // Complement of HeroHasNum over the same twelve ids.
        int num = 0;
        if (!isHasHero(100100))//军刀猫
        {
            num = num + 1;
        }
        if (!isHasHero(100200))//泰拉
        {
            num = num + 1;
        }
        if (!isHasHero(100300))//牧场羊
        {
            num = num + 1;
        }
        if (!isHasHero(100400))//丘比特
        {
            num = num + 1;
        }
        if (!isHasHero(100500))//刺猬
        {
            num = num + 1;
        }
        if (!isHasHero(100700))//狐妖
        {
            num = num + 1;
        }
        if (!isHasHero(100800))//肥猫
        {
            num = num + 1;
        }
        if (!isHasHero(100900))//呆呆镇
        {
            num = num + 1;
        }
        if (!isHasHero(101000))//超级猪
        {
            num = num + 1;
        }
        if (!isHasHero(101100))//大白猫
        {
            num = num + 1;
        }
        if (!isHasHero(101200))//艾拉
        {
            num = num + 1;
        }
        if (!isHasHero(101300))//多格七喜
        {
            num = num + 1;
        }
        return num;
    }

    public void SetHeroSkinNew(int key)
    {
        // Clears the new flag on the first matching hero and persists it with saveLocal; an
        // unknown id does nothing.
        foreach (HeroSkinSystem temp in skinSystemList)
        {
            if (temp.getHeroId() == key)
            {
                temp.heroSkinNexusItem.isNew = false;
                temp.heroSkinNexusItem.saveLocal();
                break;
            }
        }
    }

    public int[] GetSpriteWDByHero(int key)
    {
        // Returns the array that seat builds from the nexus item's skinOriginX and skinOriginY, or
        // null for an unknown hero id.
        foreach (HeroSkinSystem temp in skinSystemList)
        {
            if (temp.getHeroId() == key)
            {
                seat seat1 = new seat();
                seat1.set(temp.heroSkinNexusItem.skinOriginX, temp.heroSkinNexusItem.skinOriginY);
                return seat1.getArray();
            }
        }
        return null;
    }

    public int getHasHeros()
    {
        // Counts configured heroes in the list, not heroes the player owns; it is 0 before
        // initData.
        return skinSystemList.Count;
    }
}
