/*
 * Reads the egg-box table from Config/BoxEgg once. It answers whether the egg-box and double-egg
 * activities are open and whether a box still has ad or coin draws. Open state comes from
 * AllActivityVarSystem by activity id. Boxes are keyed by box id and egg type together.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>扭蛋宝箱活动 (Resources/Config/BoxEgg)</summary>
public class BoxEggActivityVarSystem : Singleton<BoxEggActivityVarSystem>
{
    private List<BoxEggActivityVarItem> items;

    /// <summary>扭蛋宝箱活动开放时为 1</summary>
    public int boxIsActive
    {
        // Looks up the EGG_BOX entry on every read; if the config has no such entry, the null
        // result makes this throw.
        get { return Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(AllActivityVarSystem.EGG_BOX).IsActivityOpen() ? 1 : 0; }
    }

    /// <summary>双旦扭蛋是否开放</summary>
    public bool IsDoubleEggOpen()
    {
        return Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(AllActivityVarSystem.DOUBLE_EGG).IsActivityOpen();
    }

    public List<BoxEggActivityVarItem> GetAllBoxVarItems()
    {
        if (items == null)
        {
            items = JsonMapper.ToObject<List<BoxEggActivityVarItem>>(Resources.Load<TextAsset>("Config/BoxEgg").text);
        }
        return items;
    }

    /// <summary>这个宝箱, 没有为 null</summary>
    public BoxEggActivityVarItem GetBoxEggActivityVarItemOfBoxId(int boxId, int eggType)
    {
        return GetAllBoxVarItems().Find(i => i.boxId == boxId && i.eggType == eggType);
    }

    /// <summary>这个宝箱今天还有广告或金币扭蛋次数</summary>
    public bool HasAdvAndCoinNums(int eggType, int boxId)
    {
        BoxEggActivityVarItem item = GetBoxEggActivityVarItemOfBoxId(boxId, eggType);
        // The lookup takes boxId first, so the arguments are swapped. A missing box counts as
        // having no draws. Either counter above zero is enough: advNum 0 and coinNum 2 gives true.
        return item != null && (item.advNum > 0 || item.coinNum > 0);
    }
}
