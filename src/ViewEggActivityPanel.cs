/*
 * Drives an NGUI gacha panel where the player spends egg tokens, watched ads or coins to draw one
 * or ten rewards from several activity boxes. Awake finds every widget by hierarchy path, loads
 * the reward panel prefab and builds one tab per box; Start then opens the first tab that still
 * has ad draws, or tab 0. Selecting a tab writes the static eggNumType (box id) and curEggType
 * (default or pet), and every later table lookup, request and skin choice is keyed on that pair. A
 * draw plays a short button rotation whose finish callback sends the HTTP request; the response
 * updates props and counters and ends the animator, EndAniLogic defers to AniOverBackCall, which
 * re-reads the stored response to fill the reward slots, and a delayed call re-enables closing and
 * the repeat buttons. When tokens or coins run short a purchase panel opens instead, a successful
 * purchase replays the draw, and lastUseEggType records which kind of draw "one more" repeats.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using System.Collections;
using System;
using System.Xml.Serialization;

public class ViewEggActivityPanel : MonoBehaviour
{
    //true=新的播放动画方式，false=旧的播放动画方式
    public const bool NewAniEffectLogic = true;

    /// <summary>
    /// Kind of the last single draw, read by OneEggClickLogicNew and AddCloseRewardBtnEventLogic: 1
    /// token, 2 ad, 3 coin. It starts at 0, which matches no case in OneEggClickLogicNew, so a
    /// repeat does nothing until some draw or shortage path has set it.
    /// </summary>
    public int lastUseEggType;
    /// <summary>
    /// Values of curEggType. The egg type picks the request endpoint (default or pet egg) and,
    /// through getUseEggPropID, which token prop is spent and displayed.
    /// </summary>
    public const int EGG_TYPE_DEFAULT = 1;
    public const int EGG_TYPE_PET = 2;
    /// <summary>
    /// The UI references from here down are reassigned by InitUI from fixed transform paths, so
    /// values set in the inspector are overwritten at Awake.
    /// </summary>
    public UIButton closeBtn;
    public UILabel diamoindLb;
    public UILabel coinLb;
    public UILabel niuEggLb;
    public GameObject oneEggBtn;
    public UILabel oneEggBtnLabel;
    public GameObject adsEggBtn;
    public GameObject tenEggBtn;
    public UILabel tenEggBtnLabel;
    public UILabel lastAdsNum;
    public UILabel lastNumsOfAdsOrCoinLb;
    public UILabel adsOrCoinDescLb;

    /// <summary>
    /// Skin ids stored in curPanelType. PET_DEFAULT_PANEL and PET_HIGH_PANEL share the values 1 and
    /// 2 with PINK_PANEL and BLUE_PANEL; InitBoxType gives pet tabs BLUE_PANEL.
    /// </summary>
    public const int PINK_PANEL = 1;
    public const int BLUE_PANEL = 2;
    public const int NEW_YEAR_PANEL = 3;
    public const int PET_DEFAULT_PANEL = 1;
    public const int PET_HIGH_PANEL = 2;

    /// <summary>
    /// Chooses the background textures and sprites, the light style (blue or not), the
    /// activity-time display and, for default eggs, the left texture name. It is only changed
    /// through setCurPanelType.
    /// </summary>
    public int curPanelType = PINK_PANEL;
    public GameObject limitViewEggBtnItemGo;
    public GameObject longViewEggBtnItemGo;
    public GameObject newYearBtnItenGo;
    public GameObject viewScrollView;
    public GameObject rewardPanel;

    public GameObject oneGetPanel;


    /// <summary>
    /// Box id of the selected tab. Together with curEggType it forms the (boxId, eggType) key for
    /// BoxLimitDicManager and BoxEggActivityVarSystem lookups and is sent as "boxId" in draw
    /// requests. It is static, so its value outlives a closed panel instance until the next tab
    /// click.
    /// </summary>
    public static int eggNumType;

    public Animator gameAni;
    public GameObject gameAllBall;
    /// <summary>
    /// The most recent successful draw response. It is kept because the reward slots are filled
    /// only after the animation ends, when AniOverBackCall and ShowRewardIcon parse it again.
    /// </summary>
    private NetData curNetData;

    public GameObject coinEggGo;
    public UILabel coinEggNumLb;

    public GameObject buyEggNumsPanel;
    public GameObject closeBtnOfBuyPanel;
    public UILabel lessEggNums;
    public UILabel needDiamondNums;
    public GameObject buyEggCoinBtn;
    /// <summary>
    /// Diamonds granted for watching an ad from the diamond-shortage path. Start replaces the
    /// default of 10 with UserDataManager.adDiamondNum whenever that value is nonzero.
    /// </summary>
    public int watchAdRewadDiamondNum = 10;

    public GameObject goBuyBtn;
    public UILabel goBuyLabel;
    public UIButton oneEggAgainBtn;
    public UIButton tenEggAgainBtn;
    public UILabel oneEggAgainLab;
    public UILabel tenEggAgainLab;
    public GameObject lockPanel;

    public GameObject oneRewardEffect;
    public GameObject tenRewardEffect;

    /// <summary>
    /// Draw size (1 or 10) that opened the purchase panel. After a successful purchase BuyShopLogic
    /// uses it to replay either the single or the ten draw.
    /// </summary>
    public int click_need_to_niu_num = 1;
    /// <summary>
    /// Token count sent as "num" by BuyEggCoinLogic. Only the diamond branch of OpenBuyEggCoinPanel
    /// writes it, so a coin-shortage panel keeps the value from the previous diamond panel.
    /// </summary>
    public int needToBuyEggNums = 0;
    public UILabel oneEggNeedNumLb;
    public UILabel tenEggNeedNumLb;
    public GameObject goNextPanelBtn;

    public UISprite limitBg;
    public GameObject limitLeftPanel;
    public GameObject longLeftPanel;
    public GameObject limitRightPanel;
    public UITexture eggTex;
    public UISprite eggbottonBgSp;
    public UISprite eggBottonBgMiddleSp;
    public GameObject rateDesButton;
    public GameObject rateDesPanel;
    public GameObject longRingtPanel;
    public UILabel titleLabel;
    public UISprite broadCastBg;
    public UILabel broadLabel;
    /// <summary>
    /// Where the current video ad was started from, LOOK_ADS_FROMEGG or LOOK_ADS_FROM_LESS_DIAMOND.
    /// OnVideoAdComplete branches on it to either run an ad draw or grant diamonds; being static,
    /// it keeps its last value across panels.
    /// </summary>
    public static int lookAdsFrom;
    /// <summary>
    /// Per-class ad click and failure tracking; AdsEggLogic and OnResponseVedioState record clicks
    /// under this class's type name, and setIsFail decides whether a failure is reported.
    /// </summary>
    private GzAdEventSta adEvent = GzAdEventSta.Instance();
    public const int LOOK_ADS_FROMEGG = 1;
    public const int LOOK_ADS_FROM_LESS_DIAMOND = 2;
    /// <summary>
    /// Remaining daily ad views as returned by the video-count request; passed on to the login UI
    /// after a diamond grant.
    /// </summary>
    public int leftAdWatchNum = 0;

    public GzLightManager lightManager;
    public UILabel openTimeLb;
    public GameObject activityTimeTip;

    public GameObject adsReddot;

    /// <summary>
    /// Tab whose highlight is currently on, so ClickBoxTypeLogic can switch the old one off when
    /// another tab is chosen.
    /// </summary>
    public ViewEggActivityBtnItem lastViewEggBtnItem;

    /// <summary>
    /// Egg type of the selected tab, static like eggNumType. At Awake it may still hold the type of
    /// a tab chosen in an earlier panel instance.
    /// </summary>
    public static int curEggType = EGG_TYPE_DEFAULT;

    /// <summary>
    /// The order matters: InitUI must run first because the refresh calls write to labels it looks
    /// up, and InitBoxType must fill allBtnItems before Start's openFirstEggLogic indexes into it.
    /// </summary>
    void Awake()
    {
        InitUI();

        RefreshCoinAndDiamondNum();

        RefreshNiuEggNum();

        InitBoxType();

        // The light manager is found here rather than in InitUI; refreshLight needs it, and at
        // this point curPanelType still holds its default PINK_PANEL, so the non-blue light is
        // set.
        lightManager = transform.Find("AllGo/leftPanel/lightmanager").GetComponent<GzLightManager>();
        refreshLight();
    }

    /// <summary>
    /// 动态加载大预制体,降低打包体积
    /// </summary>
    void LoadBigPrefab()
    {
        // The reward panel prefab is instantiated under AllGo at runtime. The rename gives it the
        // exact name that InitUI looks up right after this call, including the child paths oneGo/0
        // and tenGo/0..9 used later.
        GameObject oneRewardPanelGo = Resources.Load("UIPanels/getOneRewardPanel") as GameObject;
        GameObject oneRewardPanalparentGo = this.gameObject.transform.Find("AllGo").gameObject;
        GameObject oneRewardPanel = NGUITools.AddChild(oneRewardPanalparentGo, oneRewardPanelGo);
        oneRewardPanel.gameObject.name = "getOneRewardPanel";
    }

    // Use this for initialization
    void Start()
    {
        // Resets adEvent's failure state before any ad can be requested from this panel.
        adEvent.clearFail();
        openFirstEggLogic();

        // Example: adDiamondNum 0 keeps the inspector value of 10; adDiamondNum 20 makes an ad on
        // the diamond-shortage path grant 20.
        watchAdRewadDiamondNum = (Singleton<UserDataManager>.Instance.adDiamondNum == 0 ? watchAdRewadDiamondNum : Singleton<UserDataManager>.Instance.adDiamondNum);
    }


    /// <summary>
    /// 默认情况下，打开当前奖池
    /// </summary>
    private void openFirstEggLogic()
    {

        // When the platform supports video ads, the first tab in list order whose box still has
        // advNum above 0 is opened. Example: tabs [box A with advNum 0, box B with advNum 3] open
        // tab 1. Otherwise tab 0 opens, so allBtnItems must not be empty.
        if (GzAdManager.IsSupportVedioAd())
        {
            //优先到有广告的奖池
            for (int i = 0; i < allBtnItems.Count; i++)
            {
                if (this.curTypeRemainAd(i))
                {
                    UnityEngine.Debug.LogError("由上至下,第" + i + "个标签页有广告,显示");
                    ClickBoxTypeLogic(this.allBtnItems[i].gameObject);
                    return;
                }
            }
        }
        //都没有 显示第一个标签页
        ClickBoxTypeLogic(this.allBtnItems[0].gameObject);
        
    }

    /// <summary>
    /// 判断第几个按钮上有广告
    /// </summary>
    /// <param name="index">Index.</param>
    public bool curTypeRemainAd(int index)
    {
        // Reads the ad draws left for the tab's (boxID, eggType) pair from the activity var
        // system; any positive count counts as having ads.
        int eggType = this.allBtnItems[index].eggType;
        int boxId = this.allBtnItems[index].boxID;
        int advNum = Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(boxId, eggType).advNum;
        if (advNum > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 
    ///    首先检查有没有默认金扭蛋道具
    ///     打开默认金扭蛋界面
    ///     
    ///     如果没有
    ///     检查有没有青铜扭蛋道具
    ///     如果有的话打开青铜扭蛋界面
    ///     
    ///     没有的话检查有没有黄金扭蛋道具
    ///     
    ///     如果有的话打开黄金扭蛋界面
    ///     
    ///     如果都没有的话就打开默认金扭蛋界面
    /// </summary>
    private void openFirstEggLogicOld()
    {
        // The three ids only set the number of passes; inside the loop the item is set per pass
        // index.
        int[] tempTypeArr = new int[]{ 500, 501, 502 };

        UnityEngine.Debug.LogError("openFirstEggLogic==================");
        PropVarDataItem item = null;
        for (int i = 0; i < tempTypeArr.Length; i++)
        {
            item = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(this.getUseEggPropID());
            // Pass 0 forces the item to null so it is skipped; passes 1 and 2 build an item with
            // propNum 1, so the count check below passes on both.
            if (i == 0)
            {//金扭蛋，强行判断
                item = null;
            }
            else if (i == 1)
            {//青铜扭蛋强行判断
                item = new PropVarDataItem();
                item.propNum = 1;
            }
            else if (i == 2)
            {//黄金扭蛋，强行判断
                item = new PropVarDataItem();
                item.propNum = 1;
            }
            if (item == null)
            {
                continue;
            }

            if (item.propNum > 0)
            {//检查扭蛋道具数量
                if (i == 0)
                {//一般扭蛋页面
                    ClickBoxTypeLogic(this.allBtnItems[0].gameObject);
                }
                else
                {
                    for (int k = 0; k < allBtnItems.Count; k++)
                    {

                        // On pass 1 tab 1 opens only if it is pet box 1, on pass 2 tab 2 opens
                        // only if it is pet box 2; if neither matches, the fallback after the loop
                        // opens tab 0.
                        if (this.allBtnItems[i].eggType == EGG_TYPE_PET)
                        {
                            if (this.allBtnItems[i].boxID == 1 && i == 1)
                            {
                                ClickBoxTypeLogic(this.allBtnItems[i].gameObject);
                                return;
                            }

                            if (this.allBtnItems[i].boxID == 2 && i == 2)
                            {
                                ClickBoxTypeLogic(this.allBtnItems[i].gameObject);
                                return;
                            }
                        }
                    }

                }
            }
        }
        //显示第一个父项
        ClickBoxTypeLogic(this.allBtnItems[0].gameObject);
    }

    public void InitUI()
    {
        // Every widget is found by a fixed hierarchy path, so renaming or moving a node in the
        // prefab makes the matching Find return null and InitUI fail. Each onClick is assigned
        // with =, replacing any handler already set on that object.
        closeBtn = this.gameObject.transform.Find("AllGo/CloseBtn").GetComponent<UIButton>();
        UIEventListener.Get(closeBtn.gameObject).onClick = this.ClosePanelLogic;

        diamoindLb = this.gameObject.transform.Find("AllGo/home_diamond/diamond_label").GetComponent<UILabel>();
        coinLb = this.gameObject.transform.Find("AllGo/home_gold/gold_label").GetComponent<UILabel>();

        niuEggLb = this.gameObject.transform.Find("AllGo/home_eggCoin/eggCoin_label").GetComponent<UILabel>();
        // The token icon uses getUseEggPropID for the static curEggType as it stands at Awake;
        // RefreshEggCoinIcon redraws it once a tab is chosen.
        GzLoadAtlasManager.Instance.SetAtlasAndSprite(this.transform.Find("AllGo/home_eggCoin/eggCoin_sprite").GetComponent<UISprite>(), "heroHead",
            this.getUseEggPropID().ToString(), string.Empty);

        this.oneEggBtn = this.gameObject.transform.Find("AllGo/buttons/OneEggBtn").gameObject;
        UIEventListener.Get(this.oneEggBtn.gameObject).onClick = this.OneEggClickLogic;
        this.tenEggBtn = this.gameObject.transform.Find("AllGo/buttons/TenEggBtn").gameObject;
        UIEventListener.Get(this.tenEggBtn.gameObject).onClick = this.TenEggClickLogic;
        this.tenEggBtnLabel = this.transform.Find("AllGo/buttons/tenEggBtnLabel").GetComponent<UILabel>();
        this.tenEggBtnLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("ten_egg_btn_label");

        this.adsEggBtn = this.gameObject.transform.Find("AllGo/buttons/AdsEggBtn").gameObject;
        // On the ad button this label shows the remaining ad or coin draws, depending on which
        // mode RefreshAdsNum picks.
        this.lastNumsOfAdsOrCoinLb = this.adsEggBtn.gameObject.transform.Find("lastNum").GetComponent<UILabel>();

        this.adsOrCoinDescLb = this.transform.Find("AllGo/buttons/adsEggBtnLabel").GetComponent<UILabel>();


        UIEventListener.Get(this.adsEggBtn.gameObject).onClick = this.LookAdsClickLogic;
        this.lastAdsNum = this.gameObject.transform.Find("AllGo/buttons/adsEggDesc/eggNum").GetComponent<UILabel>();
        this.lastAdsNum.text = Singleton<LanguageManager>.Instance.getLanguageByTID("reset_every_day");
        this.coinEggGo = this.gameObject.transform.Find("AllGo/buttons/adsEggDesc/coinNum").gameObject;
        this.coinEggNumLb = this.gameObject.transform.Find("AllGo/buttons/adsEggDesc/coinNum/num").GetComponent<UILabel>();

        // Three hidden tab templates; InitBoxType clones one of them per box according to its id
        // and egg type.
        this.limitViewEggBtnItemGo = this.gameObject.transform.Find("AllGo/rightPanel/bottonPanel/viewEggBtnItem").gameObject;
        this.longViewEggBtnItemGo = this.gameObject.transform.Find("AllGo/rightPanel/bottonPanel/longviewEggBtnItem").gameObject;
        this.newYearBtnItenGo = this.gameObject.transform.Find("AllGo/rightPanel/bottonPanel/newYearEggBtnItem").gameObject;
        this.viewScrollView = this.gameObject.transform.Find("AllGo/allEggType").gameObject;

        // Must run before the rewardPanel lookup below, which finds the instance this call
        // creates.
        LoadBigPrefab();

        this.rewardPanel = this.gameObject.transform.Find("AllGo/getOneRewardPanel").gameObject;
        this.oneGetPanel = this.gameObject.transform.Find("AllGo/getOneRewardPanel/oneGo").gameObject;

        gameAni = this.transform.Find("AllGo/rightPanel/topPanel/eggAni").GetComponent<Animator>();
        gameAllBall = this.transform.Find("AllGo/rightPanel/topPanel/eggPanel").gameObject;

        // The repeat buttons live inside the reward panel and stay hidden until
        // AddCloseRewardBtnEventLogic shows them.
        this.oneEggAgainBtn = this.transform.Find("AllGo/getOneRewardPanel/oneEggAgainBtn").GetComponent<UIButton>();
        UIEventListener.Get(this.oneEggAgainBtn.gameObject).onClick = this.AgainOneEggLogic;
        this.tenEggAgainBtn = this.transform.Find("AllGo/getOneRewardPanel/tenEggAgainBtn").GetComponent<UIButton>();
        UIEventListener.Get(this.tenEggAgainBtn.gameObject).onClick = this.AgainEggTenLogic;
        this.oneEggAgainLab = this.oneEggAgainBtn.transform.Find("Label").GetComponent<UILabel>();
        this.oneEggAgainLab.text = Singleton<LanguageManager>.Instance.getLanguageByTID("one_more_egg_coin");
        this.tenEggAgainLab = this.tenEggAgainBtn.transform.Find("Label").GetComponent<UILabel>();
        this.tenEggAgainLab.text = Singleton<LanguageManager>.Instance.getLanguageByTID("ten_more_egg");


        this.buyEggNumsPanel = this.transform.Find("AllGo/buyEggNumsPanel").gameObject;
        this.closeBtnOfBuyPanel = this.buyEggNumsPanel.transform.Find("Bg/back/closeBtn").gameObject;
        UIEventListener.Get(this.closeBtnOfBuyPanel.gameObject).onClick = this.CloseBuyDiamondPanel;
        this.lessEggNums = this.buyEggNumsPanel.transform.Find("Bg/back/sp/light/conNum").GetComponent<UILabel>();
        this.needDiamondNums = this.buyEggNumsPanel.transform.Find("Bg/back/buyBtn/diamondNum").GetComponent<UILabel>();
        // This label carries the localized "buy" text, not a diamond count; the price is written
        // to a separate needNum label in OpenBuyEggCoinPanel.
        this.needDiamondNums.text = Singleton<LanguageManager>.Instance.getLanguageByTID("buy_egg_coin");
        this.buyEggCoinBtn = this.buyEggNumsPanel.transform.Find("Bg/back/buyBtn").gameObject;
        UIEventListener.Get(this.buyEggCoinBtn.gameObject).onClick = this.BuyEggCoinLogic;
        this.goBuyBtn = this.buyEggNumsPanel.transform.Find("Bg/back/buyCoin").gameObject;
        this.goBuyLabel = this.goBuyBtn.transform.Find("diamondNum").GetComponent<UILabel>();
        this.goBuyLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("christmas_hero_tid_2");


        this.lockPanel = this.transform.Find("AllGo/LockPanel").gameObject;

        this.oneEggNeedNumLb = this.transform.Find("AllGo/buttons/oneEggNum/num").GetComponent<UILabel>();
        GzLoadAtlasManager.Instance.SetAtlasAndSprite(this.transform.Find("AllGo/buttons/oneEggNum/icon").GetComponent<UISprite>(), "heroHead",
            this.getUseEggPropID().ToString(), string.Empty);
        this.tenEggNeedNumLb = this.transform.Find("AllGo/buttons/tenEggNum/num").GetComponent<UILabel>();
        GzLoadAtlasManager.Instance.SetAtlasAndSprite(this.transform.Find("AllGo/buttons/tenEggNum/icon").GetComponent<UISprite>(), "heroHead",
            this.getUseEggPropID().ToString(), string.Empty);
        this.oneEggBtnLabel = this.transform.Find("AllGo/buttons/oneEggBtnLabel").GetComponent<UILabel>();
        this.oneEggBtnLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("one_egg_btn_label");
        // Secondary button of the purchase panel; OpenBuyEggCoinPanel rewires it to the ad panel
        // or the weekend activity depending on what is short.
        this.goNextPanelBtn = this.transform.Find("AllGo/buyEggNumsPanel/Bg/back/goNextPanelBtn").gameObject;

        limitBg = transform.Find("AllGo/BG").GetComponent<UISprite>();
        limitLeftPanel = transform.Find("AllGo/leftPanel").gameObject;
        longLeftPanel = transform.Find("AllGo/LongLeftPanel").gameObject;
        limitRightPanel = transform.Find("AllGo/rightPanel").gameObject;
        eggTex = limitRightPanel.transform.Find("topPanel").GetComponent<UITexture>();
        eggbottonBgSp = limitRightPanel.transform.Find("Bg").GetComponent<UISprite>();
        eggBottonBgMiddleSp = limitRightPanel.transform.Find("bottonPanel").GetComponent<UISprite>();
        titleLabel = transform.Find("AllGo/titleLabel").GetComponent<UILabel>();
        activityTimeTip = transform.Find("AllGo/activityTimeTip").gameObject;
        openTimeLb = activityTimeTip.transform.Find("Label").GetComponent<UILabel>();
        broadCastBg = transform.Find("AllGo/broadCast").GetComponent<UISprite>();
        adsReddot = transform.Find("AllGo/buttons/redotSp").gameObject;

        broadLabel = broadCastBg.transform.Find("Scroll View/describe").GetComponent<UILabel>();

        // The rate description widgets are looked up and wired only when the CDN config enables
        // them; otherwise rateDesButton and rateDesPanel stay unassigned.
        if (Singleton<GzCdnManager>.Instance.getCdnData().show_egg_rate_des)
        {
            rateDesButton = transform.Find("AllGo/egg_rate_des").gameObject;
            rateDesButton.SetActive(Singleton<GzCdnManager>.Instance.getCdnData().show_egg_rate_des);
            // The lambda reads the rateDesPanel field at click time, so assigning the field on the
            // next line is enough for the click to work.
            UIEventListener.Get(rateDesButton).onClick = obj => rateDesPanel.SetActive(true);
            rateDesPanel = transform.Find("AllGo/activityDes").gameObject;
            rateDesPanel.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTIDWithLine("egg_rate_des");
            UIEventListener.Get(rateDesPanel.transform.Find("bg").gameObject).onClick = obj => rateDesPanel.SetActive(false);
        }

    }

    public void RefreshAdsAndCoinEggReddot()
    {
        // The ad/coin red dot is driven by remaining counts only for box 1 of the default type and
        // for every pet box; default boxes 2, 3 and 4 always hide it.
        if (eggNumType == 1 || curEggType == EGG_TYPE_PET)
        {   //周末扭蛋 青铜扭蛋 黄金扭蛋 (根据ADS和COIN剩余次数判断)
            adsReddot.SetActive(Singleton<BoxEggActivityVarSystem>.Instance.HasAdvAndCoinNums(curEggType, eggNumType));
        }
        else if (eggNumType == 2)
        {
            adsReddot.SetActive(false);
        }
        else if (eggNumType == 3)
        {   //新年扭蛋
            adsReddot.SetActive(false);
        }
        else if (eggNumType == 4)
        {   //碎片扭蛋
            adsReddot.SetActive(false);
        }
    }

    /// <summary>
    /// 再开一次
    /// </summary>
    /// <param name="obj">Object.</param>
    public void AgainOneEggLogic(GameObject obj)
    {
        // Reports the repeat to analytics by box id; box 4 uses a literal event name.
        if (eggNumType == 1)
        {   //周末扭蛋
            GzTK.TKEvent(GzTK.TKE_1220_NIU_WEEKEND_ONCE);
        }
        else if (eggNumType == 2)
        {   //圣诞扭蛋
            GzTK.TKEvent(GzTK.TKE_1220_NIU_CHRISTMAS_ONCE);
        }
        else if (eggNumType == 3)
        {   //新年扭蛋
            GzTK.TKEvent(GzTK.TKE_1220_NEW_YEAR_ONCE);
        }
        else if (eggNumType == 4)
        {   //每日扭蛋碎片
            GzTK.TKEvent("TKE_PIECE_EGG_ONE");
        }
        // Closing first resets the reward slots, the animator and the repeat buttons so the next
        // draw starts from the idle state; OneEggClickLogicNew then repeats the kind of draw
        // stored in lastUseEggType.
        this.CloseRewardPanel(null);
        this.OneEggClickLogicNew(this.oneEggBtn.gameObject);
    }

    public void AgainEggTenLogic(GameObject obj)
    {
        if (eggNumType == 1)
        {   //周末扭蛋        
            GzTK.TKEvent(GzTK.TKE_1220_NIU_WEEKEND_TEN);
        }
        else if (eggNumType == 2)
        {   //圣诞扭蛋
            GzTK.TKEvent(GzTK.TKE_1220_NIU_CHRISTMAS_TEN);
        }
        else if (eggNumType == 3)
        {   //新年扭蛋
            GzTK.TKEvent(GzTK.TKE_1220_NEW_YEAR_TEN);
        }
        else if (eggNumType == 4)
        {   //每日扭蛋碎片
            GzTK.TKEvent("TKE_PIECE_EGG_TEN");
        }
        this.CloseRewardPanel(null);
        // The ten-draw repeat always goes through the token path, whatever the previous single
        // draw used.
        this.TenEggClickLogic(this.tenEggBtn.gameObject);
    }

    public void OpenCoinPanelLogic(GameObject obj)
    {
        GzTK.TKEvent(GzTK.TKE_1220_NIU_TO_COIN);
        // Leaves this panel and opens the coin store, marking this panel as the origin through
        // SetFromType.
        UIManager.PopUI();
        UIClass uiClass = UIManager.CreateUI(UIType.UI_GlodCoinStore);
        StorePanelManager storePanel = uiClass.obj.GetComponent<StorePanelManager>();
        storePanel.SetFromType(UIType.UI_ActivityEggPanel);
    }

    public void OpenDiamondPanelLogic(GameObject obj)
    {
        GzTK.TKEvent(GzTK.TKE_1220_NIU_BUY_DIAMOND);
        UIManager.PopUI();
        UIClass uiClass = UIManager.CreateUI(UIType.UI_DiamondStore);
        StorePanelManager storePanel = uiClass.obj.GetComponent<StorePanelManager>();
        storePanel.SetFromType(UIType.UI_ActivityEggPanel);
    }

    /// <summary>
    /// Loading is shown before the shop lookup. Example: a box limit item with shopId 7 and
    /// needToBuyEggNums 6 sends shopId 7, num 6, and BuyShopLogic handles the answer. A missing box
    /// limit item for the current (eggNumType, curEggType) reports a client error and sends
    /// nothing.
    /// </summary>
    public void BuyEggCoinLogic(GameObject obj)
    {
        UIManager.showLoading(true, true);
        JsonObject jsonObj = new JsonObject();
        int shopId = 0;
        BoxLimitDicItem item = Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(eggNumType, curEggType);
        if (item != null)
        {
            shopId = item.shopId;
        }
        else
        {
            shopId = 1;
            GzTK.TKEventClientError("购买扭蛋币时,错误的扭蛋币类型");
            return;
        }
        jsonObj.encode("shopId", shopId);
        jsonObj.encode("num", needToBuyEggNums);
        Singleton<NetManager>.Instance.call(
            NetConfig.HttpTaskType.HttpTaskType_Buy_Shop, jsonObj, string.Empty, BuyShopLogic);
    }

    public void BuyShopLogic(NetData netData)
    {
        // Both the outer code 0 and the inner data.code 1 are required; any other answer leaves
        // the purchase panel open and changes nothing.
        UIManager.showLoading(false, true);
        JsonData jd = JsonMapper.ToObject(netData._data);
        if ((jd as IDictionary).Contains("code"))
        {
            int code = (int)jd["code"];
            if (code == 0)
            {
                BiuShopDataContent item = JsonMapper.ToObject<BiuShopDataContent>(netData._data);
                if (item.data.code == 1)
                {
                    // finalValue carries the post-purchase prop values; props 401 and 402 are then
                    // mirrored into UserDataManager's CoinNum and DiamondNum, and the home display
                    // is refreshed only when a value actually changed.
                    Singleton<PropVarDataManger>.Instance.InitDataFromHttp40(item.data.finalValue);
                    PropVarDataItem propItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(401);
                    if (propItem != null && propItem.propNum != Singleton<UserDataManager>.Instance.CoinNum)
                    {
                        Singleton<UserDataManager>.Instance.CoinNum = propItem.propNum;
                        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond, null);
                        RefreshCoinAndDiamondNum();
                    }
                    PropVarDataItem propItem2 = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(402);
                    if (propItem2 != null && propItem2.propNum != Singleton<UserDataManager>.Instance.DiamondNum)
                    {
                        Singleton<UserDataManager>.Instance.DiamondNum = propItem2.propNum;
                        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond, null);
                        RefreshCoinAndDiamondNum();
                    }
                    RefreshNiuEggNum();
                    this.buyEggNumsPanel.SetActive(false);
                    // The draw that ran short is replayed automatically: a single draw through
                    // OneEggClickLogicNew, which follows lastUseEggType, anything else as a ten
                    // draw.
                    if (this.click_need_to_niu_num == 1)
                    {
                        this.OneEggClickLogicNew(this.oneEggBtn.gameObject);
                    }
                    else
                    {
                        this.TenEggClickLogic(this.tenEggBtn.gameObject);
                    }
                }

            }
        }
    }


    /// <summary>
    /// 购买扭蛋币面板
    /// </summary>
    /// <param name="obj">Object.</param>
    public void CloseBuyDiamondPanel(GameObject obj)
    {
        this.buyEggNumsPanel.SetActive(false);
    }

    /// <summary>
    /// buyType true means tokens are short and are bought with diamonds; false means coins are
    /// short for a coin draw. The have/need pair computed here decides between the buy button and
    /// the "get more" buttons.
    /// </summary>
    public void OpenBuyEggCoinPanel(int needNum, bool buyType)
    {
        click_need_to_niu_num = needNum;
        this.buyEggNumsPanel.SetActive(true);
        int curHaveNum = 0;
        int curLeastEggNum = 0;
        int curNeedNum = 0;
        this.buyEggNumsPanel.transform.Find("Bg/back/needLb").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("need");
        UISprite needPropSp = this.buyEggNumsPanel.transform.Find("Bg/back/needLb/needNumSp").GetComponent<UISprite>();
        UILabel needPropNumLb = this.buyEggNumsPanel.transform.Find("Bg/back/needLb/needNum").GetComponent<UILabel>();
        UILabel descLb = this.buyEggNumsPanel.transform.Find("Bg/back/desc").GetComponent<UILabel>();
        UISprite lessEggSp = this.buyEggNumsPanel.transform.Find("Bg/back/sp/light/coin").GetComponent<UISprite>();
        if (buyType)
        {
            GzTK.TKEvent(GzTK.TKE_1220_NIU_DIAMOND_NOTENOUGH);
            GzLoadAtlasManager.Instance.SetAtlasAndSprite(lessEggSp, "heroHead",
                this.getUseEggPropID().ToString(), string.Empty);
            needPropSp.spriteName = "gem";
            curHaveNum = Singleton<UserDataManager>.Instance.DiamondNum;
            PropVarDataItem item = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(this.getUseEggPropID());
            if (item != null)
            {
                curLeastEggNum = item.propNum;
            }
            lessEggNums.gameObject.SetActive(true);
            // A single draw buys exactly one token at the box's diamondNum price; it is only
            // opened when fewer than one token is owned.
            if (needNum == 1)
            {
                this.lessEggNums.text = "x" + 1;
                this.needToBuyEggNums = 1;
                needPropNumLb.text = (Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(eggNumType, curEggType).diamondNum)
                    + "";
                curNeedNum = Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(eggNumType, curEggType).diamondNum;
            }
            else
            {
                // A ten draw buys only the missing tokens. Example: 4 tokens owned, diamondNum 30
                // gives "x 6", needToBuyEggNums 6 and a price of 180 diamonds.
                this.lessEggNums.text = "x " + (needNum - curLeastEggNum).ToString();
                this.needToBuyEggNums = (needNum - curLeastEggNum);
                needPropNumLb.text = (Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(eggNumType, curEggType).diamondNum * (needNum - curLeastEggNum))
                    + "";
                curNeedNum = Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(eggNumType, curEggType).diamondNum * (needNum - curLeastEggNum);
            }
        }
        else
        {
            GzTK.TKEvent(GzTK.TKE_1220_NIU_COIN_NOTENOUGH);
            GzLoadAtlasManager.Instance.SetAtlasAndSprite(lessEggSp, "heroHead", "401",
                string.Empty);
            needPropSp.spriteName = "coin";
            curHaveNum = Singleton<UserDataManager>.Instance.CoinNum;
            // In coin mode the cost is coinEggNum coins for one coin draw, and nothing is bought;
            // the panel only points to ways of getting coins.
            curNeedNum = Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(eggNumType, curEggType).coinEggNum;
            needPropNumLb.text = (Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(eggNumType, curEggType).coinEggNum)
                + "";
        }
        // Example: 200 diamonds against a price of 180 hides the shortage icon and shows only the
        // centred buy button; 150 would instead show the diamond store and free-diamond buttons.
        if (curHaveNum >= curNeedNum)
        {
            lessEggNums.gameObject.SetActive(false);
            descLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID("egg_not_enough_to_buy");
            buyEggCoinBtn.transform.localPosition = new Vector3(-3, -172, 0);
            this.goNextPanelBtn.SetActive(false);
            goBuyBtn.SetActive(false);
            buyEggCoinBtn.SetActive(true);
        }
        else
        {
            if (buyType)
            {   //钻石不足,去买钻石或者看广告
                descLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID("dia_not_enough_to_buy_for_egg");
                // Handlers are reassigned each time the panel opens, so the same two buttons
                // switch between diamond and coin targets.
                UIEventListener.Get(goBuyBtn.gameObject).onClick = this.OpenDiamondPanelLogic;
                this.goNextPanelBtn.SetActive(true);
                this.goNextPanelBtn.transform.Find("diamondNum").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("free_to_get_diamond");
                UIEventListener.Get(goNextPanelBtn.gameObject).onClick = this.OpenADsPanel;
                goBuyBtn.transform.localPosition = new Vector3(102, -172, 0);
            }
            else
            {   //金币不足,去买金币或者参加活动
                lessEggNums.gameObject.SetActive(false);
                descLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID("coin_not_enough_for_egg");
                UIEventListener.Get(goBuyBtn.gameObject).onClick = this.OpenCoinPanelLogic;
                this.goNextPanelBtn.SetActive(true);
                UIEventListener.Get(goNextPanelBtn.gameObject).onClick = this.OpenWeekendPanelPanel;
                this.goNextPanelBtn.transform.Find("diamondNum").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("activity_to_get_coin");
                goBuyBtn.transform.localPosition = new Vector3(102, -172, 0);
            }
            goBuyBtn.SetActive(true);
            buyEggCoinBtn.SetActive(false);
        }
    }

    public void OpenADsPanel(GameObject obj)
    {
        GzTK.TKEvent(GzTK.TKE_1220_NIU_TO_ACTIVITY);
        // Pops this panel and opens the UI_DoubleDenierPanel screen.
        UIManager.PopUI();
        UIManager.CreateUI(UIType.UI_DoubleDenierPanel);
    }
    public void OpenWeekendPanelPanel(GameObject go)
    {
        // If the weekend activity data is not cached, it is requested with BufferManager's handler
        // and popUI set; otherwise activity 1 is selected and the activity panel replaces this one
        // at once.
        if (BufferManager.weekData == null)
        {
            UIManager.showLoading(true, true);
            JsonObject jsonObj = new JsonObject();
            jsonObj.encode("user", Singleton<UserDataManager>.Instance.UserId);
            BufferManager.popUI = true;
            Singleton<NetManager>.Instance.call(
                NetConfig.HttpTaskType.HttpTaskType_Get_Activity_data, jsonObj, string.Empty, BufferManager.ClickWeekendActivityLogic);
        }
        else
        {
            ActivityConstant.CurChooseActivityId = 1;
            UIManager.PopUI();
            UIManager.CreateUI(UIType.UI_DoubleDenierPanel);
        }
    }


    public void ClickWeekendActivityLogic(NetData netData)
    {
        UIManager.showLoading(false, true);
        // Copies each returned activity score into AllActivityVarSystem, then selects activity 1
        // and swaps this panel for the activity panel; a null response or data does nothing.
        if (netData != null && netData._data != null)
        {
            NewSyncActivityDataBase item = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);
            if (item.data != null)
            {
                if (item.data.activityList != null)
                {
                    for (int i = 0; i < item.data.activityList.Length; i++)
                    {
                        Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(item.data.activityList[i].activityId).score = item.data.activityList[i].score;
                    }
                }
                ActivityConstant.CurChooseActivityId = 1;
                UIManager.PopUI();
                UIManager.CreateUI(UIType.UI_DoubleDenierPanel);

            }
        }
    }
    /// <summary>
    /// Tabs in creation order; openFirstEggLogic and openFirstEggLogicOld address them by index.
    /// </summary>
    public List<ViewEggActivityBtnItem> allBtnItems = new List<ViewEggActivityBtnItem>();

    /// <summary>
    /// Creates one tab per box var item. Default boxes 2 and 4 use the limited template with the
    /// pink skin, default box 1 the long template with the blue skin, default box 3 the new-year
    /// template, and every pet box the long template with the blue skin and pet egg type.
    /// </summary>
    public void InitBoxType()
    {
        List<BoxEggActivityVarItem> itemsList = Singleton<BoxEggActivityVarSystem>.Instance.GetAllBoxVarItems();
        for (int i = 0; i < itemsList.Count; i++)
        {
            GameObject btnGo = null;
            ViewEggActivityBtnItem btnItem = null;
            if (itemsList[i].boxId == 2 && itemsList[i].eggType == EGG_TYPE_DEFAULT)
            {
                btnGo = NGUITools.AddChild(this.viewScrollView, this.limitViewEggBtnItemGo);
                btnItem = btnGo.GetComponent<ViewEggActivityBtnItem>();
                btnItem.panelType = PINK_PANEL;
            }
            else if (itemsList[i].boxId == 1 && itemsList[i].eggType == EGG_TYPE_DEFAULT)
            {
                btnGo = NGUITools.AddChild(this.viewScrollView, this.longViewEggBtnItemGo);
                btnItem = btnGo.GetComponent<ViewEggActivityBtnItem>();
                btnItem.panelType = BLUE_PANEL;
            }
            else if (itemsList[i].boxId == 3 && itemsList[i].eggType == EGG_TYPE_DEFAULT)
            {
                btnGo = NGUITools.AddChild(this.viewScrollView, this.newYearBtnItenGo);
                btnItem = btnGo.GetComponent<ViewEggActivityBtnItem>();
                btnItem.panelType = NEW_YEAR_PANEL;
            }
            else if (itemsList[i].boxId == 4 && itemsList[i].eggType == EGG_TYPE_DEFAULT)
            {
                btnGo = NGUITools.AddChild(this.viewScrollView, this.limitViewEggBtnItemGo);
                btnItem = btnGo.GetComponent<ViewEggActivityBtnItem>();
                btnItem.panelType = PINK_PANEL;
            }
            else if (itemsList[i].eggType == EGG_TYPE_PET)
            {
                btnGo = NGUITools.AddChild(this.viewScrollView, this.longViewEggBtnItemGo);
                btnItem = btnGo.GetComponent<ViewEggActivityBtnItem>();
                btnItem.setEggType(EGG_TYPE_PET);
                btnItem.panelType = BLUE_PANEL;
            }
            else
            {
                // Unknown box/type pairs are logged and skipped, but i still advances, so later
                // tabs keep the name index and position of their list slot.
                Debug.LogError("未知的奖池类型" + itemsList[i].eggType + " : " + itemsList[i].boxId);
                continue;
            }

            btnItem.setBoxID(itemsList[i].boxId);

            btnGo.gameObject.SetActive(true);
            btnGo.gameObject.name = "ViewEggActivityBtnItem" + i;
            // Tabs stack downward 120 units apart: index 0 at y 40, index 1 at -80, index 2 at
            // -200.
            btnGo.transform.localPosition = new Vector3(-60, 40 - i * 120);
            btnItem.SetCurBtnDesc(itemsList[i]);
            UIEventListener.Get(btnItem.gameObject).onClick = this.ClickBoxTypeLogic;
            allBtnItems.Add(btnItem);
        }
    }

    /// <summary>
    /// 是否显示看广告扭蛋界面
    /// </summary>
    /// <returns></returns>
    public bool IsShowAdvBtn()
    {
        // Asks GzAdManager whether an ad can be shown now; AdsEggLogic and RefreshAdsNum combine
        // this with the remaining ad count.
        return GzAdManager.canAD();
    }
    public void RefreshAdsNum()
    {
        // Cost labels for the current box. Example: costEggNums 2 gives "2" and "20" before the
        // localized suffix.
        oneEggNeedNumLb.text = Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(eggNumType, curEggType).costEggNums + Singleton<LanguageManager>.Instance.getLanguageByTID("times");
        tenEggNeedNumLb.text = (Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(eggNumType, curEggType).costEggNums * 10) + Singleton<LanguageManager>.Instance.getLanguageByTID("times");
        // A box with adcLimitNum above 0 shows the ad/coin button. It shows the coin mode when no
        // ad draws are left or ads cannot play, else the ad mode with the remaining advNum. With
        // adcLimitNum 0 the button and all its labels are hidden.
        if (Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(eggNumType, curEggType).adcLimitNum > 0)
        {
            adsEggBtn.gameObject.SetActive(true);
            this.adsOrCoinDescLb.gameObject.SetActive(true);
            if (Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(eggNumType, curEggType).advNum <= 0 || !this.IsShowAdvBtn())
            {
                coinEggGo.SetActive(true);
                this.coinEggNumLb.text = Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(eggNumType, curEggType).coinEggNum + Singleton<LanguageManager>.Instance.getLanguageByTID("time_to_gang");
                this.lastAdsNum.gameObject.SetActive(false);
                // Example: coinNum 3 shows the localized "remain" text followed by 3, and the same
                // text is repeated in brackets in the description.
                this.lastNumsOfAdsOrCoinLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID("remain") + Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(eggNumType, curEggType).coinNum.ToString();
                this.adsOrCoinDescLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gold_capsule") + "[" + lastNumsOfAdsOrCoinLb.text + "]";
            }
            else
            {
                this.lastNumsOfAdsOrCoinLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID("remain") + Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(eggNumType, curEggType).advNum.ToString();
                this.adsOrCoinDescLb.text = Singleton<LanguageManager>.Instance.getLanguageByTID("ads_capsule") + "[" + lastNumsOfAdsOrCoinLb.text + "]";
                this.coinEggGo.SetActive(false);
                this.lastAdsNum.gameObject.SetActive(true);
            }

        }
        else
        {
            adsEggBtn.gameObject.SetActive(false);
            this.adsOrCoinDescLb.gameObject.SetActive(false);
            this.coinEggGo.SetActive(false);
            this.lastAdsNum.gameObject.SetActive(false);
        }

    }

    public void RefreshLeftTexture()
    {
        // Default eggs load "Activity_" plus the panel type, so the blue skin gives Activity_2;
        // pet eggs load "activity_pet_" plus the box id, so box 1 gives activity_pet_1. A name
        // with no resource makes Resources.Load return null and clears the texture.
        UITexture leftTexture = this.gameObject.transform.Find("AllGo/leftBg/Activity_Tex").GetComponent<UITexture>();
        string texName = String.Empty;
        if (curEggType == EGG_TYPE_DEFAULT)
        {
            texName = "Activity_" + curPanelType;
        }
        else
        {
            texName = "activity_pet_" + eggNumType;
        }
        leftTexture.mainTexture = Resources.Load<Texture>(texName);
    }

    public void ClickBoxTypeLogic(GameObject go)
    {
        // Clicking the already selected tab only re-applies its highlight; a different tab turns
        // the previous one off.
        ViewEggActivityBtnItem item = go.GetComponent<ViewEggActivityBtnItem>();
        item.SetBtnSp(true);

        if (lastViewEggBtnItem == null)
        {
            lastViewEggBtnItem = item;
        }
        else if (lastViewEggBtnItem != item)
        {
            lastViewEggBtnItem.SetBtnSp(false);
            lastViewEggBtnItem = item;
        }

        // The static pair must be set before RefreshAdsNum and the other refreshes, since all of
        // them look up data by (eggNumType, curEggType).
        eggNumType = item.boxEggActivityVarItem.boxId;
        curEggType = item.boxEggActivityVarItem.eggType;
        RefreshAdsNum();

        this.titleLabel.text = item.normalBtnName.text;

        // setCurPanelType sets the skin and also overwrites curEggType with the tab's own eggType,
        // then updates the light, before RefreshUI and RefreshLeftTexture read them.
        setCurPanelType(item.panelType, item.eggType);

        RefreshUI(item.boxID);

        RefreshLeftTexture();

        RefreshActivityTime();

        RefreshAdsAndCoinEggReddot();

        RefreshEggCoinIcon();
    }

    public void RefreshActivityTime()
    {
        // Only default-type tabs with the pink or new-year skin show a period; the blue skin and
        // all pet tabs hide the tip.
        if (curEggType == EGG_TYPE_DEFAULT)
        {
            if (curPanelType == PINK_PANEL)
            {    //圣诞扭蛋
                // Each date string keeps the part before the first space and drops its first five
                // characters, so a date part in yyyy-MM-dd form is shown as MM-dd; a date part
                // shorter than five characters would throw.
                string startTime = Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(eggNumType, curEggType).startDate;
                string[] startTimeLst = startTime.Split(new char[] { ' ' });
                string endTime = Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(eggNumType, curEggType).endDate;
                string[] endTimeLst = endTime.Split(new char[] { ' ' });
                openTimeLb.text = startTimeLst[0].Substring(5) + "～" + endTimeLst[0].Substring(5);
                activityTimeTip.transform.Find("timeDes").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("activity_over_time");
                activityTimeTip.SetActive(true);
            }
            else if (curPanelType == BLUE_PANEL)
            {    //周末扭蛋
                //5.18版本新需求 周末扭蛋没有时间期限
                activityTimeTip.SetActive(false);
            }
            else if (curPanelType == NEW_YEAR_PANEL)
            {    //新年扭蛋
                string startTime = Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(eggNumType, curEggType).startDate;
                string[] startTimeLst = startTime.Split(new char[] { ' ' });
                UnityEngine.Debug.LogError("startTimeLststartTimeLststartTimeLststartTimeLst" + startTimeLst[0]);
                string endTime = Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(eggNumType, curEggType).endDate;
                string[] endTimeLst = endTime.Split(new char[] { ' ' });
                openTimeLb.text = startTimeLst[0].Substring(5) + "～" + endTimeLst[0].Substring(5);
                activityTimeTip.transform.Find("timeDes").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("activity_over_time");
                activityTimeTip.SetActive(true);
            }
        }
        else
        {   //隐藏活动时间
            activityTimeTip.SetActive(false);
        }
    }

    public void RefreshPanelSpByCurPanelType()
    {

        // Picks the capsule machine texture and sprite set per skin; a panel type outside 1 to 3
        // leaves the texture null and clears eggTex while keeping the old sprites.
        Texture texture = null;
        if (curPanelType == PINK_PANEL)
        {   //圣诞扭蛋
            texture = Resources.Load("eggBoxBg") as Texture;
            eggbottonBgSp.spriteName = "eggBtnBg";
            eggBottonBgMiddleSp.spriteName = "扭蛋钮底2蓝";
            limitBg.spriteName = "mainBg";
            broadCastBg.spriteName = "vedioBg";
        }
        else if (curPanelType == BLUE_PANEL)
        {   //周末扭蛋
            texture = Resources.Load("blueEggBox") as Texture;
            eggbottonBgSp.spriteName = "扭蛋钮底蓝";
            eggBottonBgMiddleSp.spriteName = "eggBtnBg2";
            limitBg.spriteName = "主体板蓝";
            broadCastBg.spriteName = "广播底蓝";
        }
        else if (curPanelType == NEW_YEAR_PANEL)
        {
            texture = Resources.Load("newYearBoxEgg") as Texture;
            limitBg.spriteName = "new_year_main_bg";
            eggbottonBgSp.spriteName = "new_year_btn_bg";
            eggBottonBgMiddleSp.spriteName = "扭蛋钮底2蓝";
            broadCastBg.spriteName = "new_year_videoBg";
        }

        eggTex.mainTexture = texture;
    }

    /// <summary>
    /// Re-skins first, then toggles the left panels and the broadcast text. Default tabs choose by
    /// skin, and the new-year skin leaves the left panels as they were; pet tabs choose by box id,
    /// box 1 the limited layout and box 2 the long one.
    /// </summary>
    public void RefreshUI(int boxID)
    {
        RefreshPanelSpByCurPanelType();
        if (curEggType == EGG_TYPE_DEFAULT)
        {
            if (curPanelType == PINK_PANEL)
            {
                limitLeftPanel.SetActive(true);
                longLeftPanel.SetActive(false);

                broadLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("christmas_broadcast");
            }
            else
            if (curPanelType == BLUE_PANEL)
            {
                limitLeftPanel.SetActive(false);
                longLeftPanel.SetActive(true);

                broadLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weekend_broadcast");
            }
            else if (curPanelType == NEW_YEAR_PANEL)
            {

                broadLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("new_year_broadcast");
            }
        }
        else
        {
            if (boxID == 1)
            {
                limitLeftPanel.SetActive(true);
                longLeftPanel.SetActive(false);
                broadLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("bronze_broadcast");
            }
            else if (boxID == 2)
            {
                limitLeftPanel.SetActive(false);
                longLeftPanel.SetActive(true);
                broadLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("gold_broadcast");
            }
        }
    }

    public void RefreshEggCoinIcon()
    {
        // Redraws the three token icons for the current egg type, since InitUI set them before any
        // tab was chosen, and then refreshes the token count.
        GzLoadAtlasManager.Instance.SetAtlasAndSprite(
            this.transform.Find("AllGo/home_eggCoin/eggCoin_sprite").GetComponent<UISprite>(),
            "heroHead", this.getUseEggPropID().ToString(), string.Empty);

        GzLoadAtlasManager.Instance.SetAtlasAndSprite(this.transform.Find("AllGo/buttons/oneEggNum/icon").GetComponent<UISprite>(),
            "heroHead", this.getUseEggPropID().ToString(), string.Empty);
        GzLoadAtlasManager.Instance.SetAtlasAndSprite(this.transform.Find("AllGo/buttons/tenEggNum/icon").GetComponent<UISprite>(),
            "heroHead", this.getUseEggPropID().ToString(), string.Empty);

        this.RefreshNiuEggNum();
    }

    public void CloseRewardPanel(GameObject go)
    {
        // Returns the panel to idle: reward slots reset, animator hidden, capsule graphic shown
        // again and repeat buttons hidden until the next reveal finishes.
        ShowRewardPanel(false);

        RestartEffectGo();
        gameAni.gameObject.SetActive(false);
        this.gameAllBall.SetActive(true);
        oneEggAgainBtn.gameObject.SetActive(false);
        tenEggAgainBtn.gameObject.SetActive(false);
    }

    public void RestartEffectGo()
    {
        // Expects exactly one single slot oneGo/0 and ten slots tenGo/0..9 in the loaded reward
        // prefab.
        ViewMakeEggItem oldOne = this.rewardPanel.gameObject.transform.Find("oneGo/0").GetComponent<ViewMakeEggItem>();
        oldOne.SetOldGameObjectSta();
        for (int i = 0; i < 10; i++)
        {
            ViewMakeEggItem itemB = this.rewardPanel.gameObject.transform.Find("tenGo/" + i).GetComponent<ViewMakeEggItem>();
            itemB.SetOldGameObjectSta();
        }
    }

    public void ClosePanelLogic(GameObject obj)
    {
        // After popping this panel it refreshes the start screen's currency display, asks
        // listeners to refresh the activity egg button and triggers a mail sync.
        UIManager.PopUI();
        StartUIShow();

        EventDispatcher.instance.InvokeEvent(EventNameList.eEventActivityEggBtnRefresh, null);
        Singleton<UserDataManager>.Instance.TrySyncNewEmail();
    }
    void StartUIShow()
    {
        GameObject startUI = UIManager.GetUI(UIType.UI_Start);
        if (startUI)
        {
            LoginPanelManager loginMgr = startUI.GetComponent<LoginPanelManager>();
            if (loginMgr)
            {
                loginMgr.showGoldAndDiamondUI();
            }
        }
    }

    public void OneEggClickLogic(GameObject btn)
    {
        // The main single-draw button always spends a token; the ad button has its own handler,
        // and only the repeat path uses OneEggClickLogicNew.
        this.OneEggClickLogicOld(btn);
    }

    public void OneEggClickLogicNew(GameObject btn)
    {

        // Repeats by lastUseEggType. An ad or coin repeat falls back to a token draw only when
        // AdsEggLogic returns -1; any other result (ad started, ad not ready, coins short, no
        // network) ends here. An ad repeat with no ads left but coin draws remaining becomes a
        // coin draw.
        switch (lastUseEggType)
        {
            case 1://扭蛋道具
                this.OneEggClickLogicOld(btn);
                break;
            case 2://广告扭蛋
                int result = this.AdsEggLogic(adsEggBtn);
                if (result == -1)
                {
                    this.OneEggClickLogicOld(btn);
                }
                break;
            case 3://扭蛋币
                result = this.AdsEggLogic(adsEggBtn, false);
                if (result == -1)
                {
                    this.OneEggClickLogicOld(btn);
                }
                break;
        }
    }

    public void OneEggClickLogicOld(GameObject btn)
    {
        //检测网络
        if (!DeviceHelper.isNetworkReady())
        {
            // Without network nothing is spent and no tween is added.
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection")
               , new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            return;
        }

        PropVarDataItem propItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(getUseEggPropID());
        int curEggNum = 0;
        if (propItem != null)
        {
            curEggNum = propItem.propNum;
        }
        // With no token the purchase panel opens for one token bought with diamonds, and
        // lastUseEggType is set to 1 so the replay after buying is a token draw.
        if (curEggNum < 1)
        {
            lastUseEggType = 1;
            this.OpenBuyEggCoinPanel(1, true);
        }
        else
        {
            // The lock panel blocks input until the response or the reveal unlocks it. The
            // rotation tween added here is destroyed in SendUseActivityEggLogic before the request
            // goes out.
            this.lockPanel.gameObject.SetActive(true);
            btn.AddComponent<TweenRotation>();
            btn.GetComponent<TweenRotation>().from = new Vector3(0, 0, 0);
            btn.GetComponent<TweenRotation>().to = new Vector3(0, 0, -90);
            btn.GetComponent<TweenRotation>().duration = 0.3f;
            btn.GetComponent<TweenRotation>().onFinished.Clear();
            // EventDelegate finds reOneEggLogic by name, passing btn, so renaming that method
            // silently stops the draw.
            btn.GetComponent<TweenRotation>().onFinished.Add(new EventDelegate(this, "reOneEggLogic", btn));

            GzLightManager.instance.runEffectAddSpeed();
        }
    }

    /// <summary>
    /// Tween finish callback for the single token draw; openType 1.
    /// </summary>
    public void reOneEggLogic(GameObject go)
    {
        this.SendUseActivityEggLogic(1);
    }

    public void SendOne214EggLogic()
    {
        this.SendUseActivityEggLogic(1);
    }

    public void TenEggClickLogic(GameObject btn)
    {
        //检测网络
        if (!DeviceHelper.isNetworkReady())
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection")
               , new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            return;
        }

        PropVarDataItem propItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(getUseEggPropID());
        int curEggNum = 0;
        if (propItem != null)
        {
            curEggNum = propItem.propNum;
        }
        // Fewer than ten tokens opens the purchase panel for the missing amount; lastUseEggType is
        // left unchanged here.
        if (curEggNum < 10)
        {
            this.OpenBuyEggCoinPanel(10, true);
        }
        else
        {
            this.lockPanel.gameObject.SetActive(true);
            btn.AddComponent<TweenRotation>();
            btn.GetComponent<TweenRotation>().from = new Vector3(0, 0, 0);
            btn.GetComponent<TweenRotation>().to = new Vector3(0, 0, -90);
            btn.GetComponent<TweenRotation>().duration = 0.3f;
            btn.GetComponent<TweenRotation>().onFinished.Clear();
            // SendTen214ProtocolLogic is found by name and called without arguments when the
            // rotation ends.
            btn.GetComponent<TweenRotation>().onFinished.Add(new EventDelegate(this, "SendTen214ProtocolLogic"));

            GzLightManager.instance.runEffectAddSpeed();
        }

    }

    public void SendTen214ProtocolLogic()
    {
        UnityEngine.Debug.LogError("销毁  TweenRotation");
        // The tween is removed and the button rotation reset before sending, so the next click can
        // add a fresh tween.
        Destroy(tenEggBtn.GetComponent<TweenRotation>());
        tenEggBtn.transform.localEulerAngles = new Vector3(0, 0, 0);

        JsonObject jsonObj = new JsonObject();
        jsonObj.encode("eggId", this.getUseEggPropID());
        jsonObj.encode("boxId", eggNumType);
        // A ten draw always spends tokens: num 10, openType 1. StartAni runs before the call so
        // the animation covers the request time.
        jsonObj.encode("num", 10);
        jsonObj.encode("openType", 1);
        StartAni();
        UIManager.showCollider();
        // Default eggs and pet eggs go to different endpoints; the callback chosen tells the
        // shared handler which egg type the response belongs to.
        if (curEggType == EGG_TYPE_DEFAULT)
        {
            Singleton<NetManager>.Instance.call(
                NetConfig.HttpTaskType.HttpTaskType_UseActivityEgg, jsonObj, string.Empty, OneUseEggProtocolLogicOfDefault);
        }
        else
        {
            Singleton<NetManager>.Instance.call(
                NetConfig.HttpTaskType.HttpTaskType_UseActivityPetEgg, jsonObj, string.Empty, OneUseEggProtocolLogicOfPet);
        }
        // After a ten draw, "one more" repeats as a single token draw.
        lastUseEggType = 1;
    }

    public void OneUseEggProtocolLogicOfDefault(NetData netData)
    {
        OneUseEggProtocolLogicOfType(netData, EGG_TYPE_DEFAULT);
    }

    public void OneUseEggProtocolLogicOfPet(NetData netData)
    {
        OneUseEggProtocolLogicOfType(netData, EGG_TYPE_PET);
    }

    public void OneUseEggProtocolLogicOfType(NetData netData, int type)
    {
        // Loading is hidden first. A response without a "code" key is ignored, leaving the lock
        // panel and animation as they were.
        UIManager.hideLoading();
        JsonData jd = JsonMapper.ToObject(netData._data);
        if ((jd as IDictionary).Contains("code"))
        {
            int code = (int)jd["code"];
            if (code == 0)
            {
                // Stored only on success, so AniOverBackCall can rebuild the rewards after the
                // animation.
                curNetData = netData;
                OpenActivityEggDataBase content = JsonMapper.ToObject<OpenActivityEggDataBase>(curNetData._data);

                // changeValue is applied first and finalValue second, so where both carry a prop,
                // finalValue's value is the one kept.
                Singleton<PropVarDataManger>.Instance.RefreshAllPropStr(content.data.changeValue);

                if (type == EGG_TYPE_DEFAULT)
                {
                    // The egg type is taken from the endpoint that answered rather than from the
                    // response, so the counter updates below hit the right (boxId, eggType) entry.
                    content.data.eggType = EGG_TYPE_DEFAULT;
                }
                else
                {
                    content.data.eggType = EGG_TYPE_PET;
                }
                Singleton<PropVarDataManger>.Instance.InitDataFromHttp40(content.data.finalValue);

                // lastNum is the server's remaining count for the draw mode used: openType 2
                // updates advNum and openType 3 updates coinNum; token draws (openType 1) change
                // neither.
                if (content.data.openType == 2)
                {//广告扭蛋
                    GzTK.TKEvent(GzTK.TKE_1220_NIU_WEEKEND_AD);
                    Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(content.data.boxId, content.data.eggType).advNum = content.data.lastNum;
                    EventDispatcher.instance.InvokeEvent(EventNameList.eEventActivityEggBtnRefresh, null);
                }
                else if (content.data.openType == 3)
                {//金币扭蛋
                    GzTK.TKEvent(GzTK.TKE_1220_NIU_WEEKEND_COIN);
                    Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(content.data.boxId, content.data.eggType).coinNum = content.data.lastNum;
                    EventDispatcher.instance.InvokeEvent(EventNameList.eEventActivityEggBtnRefresh, null);
                }

                List<PropVarDataItem> allPropItems = Singleton<PropVarDataManger>.Instance.GetPropItemsFromPropStr(content.data.rewardValue);

                // Analytics by draw size and box: ten rewards or one reward, for boxes 1, 3 and 4;
                // other boxes and counts are not reported.
                if (allPropItems.Count == 10)
                {
                    if (eggNumType == 1)
                    {
                        //周末扭蛋
                        GzTK.TKEventOfValue("TKE_EGG_NIU_1220_NUMS", "周末扭蛋");
                    }
                    else if (eggNumType == 3)
                    {
                        //新年扭蛋
                        GzTK.TKEventOfValue("TKE_EGG_NIU_1220_NUMS", "新年扭蛋");
                    }
                    else if (eggNumType == 4)
                    {
                        //碎片扭蛋
                        GzTK.TKEventOfValue("TKE_EGG_NIU_1220_NUMS", "碎片扭蛋");
                    }
                }
                else if (allPropItems.Count == 1)
                {
                    if (eggNumType == 1)
                    {
                        //周末扭蛋
                        GzTK.TKEventOfValue("ONE_EGG_NIU_1220_NUM", "周末扭蛋");
                    }
                    else if (eggNumType == 3)
                    {
                        // 新年扭蛋
                        GzTK.TKEventOfValue("ONE_EGG_NIU_1220_NUM", "新年扭蛋");
                    }
                    else if (eggNumType == 4)
                    {
                        //碎片扭蛋
                        GzTK.TKEventOfValue("ONE_EGG_NIU_1220_NUM", "碎片扭蛋");
                    }
                }
                RefreshNiuEggNum();

                RefreshAdsNum();
                // Setting the animator's end flag lets the reveal animation finish; the reward
                // slots are filled later by AniOverBackCall.
                this.EndAni();
                RefreshAdsAndCoinEggReddot();

            }
            else
            {
                // A nonzero code unlocks input, resets the lights and shows the no-network tip.
                this.lockPanel.gameObject.SetActive(false);

                GzLightManager.instance.runEffectReset();
                Singleton<TipsManager>.Instance.showTipOnce("[ffff00]" + Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection")
                    , new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            }

        }
    }

    public void StartAni()
    {
        // Swaps the idle capsule graphic for the animator; CloseRewardPanel swaps them back.
        gameAllBall.SetActive(false);
        this.gameAni.gameObject.SetActive(true);
    }
    public void EndAni()
    {
        gameAni.SetBool("end", true);
    }
    public void EndAniLogic()
    {
        // AniOverBackCall is run through Invoke with no delay rather than called directly.
        Invoke("AniOverBackCall", 0);
    }

    public void AniOverBackCall()
    {
        // Parses the stored response again; on code 0 it opens the reward panel, fills the slots
        // and flashes the lights.
        if (curNetData != null)
        {
            JsonData jd = JsonMapper.ToObject(curNetData._data);
            if ((jd as IDictionary).Contains("code"))
            {
                int code = (int)jd["code"];
                if (code == 0)
                {

                    OpenActivityEggDataBase content = JsonMapper.ToObject<OpenActivityEggDataBase>(curNetData._data);
                    ShowRewardPropLogic();
                    ShowRewardIcon();
                    GzLightManager.instance.runEffectOfFlash();
                }
                else
                {
                    GzLightManager.instance.runEffectReset();
                    Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection")
                        , new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
                }
            }
        }
    }

    public void ShowRewardPropLogic()
    {
        // The panel collider is disabled while the reveal plays so taps cannot close it;
        // AddCloseRewardBtnEventLogic turns it back on after 3 or 12 seconds.
        rewardPanel.GetComponent<BoxCollider>().enabled = false;
        this.ShowRewardPanel(true);
        lockPanel.gameObject.SetActive(false);
        // Props 401 and 402, as refreshed by the draw response, are copied into CoinNum and
        // DiamondNum, with the home display refreshed only when a value differs.
        PropVarDataItem propItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(401);
        if (propItem != null && propItem.propNum != Singleton<UserDataManager>.Instance.CoinNum)
        {
            Singleton<UserDataManager>.Instance.CoinNum = propItem.propNum;
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond, null);
            RefreshCoinAndDiamondNum();
        }
        PropVarDataItem propItem2 = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(402);
        if (propItem2 != null && propItem2.propNum != Singleton<UserDataManager>.Instance.DiamondNum)
        {
            Singleton<UserDataManager>.Instance.DiamondNum = propItem2.propNum;
            EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond, null);
            RefreshCoinAndDiamondNum();
        }
    }

    public void ShowRewardIcon()
    {
        OpenActivityEggDataBase content = JsonMapper.ToObject<OpenActivityEggDataBase>(curNetData._data);
        // rewardValue and exchangeValue are parallel lists: at the same index, an equal prop id
        // means the reward was kept, a different id means it was converted into the exchange prop.
        // exchangeValue must have at least as many entries as rewardValue.
        List<PropVarDataItem> allPropItems = Singleton<PropVarDataManger>.Instance.GetPropItemsFromPropStr(content.data.rewardValue);
        List<PropVarDataItem> echangeItems = Singleton<PropVarDataManger>.Instance.GetPropItemsFromPropStr(content.data.exchangeValue);

        RefreshRewardPanel(allPropItems, allPropItems.Count, echangeItems);

        for (int i = 0; i < allPropItems.Count; i++)
        {
            PropVarDataItem item = allPropItems[i];
            PropDicItem propDicItem = item.GetPropDicItem();
            //如果当前是皮肤道具
            if (propDicItem.propType == 6)
            {
                // Kept skin rewards (prop type 6, nonzero id) are unlocked and marked new;
                // converted ones only report the exchange prop id.
                int heroID = item.propId;
                if (heroID != 0)
                {
                    //是否兑换道具,如果兑换道具之后应该怎么获取兑换道具
                    if (item.propId.Equals(echangeItems[i].propId))
                    {
                        GzTK.TKEventOfValue(GzTK.TKE_1220_NIU_REWARD, "6");
                        Singleton<UserDataManager>.Instance.setUnlockSkinId(heroID);
                        Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(heroID);
                    }
                    else
                    {
                        GzTK.TKEventOfValue(GzTK.TKE_1220_NIU_CHANGE_REWARD, echangeItems[i].propId.ToString());
                    }
                }
            }
            //升级卡按优化记录道具id
            else if (propDicItem.propType == 3)
            {
                //解锁英雄
                int heroID = item.propId;
                //是否兑换道具,如果兑换道具之后应该怎么获取兑换道具
                if (item.propId.Equals(echangeItems[i].propId))
                {
                    // Prop type 3 is handled like a skin: unlocked and marked new when kept,
                    // reported as an exchange otherwise.
                    GzTK.TKEventOfValue(GzTK.TKE_1220_NIU_REWARD, "3");
                    Singleton<UserDataManager>.Instance.setUnlockSkinId(heroID);
                    Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(item.propId);
                }
                else
                {
                    GzTK.TKEventOfValue(GzTK.TKE_1220_NIU_CHANGE_REWARD, echangeItems[i].propId.ToString());
                }
            }
            else if (propDicItem.propType == 1)
            {
                //氪晶或是金币
                if (item.propId == 401)
                {
                    //金币
                    GzTK.TKEventOfValue(GzTK.TKE_1220_NIU_REWARD, "401");
                }
                else
                {
                    //复晶
                    GzTK.TKEventOfValue(GzTK.TKE_1220_NIU_REWARD, "402");
                }
            }
            else if (propDicItem.propType == 9)
            {
                //英雄宠物
                int propId = item.propId;
                if (propId != 0)
                {
                    //是否兑换道具,如果兑换道具之后应该怎么获取兑换道具
                    if (item.propId.Equals(echangeItems[i].propId))
                    {
                        // A kept pet (prop type 9) is unlocked through the Lua PetDataDicSystem,
                        // then element 1 of GetPetPowerData's return is parsed as an int and
                        // stored as the pet's current power; a non-numeric value throws
                        // FormatException.
                        LuaFramework.Util.CallMethod("PetDataDicSystem", "UnLockPet", propId);
                        int curLocalPower = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetPetPowerData", propId)[1].ToString());
                        LuaFramework.Util.CallMethod("PetDataDicSystem", "SetCurPetPower", propId, curLocalPower);
                    }
                    else
                    {
                        GzTK.TKEventOfValue(GzTK.TKE_1220_NIU_CHANGE_REWARD, echangeItems[i].propId.ToString());
                    }
                }
            }
            else if (propDicItem.propType == 8)
            {
                //判断 兑换获得的英雄宠物 （直接给奖励 不调用解锁英雄宠物的方法）
                if (!item.propId.Equals(echangeItems[i].propId))
                {
                    GzTK.TKEventOfValue(GzTK.TKE_1220_NIU_CHANGE_REWARD, echangeItems[i].propId.ToString());
                }
            }
        }

    }

    public void ShowRewardPanel(bool isShow)
    {
        // Visibility only; slot contents are reset separately by RestartEffectGo.
        this.rewardPanel.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// A reward count of 1 fills slot oneGo/0 and a count of 10 fills tenGo/0..9. Any other count
    /// fills no slot and schedules no close handler. The 3 s and 12 s delays keep the panel from
    /// closing while the reveal is still playing.
    /// </summary>
    public void RefreshRewardPanel(List<PropVarDataItem> allPropItems, int rewardCount, List<PropVarDataItem> echangeItems)
    {
        if (rewardCount == 1)
        {
            ViewMakeEggItem item = this.rewardPanel.gameObject.transform.Find("oneGo/0").GetComponent<ViewMakeEggItem>();
            item.index = 0;
            item.SetCurProp(allPropItems[0], echangeItems[0], 0);
            Invoke("AddCloseRewardBtnEventLogic", 3);
        }
        else if (rewardCount == 10)
        {
            for (int i = 0; i < allPropItems.Count; i++)
            {
                ViewMakeEggItem item = this.rewardPanel.gameObject.transform.Find("tenGo/" + i).GetComponent<ViewMakeEggItem>();
                item.index = i;
                item.SetCurProp(allPropItems[i], echangeItems[i], i);
            }
            Invoke("AddCloseRewardBtnEventLogic", 12);

        }

    }

    public void AddCloseRewardBtnEventLogic()
    {
        // The label promises what the repeat will spend. Coin: "one_more_egg" while coinNum is
        // above 0, otherwise the coin-exchange text. Ad: the ad text while advNum is above 0,
        // otherwise "one_more_egg". Anything else gets the coin-exchange text.
        if (lastUseEggType == 3)
        {
            if (this.getGoldEggCount() > 0)
            {
                oneEggAgainLab.text = Singleton<LanguageManager>.Instance.getLanguageByTID("one_more_egg");
            }
            else
            {
                oneEggAgainLab.text = Singleton<LanguageManager>.Instance.getLanguageByTID("one_more_egg_coin");
            }
        }
        else if (lastUseEggType == 2)
        {
            if (this.getAdsEggCount() > 0)
            {
                oneEggAgainLab.text = Singleton<LanguageManager>.Instance.getLanguageByTID("one_more_egg_ad");
            }
            else
            {
                oneEggAgainLab.text = Singleton<LanguageManager>.Instance.getLanguageByTID("one_more_egg");
            }
        }
        else
        {
            oneEggAgainLab.text = Singleton<LanguageManager>.Instance.getLanguageByTID("one_more_egg_coin");
        }


        // Re-enables the collider and makes a tap anywhere on the panel close it, then shows both
        // repeat buttons.
        rewardPanel.GetComponent<BoxCollider>().enabled = true;
        UIEventListener.Get(rewardPanel).onClick = this.CloseRewardPanel;
        oneEggAgainBtn.gameObject.SetActive(true);
        tenEggAgainBtn.gameObject.SetActive(true);

    }


    public void LookAdsClickLogic(GameObject btn)
    {
        GzTK.TKEvent(GzTK.TKE_1220_NIU_SHOW_AD);
        this.ReportAdsClickByType();
        // Click on the ad/coin button; the tip for "used up" is shown and the return code is
        // ignored.
        this.AdsEggLogic(btn);
    }
    /// <summary>
    /// 点击事件报送
    /// </summary>
    public void ReportAdsClickByType()
    {
        // Click analytics for default boxes 1 and 4 and pet boxes 1 and 2; other boxes send
        // nothing.
        if (curEggType == EGG_TYPE_DEFAULT)
        {
            if (eggNumType == 1)
            {   //周末扭蛋-初级
                GzTK.TKEvent("TKE_EGG_VEDIO_WEEKEDN_CLICK");
            }
            else if (eggNumType == 4)
            {   //碎片扭蛋
                GzTK.TKEvent("TKE_EGG_VEDIO_CHIP_CLICK");
            }
        }
        else if (curEggType == EGG_TYPE_PET)
        {
            if (eggNumType == 1)
            {   //青铜扭蛋-中级
                GzTK.TKEvent("TKE_EGG_VEDIO_BRONZE_CLICK");
            }
            else if (eggNumType == 2)
            {   //黄金扭蛋-高级
                GzTK.TKEvent("TKE_EGG_VEDIO_GOLDEN_CLICK");
            }
        }
    }

    /// <summary>
    /// 广告扭蛋逻辑
    /// </summary>
    /// <param name="btn">Button.</param>
    public int AdsEggLogic(GameObject btn, bool showTips = true)
    {
        // Return codes: 4 no network, 0 ad started or skipped, 2 ad not ready, 3 coins short, 1
        // coin draw started, -1 neither ads nor coin draws left. OneEggClickLogicNew falls back to
        // a token draw only on -1.
        if (!DeviceHelper.isNetworkReady())
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection")
              , new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            return 4;
        }

        // The ad branch needs both a remaining ad count and ad availability; otherwise the coin
        // branch is tried even when ads remain.
        if (Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(eggNumType, curEggType).advNum > 0
            && this.IsShowAdvBtn())
        {
            // With the ad-free privilege, AdsManager is told the video completed without one being
            // shown, and 0 is returned.
            if (Singleton<AvoidAdActivity>.Instance.CanAvoidAd())
            {        //有免广告特权
                if (GzLog.AD_LOG)
                {
                    Debugger.LogError("有免广告特权 直接扭蛋");
                }
                Singleton<AdsManager>.Instance.showLoginVideoComplete();
                return 0;
            }
            // When GzAdManager.isYomobLogic() holds and the channel is not GP,
            // GzAdManager.showVideo is used; a false return shows the not-ready tip and returns 2.
            // Failures are reported only when adEvent.setIsFail returns true.
            if (GzAdManager.isYomobLogic() && !Singleton<GzChannel>.Instance.isGP())
            {//yomob优先
                adEvent.setClickAdVideo(GetType().ToString());
                bool isNotRecruit = GzAdManager.showVideo();
                if (!isNotRecruit)
                {
                    Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("ads_is_not_ready"), new Vector3(0f, GameConfigs.height / 10f * 2f, 0f), false);
                    if (adEvent.setIsFail(GetType().ToString()))
                    {
                        GzTK.TKEventOfADError("Z2", "EGG_YOMOB");
                    }
                    return 2;
                }

                lookAdsFrom = LOOK_ADS_FROMEGG;
                return 0;
            }
            adEvent.setClickAdVideo(GetType().ToString());
            // Other channels ask AdsManager whether the login video can show; on failure the
            // returned error code goes into the ad-error report.
            ReturnData rebackData = Singleton<AdsManager>.Instance.loginVideoIsCanShowOfRD();
            if (rebackData.isSuccess())
            {
                Singleton<AdsManager>.Instance.showLoginVideo();
                lookAdsFrom = LOOK_ADS_FROMEGG;
                return 0;
            }
            else
            {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("ads_is_not_ready")
                    , new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
                if (adEvent.setIsFail(GetType().ToString()))
                {
                    GzTK.TKEventOfADError(rebackData.getAdErrorCode(), "EGG");
                }
                return 2;
            }
        }
        else if (Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(eggNumType, curEggType).coinNum > 0)
        {
            // Example: coinEggNum 500 and CoinNum 300 opens the coin-shortage panel, sets
            // lastUseEggType to 3 and returns 3. No coins are spent here; the server handles the
            // charge when Coin214Logic sends openType 3.
            if (Singleton<UserDataManager>.Instance.CoinNum < Singleton<BoxLimitDicManager>.Instance.GetBoxLimitDicItemOfBoxId(eggNumType, curEggType).coinEggNum)
            {
                lastUseEggType = 3;
                this.OpenBuyEggCoinPanel(1, false);
                return 3;
            }
            btn.AddComponent<TweenRotation>();
            btn.GetComponent<TweenRotation>().from = new Vector3(0, 0, 0);
            btn.GetComponent<TweenRotation>().to = new Vector3(0, 0, -90);
            btn.GetComponent<TweenRotation>().duration = 0.3f;
            btn.GetComponent<TweenRotation>().onFinished.Clear();
            // Coin214Logic is found by name when the rotation ends.
            btn.GetComponent<TweenRotation>().onFinished.Add(new EventDelegate(this, "Coin214Logic"));

            GzLightManager.instance.runEffectAddSpeed();
            return 1;
        }
        else
        {
            // OneEggClickLogicNew passes false for coin repeats, so no "used up" tip appears
            // before it falls back to a token draw.
            if (showTips)
            {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("timeNum_is_over")
                         , new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            }
            return -1;
        }
    }

    public void AdvEggActivity()
    {
        // Tween finish callback after a completed ad; sends a single draw with openType 2.
        this.SendUseActivityEggLogic(2);
    }

    public void SendUseActivityEggLogic(int useType)
    {
        if (useType == 1)
        {
            // Only the button that played its tween loses it: oneEggBtn for a token draw,
            // adsEggBtn for ad and coin draws. adsEggBtn's rotation is reset in every case.
            Destroy(oneEggBtn.GetComponent<TweenRotation>());
            oneEggBtn.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        else if (useType == 2)
        {
            Destroy(adsEggBtn.GetComponent<TweenRotation>());
        }
        else if (useType == 3)
        {
            Destroy(adsEggBtn.GetComponent<TweenRotation>());

        }
        adsEggBtn.transform.localEulerAngles = new Vector3(0, 0, 0);
        JsonObject jsonObj = new JsonObject();
        jsonObj.encode("eggId", this.getUseEggPropID());
        jsonObj.encode("boxId", eggNumType);
        // Single draws always send num 1, with openType equal to useType: 1 token, 2 ad, 3 coin.
        jsonObj.encode("num", 1);
        jsonObj.encode("openType", useType);
        StartAni();
        UIManager.showCollider();
        if (curEggType == EGG_TYPE_DEFAULT)
        {
            Singleton<NetManager>.Instance.call(
                NetConfig.HttpTaskType.HttpTaskType_UseActivityEgg, jsonObj, string.Empty, OneUseEggProtocolLogicOfDefault);
        }
        else
        {
            Singleton<NetManager>.Instance.call(
                NetConfig.HttpTaskType.HttpTaskType_UseActivityPetEgg, jsonObj, string.Empty, OneUseEggProtocolLogicOfPet);
        }
        // Recorded after the request is sent, so "one more" in OneEggClickLogicNew repeats the
        // same kind of draw.
        lastUseEggType = useType;
    }

    public void Coin214Logic()
    {
        // Tween finish callback for a coin draw; openType 3.
        this.SendUseActivityEggLogic(3);
    }

    public void RefreshCoinAndDiamondNum()
    {
        // Values come from UserDataManager, not from props; callers update those first.
        // PlayDiamondAnim also runs this through Invoke by name.
        diamoindLb.text = Singleton<UserDataManager>.Instance.DiamondNum.ToString();
        coinLb.text = Singleton<UserDataManager>.Instance.CoinNum.ToString();

    }

    public void RefreshNiuEggNum()
    {
        // Shows the count of the token matching the current tab; a missing prop reads as 0.
        PropVarDataItem item = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(this.getUseEggPropID());
        if (item == null)
        {
            niuEggLb.text = "0";
        }
        else
        {
            niuEggLb.text = item.propNum.ToString();
        }
    }

    /// <summary>
    /// 查询云端视频剩余条数
    /// </summary>
    void SyncVedioState()
    {
        // Requests the remaining daily video count with the user id, device id and the Unity
        // device identifier; OnResponseVedioState handles the answer.
        UIManager.showLoading(true, true);

        JsonObject jsonObj = new JsonObject();
        // 识别每一玩家
        jsonObj.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        jsonObj.encode("deviceId", DeviceHelper.getDeviceId());
        jsonObj.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
        jsonObj.encode("idType", 0);
        Singleton<NetManager>.Instance.call(
            NetConfig.HttpTaskType.HttpTaskType_GetVedioCountDown, jsonObj, string.Empty, OnResponseVedioState);
    }

    void OnResponseVedioState(NetData netData)
    {
        // The timing report reads httpRequestTime and m_dicHttpUrls for this key, so it must run
        // before RemoveRegisterHttpTime drops the key.
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_GetVedioCountDown, netData._errorCode,
            Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_GetVedioCountDown, netData._key);

        UIManager.showLoading(false, true);
        if (!netData._isSuccess)
        {
            return;
        }

        VedioAdCountDown ret = JsonMapper.ToObject<VedioAdCountDown>(netData._data);
        if (ret.code == 0)
        {
            // With no views left only a tip appears; otherwise the diamond-shortage source is
            // recorded and the video is requested, and the view is reported only when
            // showLoginVideo returns true.
            leftAdWatchNum = ret.data.a_times;
            if (leftAdWatchNum <= 0)
            {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("today_dont_have_ads_num")
                     , new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            }
            else
            {
                adEvent.setClickAdVideo(GetType().ToString());
                lookAdsFrom = LOOK_ADS_FROM_LESS_DIAMOND;
                if (!Singleton<AdsManager>.Instance.showLoginVideo(true))
                {
                    return;
                }
                InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_STORE_VIDEO, 2);
            }
        }
    }

    public void OnVideoAdComplete()
    {
        // A video started from the diamond-shortage path grants diamonds; any other source plays
        // the ad button rotation, whose finish sends the ad draw through AdvEggActivity, and then
        // reports the view to the server.
        if (lookAdsFrom == LOOK_ADS_FROM_LESS_DIAMOND)
        {
            //看视频 送钻石
            this.LessDiamondBack();
        }
        else
        {
            InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_GIFTBOX_ONLINE_VIDEO, 14);
            adsEggBtn.AddComponent<TweenRotation>();
            adsEggBtn.GetComponent<TweenRotation>().from = new Vector3(0, 0, 0);
            adsEggBtn.GetComponent<TweenRotation>().to = new Vector3(0, 0, -90);
            adsEggBtn.GetComponent<TweenRotation>().duration = 0.3f;
            adsEggBtn.GetComponent<TweenRotation>().onFinished.Clear();
            adsEggBtn.GetComponent<TweenRotation>().onFinished.Add(new EventDelegate(this, "AdvEggActivity"));
            GzLightManager.instance.runEffectAddSpeed();

            Singleton<BattleOverData>.Instance.SendServerAdsLookByNewFunction();
        }
    }

    /// <summary>
    /// 看完视频，领取钻石
    /// </summary>
    public void LessDiamondBack()
    {

        // Operation type 1001 with the configured reward amount; the server answer arrives in
        // OnOperateDiamondResponse.
        this.OperateDiamond(1001, this.watchAdRewadDiamondNum);
        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_STORE_VIDEO, 3);
    }

    public void OperateDiamond(int type, int diamondNum, string productId = "")
    {
        Debugger.Log("cheng begin--sychDiamond");
        UIManager.showLoading(true, true);
        
        JsonObject jsonObj = new JsonObject();
        // 识别每一玩家
        jsonObj.encode("userId", Singleton<UserDataManager>.Instance.UserId);
        jsonObj.encode("deviceId", DeviceHelper.getDeviceId());
        jsonObj.encode("oldHardid", SystemInfo.deviceUniqueIdentifier);
        jsonObj.encode("idType", 0);
        // operateType carries the caller's type, num the diamond amount, and "type" and "business"
        // are sent as fixed values.
        jsonObj.encode("operateType", type);
        jsonObj.encode("type", 1);
        jsonObj.encode("num", diamondNum);
        jsonObj.encode("business", string.Empty);
        Singleton<NetManager>.Instance.call(
            NetConfig.HttpTaskType.HttpTaskType_OperateDiamond, jsonObj, string.Empty, OnOperateDiamondResponse);
    }

    public void OnOperateDiamondResponse(NetData netData)
    {
        // Same order as OnResponseVedioState: report the timing first, then drop the key.
        Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_OperateDiamond, netData._errorCode,
            Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
        Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);

        UIManager.showLoading(false, true);
        if (!netData._isSuccess)
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"),
            new Vector3(0, GameConfigs.height / 10f * 2, 0), false);
            return;
        }

        // The animation and ad report run first; the diamond total is then taken from the server's
        // value rather than added locally, and the gain reported to analytics is the local
        // watchAdRewadDiamondNum.
        DiamondOperate ret = JsonMapper.ToObject<DiamondOperate>(netData._data);
        OnVedioAdDiamondBack(ret);
        Singleton<UserDataManager>.Instance.DiamondNum = ret.data.diamond;
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshHomeGlodAndDiamond, null);
        GameObject loginUI = UIManager.GetUI(UIType.UI_Start);
        if (loginUI != null)
        {
            loginUI.GetComponent<LoginPanelManager>().setVedioAdCount(leftAdWatchNum);
        }

        InfocUtils.ReportDiamondGet(InfocUtils.DIAMOND_GET_TYPE.DIAMOND_GET_TYPE_VIDEO_REWARD_TOTAL_REWARD,
            watchAdRewadDiamondNum, string.Empty, string.Empty);
    }

    /// <summary>
    /// 广告视频助力回调
    /// </summary>
    /// <param name="content"></param>
    private void OnVedioAdDiamondBack(DiamondOperate content)
    {
        Singleton<BattleOverData>.Instance.SendServerAdsLookByNewFunction();
        PlayDiamondAnim(watchAdRewadDiamondNum);
    }

    private void PlayDiamondAnim(int addCount)
    {

        // Target for the flying diamonds; FindChild is the older Transform lookup with the same
        // path meaning as Find.
        Transform toTransform = this.transform.FindChild("AllGo/home_diamond/diamond_sprite");

        string path = "prefab/Animator/diamond_ani";
        // The animation is created under the purchase panel; each child flies to the diamond icon
        // and destroys itself when its TweenTransform finishes.
        GameObject diamondAnimObj = NGUITools.AddChild(this.buyEggNumsPanel, Resources.Load(path) as GameObject);
        diamondAnimObj.transform.localPosition = Vector3.zero;
        for (int i = 0; i < diamondAnimObj.transform.childCount; i++)
        {
            GameObject diamondObj = diamondAnimObj.transform.GetChild(i).gameObject;
            diamondObj.SetActive(true);

            TweenTransform tt = diamondObj.GetComponent<TweenTransform>();
            TweenAlpha ta = diamondObj.GetComponent<TweenAlpha>();
            tt.to = toTransform;
            if (ta)
            {
                ta.ResetToBeginning();
                ta.PlayForward();
            }

            EventDelegate.Add(tt.onFinished, delegate
            {
                Destroy(diamondObj);
            });
        }

        // The whole object is destroyed after 2 seconds, and the labels are refreshed at the same
        // moment so the new total appears as the animation ends.
        Destroy(diamondAnimObj, 2);
        Invoke("RefreshCoinAndDiamondNum", 2);
    }

    // activity light
    void refreshLight() {
		// Blue lights only for BLUE_PANEL, which covers the weekend tab and every pet tab.
		lightManager.setLightType(curPanelType == BLUE_PANEL);
    }

    /// <summary>
    /// The only setter for curPanelType; it also sets curEggType and updates the lights so all
    /// three stay in step.
    /// </summary>
    public void setCurPanelType(int _curPanelType,int _eggType) {
        curPanelType = _curPanelType;
		curEggType = _eggType;
        refreshLight();
    }


    public int getUseEggPropID()
    {
        // Token prop per tab: 500 for every default box, 501 for pet box 1, 502 for any other pet
        // box. Example: pet box 2 spends and shows prop 502.
        if (curEggType == EGG_TYPE_DEFAULT)
        {
            return 500;
        }
        if (eggNumType == 1)
        {
            return 501;
        }
        return 502;
    }

    public int getPropEggCount()
    {
        // Count of the current tab's token, 0 when the prop is missing.
        PropVarDataItem item = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(getUseEggPropID());
        if (item == null)
        {
            return 0;
        }
        return item.propNum;
    }


    public int getAdsEggCount()
    {
        // Remaining ad draws for the current (eggNumType, curEggType) pair, read by
        // AddCloseRewardBtnEventLogic to choose the repeat label.
        return 		Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(eggNumType,curEggType).advNum;
    }

    public int getGoldEggCount()
    {
        // Remaining coin draws for the current pair, used the same way for coin repeats.
        return Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(eggNumType, curEggType).coinNum;
    }


}
