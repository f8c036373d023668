/*
 * Shows one floating tip at a time under the UI root. Any tip still on screen is destroyed first,
 * and the new one gets an AutoDestroy component with SHOW_TIME and the fade choice.
 */
using UnityEngine;

/// <summary>
/// 飘字提示: 同一时间只显示一条, 新的替换旧的, 显示 SHOW_TIME 秒后消失
/// </summary>
public class TipsManager : Singleton<TipsManager>
{
    public const float SHOW_TIME = 2f;
    private GameObject curTip;

    /// <param name="fadeOut">消失前是否渐隐</param>
    public void showTipOnce(string text, Vector3 pos, bool fadeOut = true)
    {
        // Unity's == reports an already removed tip as null, so only a tip still present is
        // destroyed here.
        if (curTip != null)
        {
            Destroy(curTip);
        }
        curTip = NGUITools.AddChild(UIManager.Root, Resources.Load<GameObject>(UIManager.PANEL_PATH + "TipsPanel"));
        curTip.transform.localPosition = pos;
        // The TipsPanel prefab must have a direct child named Label with a UILabel, or this line
        // throws.
        curTip.transform.Find("Label").GetComponent<UILabel>().text = text;
        AutoDestroy autoDestroy = curTip.AddComponent<AutoDestroy>();
        autoDestroy.destroyTime = SHOW_TIME;
        autoDestroy.fadeOut = fadeOut;
    }
}
