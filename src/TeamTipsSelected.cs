/*
 * Tip dialog. setTips stores the tip number and shows its text from the language table, and
 * setButtonCallback stores the handler. OnButton then passes the stored tip number and the pressed
 * button's number to that handler.
 */
using UnityEngine;

/// <summary>购买提示框: 提示文字和按钮, 点按钮时回调 (tip 类型, 按钮序号)</summary>
public class TeamTipsSelected : MonoBehaviour
{
    public UIButton Button_ok;
    public UIButton Button_RtBy;
    public UIButton Button_Cancel;
    public UIButton Button_ZJBuy;
    public UIButton Button_FreeVido;
    public UIButton Button_Confirm;
    public UILabel tipsLabel;
    /// <summary>
    /// Stays 0 until setTips is called, and that 0 is what the callback receives.
    /// </summary>
    private int tips;
    private System.Action<int, int> callback;

    public void setTips(int tipField)
    {
        tips = tipField;
        // For example, tipField 3 looks up "team_tips_3".
        tipsLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("team_tips_" + tipField);
    }

    public void setButtonCallback(System.Action<int, int> buttonCallback)
    {
        callback = buttonCallback;
    }

    /// <summary>按钮的点击 (prefab 中按钮的 onClick 指向这里)</summary>
    public void OnButton(int button)
    {
        // With no callback set, the click is ignored.
        if (callback != null)
        {
            callback(tips, button);
        }
    }
}
