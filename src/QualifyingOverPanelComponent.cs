/*
 * Drives the result panel shown after a qualifying match. Outside code fills it through
 * RefreshPanel (title, kills, score change, money, food count), RefreshSegment (score, segment
 * icon, progress bar, promotion effect), RefreshPlayerIcon (one icon per player, local player
 * first), RefreshMoreGame and RefreshGlodLimit. While the panel exists it listens for the global
 * touch event and uses it to close the reward tips that the two reward buttons open. Data comes
 * from shared singletons such as QualifyingDataManager, UserDataManager, TempNetData and
 * BattleManager. Returning home clears the UI stack, opens the start screen and resets the client
 * status to NONE.
 */
using UnityEngine;
using System.Collections.Generic;
using Qualifying;
using LitJson;
/// <summary>
/// 排位赛结算面板
/// </summary>
public class QualifyingOverPanelComponent : MonoBehaviour
{
    /// <summary>
    /// 标题
    /// </summary>
    [Tooltip("标题")]
    [SerializeField]
    private UILabel _title;
    /// <summary>
    /// 玩家Icon列表
    /// </summary>
    [SerializeField]
    [Tooltip("玩家Icon列表")]
    private List<QualifyingOverPlayerIconComponent> _playerIconList;
    /// <summary>
    /// 团队杀敌数
    /// </summary>
    [Tooltip("团队杀敌数")]
    [SerializeField]
    private UILabel _teamKilledNumber;
    /// <summary>
    /// 我的杀敌数
    /// </summary>
    [SerializeField]
    [Tooltip("我的杀敌数")]
    private UILabel _myKilledNumber;
    /// <summary>
    /// 积分变化
    /// </summary>
    [Tooltip("积分变化")]
    [SerializeField]
    private UILabel _sorceChange;
    /// <summary>
    /// 积分
    /// </summary>
    [Tooltip("积分")]
    [SerializeField]
    private UILabel _sorce;
    /// <summary>
    /// 金币
    /// </summary>
    [SerializeField]
    [Tooltip("金币")]
    private UILabel _money;
    /// <summary>
    /// 段位图标
    /// </summary>
    [SerializeField]
    [Tooltip("段位图标")]
    private UISprite _segmentIcon;
    /// <summary>
    /// 积分进度条
    /// </summary>
    [Tooltip("积分进度条")]
    [SerializeField]
    private UISprite _sorceProgressBar;
    /// <summary>
    /// 段位
    /// </summary>
    [SerializeField]
    [Tooltip("段位")]
    private UILabel _segment;
    /// <summary>
    /// 更多游戏推荐
    /// </summary>
    [SerializeField]
    [Tooltip("段位")]
    private MoreGameComponent _moreGameComponent;
    /// <summary>
    /// 金币节点
    /// </summary>
    [SerializeField]
    [Tooltip("金币节点")]
    private GameObject _goldNode;
    /// <summary>
    /// 宝石节点
    /// </summary>
    [Tooltip("宝石节点")]
    [SerializeField]
    private GameObject _DiamondNode;
    /// <summary>
    /// 返回首页节点
    /// </summary>
    [SerializeField]
    [Tooltip("返回首页节点")]
    private GameObject _backNode;
    /// <summary>
    /// 再来一局
    /// </summary>
    [SerializeField]
    [Tooltip("再来一局")]
    private GameObject _againNode;
    /// <summary>
    /// 奖励信息按钮节点
    /// </summary>
    [Tooltip("奖励信息按钮节点")]
    [SerializeField]
    private GameObject _rewardInfoButtonNode;
    /// <summary>
    /// 最大奖励信息按钮节点
    /// </summary>
    [SerializeField]
    [Tooltip("最大奖励信息按钮节点")]
    private GameObject _rewardMaxInfoButtonNode;
    /// <summary>
    /// 奖励信息
    /// </summary>
    [SerializeField]
    [Tooltip("奖励信息")]
    private GameObject _rewardInfoNode;
    /// <summary>
    /// 段位特效
    /// </summary>
    [Tooltip("段位特效")]
    [SerializeField]
    private GameObject _segmentParticle;
    /// <summary>
    /// 分数变化节点
    /// </summary>
    [Tooltip("分数变化节点")]
    [SerializeField]
    private GameObject _scoreChangeNode;
    /// <summary>
    /// 段位节点
    /// </summary>
    [SerializeField]
    [Tooltip("段位节点")]
    private GameObject _segmentNode;
    /// <summary>
    /// loading节点
    /// </summary>
    [SerializeField]
    [Tooltip("loading节点")]
    private GameObject _loadingNode;
    /// <summary>
    /// 金币信息节点
    /// </summary>
    [Tooltip("金币信息节点")]
    [SerializeField]
    private GameObject _glodInfoNode;
    /// <summary>
    /// 最大金币信息节点
    /// </summary>
    [SerializeField]
    [Tooltip("最大金币信息节点")]
    private GameObject _glodMaxInfoNode;
    /// <summary>
    /// 当前金币
    /// </summary>
    [Tooltip("当前金币")]
    [SerializeField]
    private UILabel _curLable;
    /// <summary>
    /// 最大金币
    /// </summary>
    [SerializeField]
    [Tooltip("最大金币")]
    private UILabel _maxLabel;
    /// <summary>
    /// 显示玩家buffer的列表
    /// </summary>
    List<FightPlayerBuffer> playerBuffer;
    /// <summary>
    /// Tracks whether _rewardInfoNode is showing and is changed only through SetVisibleTips, so
    /// OnTouch can skip work when the tips are already hidden.
    /// </summary>
    bool _isShowTips = false;

