/*
 * Keeps one tab's panel type, egg type, box ID and data item, shows the item's name through the
 * language manager, and shows or hides the selection sprite when asked; setting the egg type or
 * box ID alone changes nothing on screen.
 */
using UnityEngine;

/// <summary>扭蛋界面左边的宝箱页签</summary>
public class ViewEggActivityBtnItem : MonoBehaviour
{
    public int panelType;
    public int eggType = ViewEggActivityPanel.EGG_TYPE_DEFAULT;
    public int boxID;
    public BoxEggActivityVarItem boxEggActivityVarItem;
    public UILabel normalBtnName;
    /// <summary>选中时的底图</summary>
    public GameObject selectedSp;

    public void setEggType(int type)
    {
        eggType = type;
    }

    public void setBoxID(int id)
    {
        boxID = id;
    }

    public void SetCurBtnDesc(BoxEggActivityVarItem item)
    {
        boxEggActivityVarItem = item;
        // item.name is passed as a text ID, so a null item throws before the label changes.
        normalBtnName.text = Singleton<LanguageManager>.Instance.getLanguageByTID(item.name);
    }

    public void SetBtnSp(bool isSelected)
    {
        selectedSp.SetActive(isSelected);
    }
}
