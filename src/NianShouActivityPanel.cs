using UnityEngine;

/// <summary>年兽活动界面</summary>
public class NianShouActivityPanel : MonoBehaviour
{
    /// <summary>
    /// The score label.
    /// </summary>
    public UILabel scoreLabel;

    public void SetData(NianShouData data)
    {
        // Shows the score as plain number text.
        scoreLabel.text = data.score.ToString();
    }
}
