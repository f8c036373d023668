/*
 * Fills one player's slot on the qualifying result panel, setting the hero head sprite from the
 * "heroHead" atlas, the name and the kill count.
 */
using UnityEngine;
/// <summary>
/// 排位赛结算面板显示的玩家信息
/// </summary>
public class QualifyingOverPlayerIconComponent : MonoBehaviour
{
    /// <summary>
    /// Icon
    /// </summary>
    [Tooltip("Icon")]
    [SerializeField]
    private UISprite _icon;
    /// <summary>
    /// 自己标记
    /// </summary>
    [SerializeField]
    [Tooltip("自己标记")]
    private UISprite _meMaker;
    /// <summary>
    /// 杀敌数
    /// </summary>
    [Tooltip("杀敌数")]
    [SerializeField]
    private UILabel _killedNumber;
    /// <summary>
    /// 名字
    /// </summary>
    [SerializeField]
    [Tooltip("名字")]
    private UILabel _name;

	/// <summary>
	/// 头像框
	/// </summary>
	[Tooltip("头像框")]
	[SerializeField]
	private UISprite borderSprite;
    /// <summary>
    /// 刷新
    /// </summary>
    public  void Refresh(string icon, string name, int killedNumber, FightPlayerBuffer playerBuffer)
    {
        GzLoadAtlasManager.Instance.SetHeadSprite(this._icon, icon, "heroHead");
        this._name.text = name;
        this._killedNumber.text = killedNumber.ToString();
        // The head border is set only when a buffer is given; with null, the previous border
        // stays.
        if (playerBuffer != null)
        {
            GzLoadAtlasManager.Instance.SetSpriteByBorderId(borderSprite, playerBuffer.borderId);

        }
    }

}
