/*
 * Looks up a skin's piece-synthesis config by id. The JSON table in Resources is parsed on the
 * first lookup and the list is kept for later calls.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>碎片合成表 (Resources/Config/SkinHeroPiece)</summary>
public class SkinHeroPieceDicManager : Singleton<SkinHeroPieceDicManager>
{
    private List<SkinHeroPieceDicItem> items;

    /// <summary>这个皮肤的合成配置, 不能合成为 null</summary>
    public SkinHeroPieceDicItem GetSkinHeroPieceDicItem(int skinId)
    {
        if (items == null)
        {
            items = JsonMapper.ToObject<List<SkinHeroPieceDicItem>>(Resources.Load<TextAsset>("Config/SkinHeroPiece").text);
        }
        // Returns the first row with that id, or null when none matches.
        return items.Find(i => i.id == skinId);
    }
}