    private void Start()
    {
        // This listener is registered in Start and removed in OnDestroy, so the listener's
        // lifetime matches the panel's.
        EventDispatcher.instance.AddEventListener(EventNameList.eEventOnTouch, OnTouch);

        GzTK.eventOfGameOver();
    }

    private void OnDestroy()
    {
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventOnTouch, OnTouch);
        // Clears the atlas buffer when the panel is destroyed.
        GzLoadAtlasManager.Instance.ClearAtlasBuffer();
    }

    /// <summary>
    /// Any touch hides the reward tips while they are shown.
    /// </summary>
    void OnTouch(object data)
    {
        if (_isShowTips)
        {
            SetVisibleTips(false);
        }
    }
    /// <summary>
    /// 返回主页
    /// </summary>
    public void OnClickBackHome()
    {
        // Views, rewards and the UI stack are cleared before the start UI is created, so the start
        // screen is the only UI left.
        Singleton<RankManager>.Instance.clearAllView();

        Singleton<BattleManager>.Instance.resetReward();
        Singleton<AudioManager>.Instance.playButton();
        UIManager.PopAll();
        UIManager.CreateUI(UIType.UI_Start);

        Singleton<AdsManager>.Instance.showOpenScreenAds(AdsManager.OpenSceenState.BACK_HOME);
        // Setting the client status to NONE marks that no qualifying flow is active after leaving
        // the panel.
        Singleton<QualifyingDataManager>.Instance.CurClientStatus = QualifyingClientStatus.NONE;
    }
    /// <summary>
    /// 点击奖励按钮
    /// </summary>
    public void OnClickRewardInfo()
    {
        SetVisibleTips(true);
    }
    /// <summary>
    /// 点击奖励按钮
    /// </summary>
    public void OnClickRewardMaxInfo()
    {
        SetVisibleTips(true);
    }
    /// <summary>
    /// 刷新面板UI
    /// </summary>
    public void RefreshPanel(bool isLoading, bool isWin, int teamKilledNumber, int myKilledNumber, int sorceChange, int money, string changeValue)
    {
        // When isLoading is true, the score, segment and loading nodes keep their current state,
        // but every label below is still filled.
        if(isLoading == false)
        {
            _scoreChangeNode.SetActive(true);
            _segmentNode.SetActive(true);
            _loadingNode.SetActive(false);
        }
        _title.text = isWin ? "WIN" : "LOSE";
        _teamKilledNumber.text = teamKilledNumber.ToString();
        _myKilledNumber.text = myKilledNumber.ToString();
        _sorceChange.text = sorceChange.ToString();
        _money.text = money.ToString();
        // Unity's Find returns null for a missing path, so the .gameObject access throws if this
        // hierarchy changes.
        GameObject foodGO = transform.Find("bg/content/MyContainer/bg/foodNumSp").gameObject;
        if (changeValue != string.Empty)
        {
            foodGO.SetActive(true);
            int num = 0;
            List<PropVarDataItem> changeItems = Singleton<PropVarDataManger>.Instance.GetPropItemsFromPropStr(changeValue);
            // If several items have propId 700, the last one wins; if none has it, the label shows
            // 0.
            for (int i = 0; i < changeItems.Count; i++)
            {
                if(changeItems[i].propId == 700)
                {
                    num = changeItems[i].propNum;
                }
            }
            // The label shows the localized item name, two spaces, then the count.
            foodGO.transform.Find("num").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("exchange_item_700") + "  " + num + "";
        }
        else
        {
            foodGO.SetActive(false);
        }
    }
    /// <summary>
    /// 刷新段位
    /// </summary>
    public void RefreshSegment(int newScore)
    {
        // A score of 0 or below leaves every segment widget unchanged.
        if(newScore <= 0)
        {
            return;
        }
        QualifyingRankData segment = Singleton<QualifyingDataManager>.Instance.GetSegment(newScore);
        _sorce.text = newScore.ToString();
        _segmentIcon.spriteName = QualifyingConfig.GetSegmentIconName(segment.segment);
        _segment.text = Singleton<LanguageManager>.Instance.getLanguageByTID(QualifyingConfig.GetSegmentTid(segment.segment)) +segment.index;
        // The bar fill comes from QualifyingDataManager.GetScoreRate for the segment that the new
        // score falls in.
        _sorceProgressBar.fillAmount = Singleton<QualifyingDataManager>.Instance.GetScoreRate(segment);
        _sorceProgressBar.color = QualifyingConfig.GetSorceProgressBarColor(segment.segment);
        GzTK.TKEventOfValue("TKE_QUALIFYING_RANK_PER_BATTLE", "段位:" + QualifyingConfig.getSegmentChinese(segment.segment) + segment.index.ToString());
        // The stored score is the value that S2C_CreateTeam saved; when it is 0 or below, no
        // promotion effect is considered.
        if (Singleton<UserDataManager>.Instance.QualifyingScore <= 0)
        {
            return;
        }
        QualifyingRankData nowSegment = Singleton<QualifyingDataManager>.Instance.GetSegment(Singleton<UserDataManager>.Instance.QualifyingScore);
        // Only the segment tier is compared, not the index. A new tier of 3 against a stored tier
        // of 2 shows the effect, while a higher index in the same tier does not.
        if (segment.segment > nowSegment.segment)
        {
            _segmentParticle.SetActive(true);
        }
    }
    /// <summary>
    /// 刷新更多游戏推荐
    /// </summary>
    public void RefreshMoreGame()
    {
        if (_moreGameComponent == null) return;

        string pushCardJson = DeviceHelper.getResultInnerCardData();
        // A null result is logged and the recommendation is not shown.
        if (pushCardJson == null)
        {
            QualifyingNetManager.Instance.DebugLog("RefreshMoreGame", "getResultInnerCardData is null");
            return;
        }
        innerPushGameData pushData = JsonMapper.ToObject<innerPushGameData>(pushCardJson);
        if (pushData == null)
        {
            return;
        }
        // When either DeviceHelper check returns true, the recommendation stays hidden.
        if (DeviceHelper.isAppExsit(pushData.pkg_name) || DeviceHelper.isApplicationExsit(pushData.getJsonString()))
        {
            return;
        }
        _moreGameComponent.gameObject.SetActive(true);
        _moreGameComponent.Refresh(pushData);
        return;
    }
    /// <summary>
    /// 刷新Icon
    /// </summary>
    public void RefreshPlayerIcon(List<ScoreData> myScoreDataLists)
    {
        //首先对数据排序
        for (int i = 1; i < myScoreDataLists.Count; i++)
        {
            // The entry matching the local entity id is swapped into index 0. Example: [A, B, Me]
            // becomes [Me, B, A], so the first icon slot always shows the local player when that
            // player is present.
            if (myScoreDataLists[i].eid == Singleton<TempNetData>.Instance.entityId)
            {
                ScoreData temp = myScoreDataLists[0];
                myScoreDataLists[0] = myScoreDataLists[i];
                myScoreDataLists[i] = temp;
            }
        }
        //归纳skinId
        Dictionary<int, SkinItemConfig> skinDic = new Dictionary<int, SkinItemConfig>();

        List<SkinItemConfig> skinConfigList = Singleton<ConditionManager>.Instance.getSkinConfigItem();

        for (int i = 0; i < skinConfigList.Count; i++)
        {
            // Dictionary.Add throws if two skin configs share the same id.
            skinDic.Add(skinConfigList[i].id, skinConfigList[i]);
        }

        // The buffer list is loaded once and reused on later refreshes.
        if (playerBuffer == null)
        {
            playerBuffer = FightPlayerBufferManager.Instance.LoadBuffer("QUALIFY_BUFFER_KEY");
        }

        //刷新排位界面
        for (int i = 0; i < myScoreDataLists.Count; i++)
        {
            ScoreData scoreData = myScoreDataLists[i];
            // Entries beyond the number of icon slots are ignored.
            if (i >= _playerIconList.Count)
            {
                break;
            }
            QualifyingOverPlayerIconComponent playerIcon = _playerIconList[i];
            SkinItemConfig getSkinItem = null;
            // An entry whose icon value matches no skin config leaves that slot without a refresh.
            if (skinDic.TryGetValue(scoreData.icon, out getSkinItem))
            {
                // Buffers are matched by position after the reorder, and a missing buffer is
                // passed as null.
                if (playerBuffer.Count > i)
                {
                    playerIcon.Refresh(Utils.GetHeroIconName(getSkinItem.skinId), scoreData.name, scoreData.killed, playerBuffer[i]);
                }
                else
                {
                    playerIcon.Refresh(Utils.GetHeroIconName(getSkinItem.skinId), scoreData.name, scoreData.killed, null);
                }
             }
        }
    }


	/// <summary>
	/// 检查每日上线
	/// </summary>
	public void RefreshGlodLimit()
	{
		// The nodes and labels are updated in the callback, once the limit check reports whether
		// today's reward is over the limit.
		Singleton<GameOverGiftManager>.Instance.requestIfOverLimit(isOverLimit =>
			{
                _glodInfoNode.SetActive(!isOverLimit);
                _glodMaxInfoNode.SetActive(isOverLimit);
                _curLable.text = Singleton<BattleManager>.Instance.TodayTotalReward.ToString();
                _maxLabel.text = "/" + Singleton<BattleManager>.Instance.RewardMax.ToString();
			});
	}

    /// <summary>
    /// This is the only place that changes the tips state, which keeps the flag and the node's
    /// active state the same.
    /// </summary>
    void SetVisibleTips(bool isVisible)
    {
        _isShowTips = isVisible;
        _rewardInfoNode.SetActive(isVisible);
    }
}
