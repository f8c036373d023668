/*
 * Loads the box price table from Config/BoxLimit on the first lookup and finds a row by box id and
 * egg type together. A missing row gives null.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>宝箱价格表 (Resources/Config/BoxLimit)</summary>
public class BoxLimitDicManager : Singleton<BoxLimitDicManager>
{
    private List<BoxLimitDicItem> items;

    /// <summary>这个宝箱的价格, 没有为 null</summary>
    public BoxLimitDicItem GetBoxLimitDicItemOfBoxId(int boxId, int eggType)
    {
        if (items == null)
        {
            items = JsonMapper.ToObject<List<BoxLimitDicItem>>(Resources.Load<TextAsset>("Config/BoxLimit").text);
        }
        return items.Find(i => i.boxId == boxId && i.eggType == eggType);
    }
}
