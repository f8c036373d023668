/*
 * Tracks which store this panel shows, diamond by default or gold, and which panel to return to on
 * close. SetStoreType also sets the title text from the language table.
 */
using UnityEngine;

/// <summary>商店界面 (钻石或金币)</summary>
public class StorePanelManager : MonoBehaviour
{
    public UIType storeType = UIType.UI_DiamondStore;
    public UILabel title;
    /// <summary>关闭后回到的界面</summary>
    public UIType fromType;

    public void SetFromType(UIType type)
    {
        fromType = type;
    }

    public void SetStoreType(UIType type)
    {
        storeType = type;
        // Every type other than UI_GlodCoinStore gets the diamond title; title must be assigned
        // before this is called.
        title.text = Singleton<LanguageManager>.Instance.getLanguageByTID(type == UIType.UI_GlodCoinStore ? "store_gold" : "store_diamond");
    }
}
