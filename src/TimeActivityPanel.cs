/*
 * Drives a panel with two start buttons that share one launch path. Start binds each button's
 * click to a callback, which plays the button sound, records a game mode on GameLogic.ModeManager
 * and then asks the LoginPanelManager on the Start UI to start an online game. The two buttons
 * differ only in the mode they record: eOneLimited for the daily activity and eOneUnlimited for
 * the traditional stages. The return button plays the same sound and pops the UI stack.
 */
using UnityEngine;

/// <summary>
/// 今日活动界面
/// </summary>
public class TimeActivityPanel : MonoBehaviour
{
    /// <summary>
    /// Optional in the inspector: Start binds a click handler only if this reference is assigned.
    /// </summary>
    public UIButton timeStartGameBtn;       //正常今日活动开始
    public UIButton traditionStartGameBtn;   //正常传统关卡开始

    /// <summary>
    /// The label fields are filled with localized text by initUI; each one must be assigned before
    /// it runs.
    /// </summary>
    public UILabel normalTitleLabel;
    public UILabel normalInfoLabel;
    public UILabel normalBtnLabel;

    public UILabel testTitleLabel;
    public UILabel testInfoTitleLabel;
    public UILabel testInfoLabel;
    public UILabel testAlertLabel;
    public UILabel testBtnLabel;
    // Use this for initialization
    void Start()
    {
        ////正常今日活动开始按钮
        if (timeStartGameBtn)
            UIEventListener.Get(timeStartGameBtn.gameObject).onClick = timeGameControllButtonCallBack;
        ////正常传统关卡开始按钮
        if (traditionStartGameBtn)
            UIEventListener.Get(traditionStartGameBtn.gameObject).onClick = traditionGameControllButtonCallBack;
    }

    /// <summary>
    /// Looks up each text by its TID through LanguageManager; both start-button labels use the same
    /// "start_game" text.
    /// </summary>
    void initUI()
    {
        this.normalTitleLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("endless_mode");
        this.normalInfoLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("Traditional_mode");
        this.normalBtnLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("start_game");

        this.testTitleLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("championship_mode");
        this.testInfoTitleLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("test");
        this.testInfoLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("championship_info");
        this.testAlertLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("championship_end_time");
        this.testBtnLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("start_game");
    }

    /// <summary>
    /// 点击今日活动开始按钮
    /// </summary>
    /// <param name="obj"></param>
    public void timeGameControllButtonCallBack(GameObject obj)
    {
        // Clicks routed through UIEventListener pass the clicked object, so a null argument means
        // nothing was clicked and the handler does nothing.
        if (obj != null)
        {
            Singleton<AudioManager>.Instance.playButton();
            // The mode is recorded before the start call below, so the launch happens with the
            // limited mode already set.
            GameLogic.ModeManager.setModeType(EModeType.eOneLimited);
            loginPanelStartOnlineGame();
        }
    }

    /// <summary>
    /// 点击传统关卡按钮
    /// </summary>
    /// <param name="obj"></param>
    public void traditionGameControllButtonCallBack(GameObject obj)
    {
        if (obj != null)
        {
            Singleton<AudioManager>.Instance.playButton();
            // This is the only difference from the daily-activity handler: the unlimited mode is
            // recorded here.
            GameLogic.ModeManager.setModeType(EModeType.eOneUnlimited);
            loginPanelStartOnlineGame();
        }
    }
    /// <summary>
    /// 开启游戏
    /// </summary>
    private void loginPanelStartOnlineGame()
    {
        // If the Start UI is not found, or it has no LoginPanelManager, the click ends silently
        // and no game starts.
        GameObject startPanel = UIManager.GetUI(UIType.UI_Start);
        if (startPanel)
        {
            LoginPanelManager loginPanel = startPanel.GetComponent<LoginPanelManager>();
            if (loginPanel)
            {
                loginPanel.startOnlineGame();
            }
        }
    }

    /// <summary>
    /// 返回按钮
    /// </summary>
    public void OnReturnBtnClick()
    {
        Singleton<AudioManager>.Instance.playButton();
        // The sound plays first, then this panel is left for the previous menu.
        UIManager.PopUI(); //返回上一级菜单
    }
    // Update is called once per frame
    void Update()
    {
    }
}
