/*
 * Keeps the player's prop counts in memory, keyed by prop id, and loads the prop config table from
 * the Config/PropDic text resource on the first config lookup. Every server prop string goes
 * through GetPropItemsFromPropStr. InitDataFromHttp40 and HandleReceiveReward overwrite counts
 * with the totals it returns. RefreshAllPropStr instead adds the parsed numbers onto the current
 * counts.
 */
using System.Collections.Generic;

/// <summary>
/// 道具数据: 服务器发来的道具串为 "id:数量,id:数量"
/// </summary>
public class PropVarDataManger : Singleton<PropVarDataManger>
{
    /// <summary>
    /// Holds only ids the server has mentioned; an id never seen is read as 0 by
    /// GetPropVarCountOfPropId.
    /// </summary>
    private Dictionary<int, int> props = new Dictionary<int, int>();
    private List<PropDicItem> propDic;

    /// <summary>道具表中的配置, 没有为 null</summary>
    public PropDicItem GetPropDicItem(int propId)
    {
        if (propDic == null)
        {
            // Parsed once per manager; later lookups reuse the list, and each lookup is a linear
            // Find over it.
            propDic = LitJson.JsonMapper.ToObject<List<PropDicItem>>(UnityEngine.Resources.Load<UnityEngine.TextAsset>("Config/PropDic").text);
        }
        return propDic.Find(p => p.id == propId);
    }

    /// <summary>解析道具串, 同一道具可以出现多次</summary>
    public List<PropVarDataItem> GetPropItemsFromPropStr(string propStr)
    {
        List<PropVarDataItem> items = new List<PropVarDataItem>();
        // RemoveEmptyEntries drops blank parts, so null or "" gives an empty list and "3:5,,4:1"
        // gives two items.
        foreach (string part in (propStr ?? string.Empty).Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            // A part without ':' makes pair[1] throw IndexOutOfRangeException, and non-integer
            // text makes int.Parse throw FormatException; items parsed before the bad part are
            // lost with the exception.
            string[] pair = part.Split(':');
            PropVarDataItem item = new PropVarDataItem();
            item.propId = int.Parse(pair[0]);
            item.propNum = int.Parse(pair[1]);
            items.Add(item);
        }
        return items;
    }

    /// <summary>这个道具和数量, 没有时为 null</summary>
    public PropVarDataItem GetPropVarDataItemOfPropId(int propId)
    {
        int num;
        // An absent id gives null here, while GetPropVarCountOfPropId gives 0 for the same case.
        if (!props.TryGetValue(propId, out num))
        {
            return null;
        }
        // A new object is built on each call, so changing its propNum does not change the stored
        // count.
        PropVarDataItem item = new PropVarDataItem();
        item.propId = propId;
        item.propNum = num;
        return item;
    }

    /// <summary>按变化量 (道具串) 加减道具</summary>
    public void RefreshAllPropStr(string changeValue)
    {
        foreach (PropVarDataItem item in GetPropItemsFromPropStr(changeValue))
        {
            // Repeated ids accumulate in order: with 10 stored, "3:5,3:-2" leaves 13; nothing
            // stops a count going negative.
            props[item.propId] = GetPropVarCountOfPropId(item.propId) + item.propNum;
        }
    }

    public int GetPropVarCountOfPropId(int propId)
    {
        int num;
        return props.TryGetValue(propId, out num) ? num : 0;
    }

    /// <summary>收到奖励: finalValue 是奖励后每种道具的总数</summary>
    public void HandleReceiveReward(string changeValue, string finalValue)
    {
        InitDataFromHttp40(finalValue);
    }

    /// <summary>按服务器给的总数 (道具串) 设置道具</summary>
    public void InitDataFromHttp40(string finalValue)
    {
        foreach (PropVarDataItem item in GetPropItemsFromPropStr(finalValue))
        {
            // Ids missing from the string keep their old counts; for a repeated id the last
            // occurrence wins.
            props[item.propId] = item.propNum;
        }
    }
}
