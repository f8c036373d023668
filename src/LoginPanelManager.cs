/*
 * Start screen. On Start it fills in the nickname, the localized start text, gold and diamonds. It
 * then listens for the home refresh event to redraw the currency labels, and removes the listener
 * in OnDestroy. Button handlers open other panels through UIManager.
 */
using UnityEngine;

/// <summary>开始界面</summary>
public class LoginPanelManager : MonoBehaviour
{
    /// <summary>昵称</summary>
    public UILabel inputLabel;
    /// <summary>开始按钮的文字</summary>
    public UILabel startLabel;
    public UILabel goldLabel;
    public UILabel diamondLabel;
    /// <summary>今天还能看的广告次数</summary>
    public UILabel vedioAdCountLabel;

    void Start()
    {
        inputLabel.text = Singleton<UserDataManager>.Instance.NickName;
        startLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("start_game");
        showGoldAndDiamondUI();
        // Added after the first draw. Later refreshes then come only from this event.
        EventDispatcher.instance.AddEventListener(EventNameList.eEventRefreshHomeGlodAndDiamond, onRefreshGlodAndDiamond);
    }

    void OnDestroy()
    {
        // Removing the same handler stops the dispatcher from calling a destroyed panel.
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventRefreshHomeGlodAndDiamond, onRefreshGlodAndDiamond);
    }

    void onRefreshGlodAndDiamond(object data)
    {
        showGoldAndDiamondUI();
    }

    /// <summary>显示金币和钻石</summary>
    public void showGoldAndDiamondUI()
    {
        // Reads the current values from UserDataManager each time, with no caching.
        goldLabel.text = Singleton<UserDataManager>.Instance.CoinNum.ToString();
        diamondLabel.text = Singleton<UserDataManager>.Instance.DiamondNum.ToString();
    }

    public void setVedioAdCount(int count)
    {
        // Shows the count as given, with no lower or upper limit.
        vedioAdCountLabel.text = count.ToString();
    }

    /// <summary>打开选择英雄界面</summary>
    public void openChooseHeroPanel()
    {
        UIManager.CreateUI(UIType.UI_ChooseHeroPanel);
    }

    /// <summary>打开今日活动界面</summary>
    public void openTimeActivityPanel()
    {
        UIManager.CreateUI(UIType.UI_TimeActivityPanel);
    }

    /// <summary>按当前模式开始联网游戏</summary>
    public void startOnlineGame()
    {
        Debug.Log("startOnlineGame " + GameLogic.ModeManager.getModeType());
    }
}
