/*
 * Shows the first-charge reward text and remembers which panel to return to; the caller sets both
 * after creating the panel.
 */
using UnityEngine;

/// <summary>首充奖励界面</summary>
public class UIFirstChargePanel : MonoBehaviour
{
    public UILabel rewardLabel;
    /// <summary>关闭后回到的界面</summary>
    public UIType fromUIType;

    public void setDataToPanel(FirstChargeRewardData data)
    {
        rewardLabel.text = data.rewardValue;
    }

    public void setFromeUIType(UIType type)
    {
        fromUIType = type;
    }
}
