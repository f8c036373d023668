/*
 * Parses the hero and skin configuration from the Config/HeroSkinHgoods text asset with LitJson,
 * once, on the first read of instance. After that it serves the skin list and finds heroes by id.
 * Public field names must match the JSON keys, or those values stay at their defaults.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>英雄和皮肤配置 (Resources/Config/HeroSkinHgoods)</summary>
public class HeroSkinHgoods
{
    private static HeroSkinHgoods _instance;

    public static HeroSkinHgoods instance
    {
        get
        {
            if (_instance == null)
            {
                // Parsed on first access only. Later reads return the same object, even if the
                // asset changes.
                _instance = JsonMapper.ToObject<HeroSkinHgoods>(Resources.Load<TextAsset>("Config/HeroSkinHgoods").text);
            }
            return _instance;
        }
    }

    public string Description;
    /// <summary>
    /// Starts as an empty list, so a config without the key still gives an empty list rather than
    /// null.
    /// </summary>
    public List<HeroJsonInformationItem> heroList = new List<HeroJsonInformationItem>();
    public List<HeroSkinHgoodsItem> skinList = new List<HeroSkinHgoodsItem>();

    public List<HeroSkinHgoodsItem> getList()
    {
        // Returns the live list, not a copy.
        return skinList;
    }

    /// <summary>没有这个英雄时为 null</summary>
    public HeroJsonInformationItem getHeroInformationById(int id)
    {
        // If ids repeat, the first match in config order is returned.
        return heroList.Find(h => h.id == id);
    }
}
