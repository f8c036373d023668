/*
 * Display and save record for one hero, also the base class of HeroSkinSingleItem.
 * HeroSkinServerData stores lists of it as JSON. saveLocal does not use this instance's fields. It
 * saves the full state held by HeroSkinManager.
 */
using System.Collections.Generic;

/// <summary>英雄 (或皮肤) 的显示数据; 保存时 skinList 为它的各个皮肤</summary>
public class HeroSkinNexusItem
{
    public int heroId;
    /// <summary>皮肤图的宽高</summary>
    public int skinOriginX;
    public int skinOriginY;
    /// <summary>是否新获得 (显示红点)</summary>
    public bool isNew;
    public bool _new;
    public EventState heroSkinEventState;
    /// <summary>
    /// Starts empty so that the save code can add skins straight away.
    /// </summary>
    public List<HeroSkinSingleItem> skinList = new List<HeroSkinSingleItem>();

    /// <summary>保存所有英雄的拥有状态</summary>
    public void saveLocal()
    {
        HeroSkinServerData.saveFromManager();
    }
}
