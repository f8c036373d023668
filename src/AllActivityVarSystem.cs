/*
 * Loads the activity list from the Config/ActivityConfig JSON on the first request and finds
 * entries by id. The constants are the ids that other classes look up.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>所有活动 (Resources/Config/ActivityConfig)</summary>
public class AllActivityVarSystem : Singleton<AllActivityVarSystem>
{
    /// <summary>双旦, 扭蛋宝箱, 新年, 年兽</summary>
    public const int DOUBLE_EGG = 1, EGG_BOX = 2, NEW_YEAR = 3, NIAN_SHOU = 4;

    private List<AllActivityVarItem> items;

    public List<AllActivityVarItem> GetAllItems()
    {
        if (items == null)
        {
            // Parsed once. Later calls return the same list object, so any change to it is seen by
            // every caller.
            items = JsonMapper.ToObject<List<AllActivityVarItem>>(Resources.Load<TextAsset>("Config/ActivityConfig").text);
        }
        return items;
    }

    /// <summary>这个 id 的活动, 没有为 null</summary>
    public AllActivityVarItem GetAllActivityVarItemOfKey(int activityId)
    {
        // Find returns the first match, so if an id appears twice, the later entry is never
        // returned.
        return GetAllItems().Find(i => i.ActivityId == activityId);
    }
}
