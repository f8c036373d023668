/*
 * Fills one reward slot with a prop's icon and count, using the exchanged prop instead when one is
 * given, and on reset clears the slot and hides it.
 */
using UnityEngine;

/// <summary>奖励界面中的一个奖励格子</summary>
public class ViewMakeEggItem : MonoBehaviour
{
    public int index;
    public UISprite icon;
    public UILabel numLabel;

    /// <summary>显示奖励 (换成了其他道具时显示换成的道具)</summary>
    public void SetCurProp(PropVarDataItem prop, PropVarDataItem exchange, int i)
    {
        index = i;
        PropVarDataItem shown = exchange != null ? exchange : prop;
        PropDicItem dic = shown.GetPropDicItem();
        // Without a dictionary entry the prop ID itself becomes the sprite name, so ID 1005 gives
        // sprite "1005".
        icon.spriteName = dic != null ? dic.propSprite : shown.propId.ToString();
        numLabel.text = "x" + shown.propNum;
        gameObject.SetActive(true);
    }

    /// <summary>回到没有奖励的样子</summary>
    public void SetOldGameObjectSta()
    {
        icon.spriteName = string.Empty;
        numLabel.text = string.Empty;
        gameObject.SetActive(false);
    }
}
