using UnityEngine;

/// <summary>结算界面的更多游戏推荐</summary>
public class MoreGameComponent : MonoBehaviour
{
    /// <summary>
    /// The title label.
    /// </summary>
    public UILabel title;

    /// <summary>
    /// Only the push data's title is shown.
    /// </summary>
    public void Refresh(innerPushGameData pushData)
    {
        title.text = pushData.title;
    }
}
