/*
 * Drives the egg activity screen through the game's own UI in a running scene, against a local
 * GameServer that each test instance starts. The constructor points NetConfig.HttpUrl at that
 * server and sets the channel, all before any test boots. Dispose stops the server before the base
 * teardown. Open boots the host, waits for the user sync and reaches the egg panel through the
 * hero screen. The Text, Tap and Active helpers resolve paths under the panel's "AllGo" child, so
 * Open must run before any of them. Tests tick frames so that requests and animations can finish
 * before they assert.
 */
using UnityEngine;
using Xunit;

public class EggTests : SceneTest
{
    private GameServer.Server server;
    /// <summary>
    /// Set only by Open; the helpers dereference it, so every test calls Open before using them.
    /// </summary>
    private ViewEggActivityPanel panel;

    public EggTests()
    {
        // xUnit builds a new instance for each test, so every test gets its own server and starts
        // from that server's initial state.
        server = GameServer.Server.Start();
        NetConfig.HttpUrl = server.Url;
        UmengUtils.m_channel = ChannelType.GP;
    }

    public override void Dispose()
    {
        server.Stop();
        base.Dispose();
    }

    /// <summary>Starts the game, waits for the user sync, and opens the egg screen the game's way: the hero screen's way to get pieces of skin 161.</summary>
    private void Open()
    {
        Host.Boot();
        // Reaching 100 diamonds is how the test knows the user sync has landed. Later tests rely
        // on exactly that balance: the ten-draw asks for 100, and lowering it to 50 makes it
        // unaffordable.
        TickUntil(() => Singleton<UserDataManager>.Instance.DiamondNum == 100);
        UICamera.Tap(UIManager.GetUI(UIType.UI_Start).transform.Find("HeroBtn").gameObject);
        // Ten frames let the hero screen build its heads before one is searched for.
        Tick(10);
        ChooseHeroPanel hero = UIManager.GetUI(UIType.UI_ChooseHeroPanel).GetComponent<ChooseHeroPanel>();
        // Hero 161 does not yet have enough pieces, so its ToGetButton is shown, and that button
        // is the route to the egg panel.
        UICamera.Tap(hero.allHeroHead.Find(h => h.heroSkinItem.hero_id == 161).gameObject);
        UICamera.Tap(hero.transform.Find("ToGetButton").gameObject);
        panel = UIManager.GetUI(UIType.UI_ActivityEggPanel).GetComponent<ViewEggActivityPanel>();
        Tick();
    }

    /// <summary>
    /// Transform.Find returns null for a wrong path, so in all three helpers a mistyped path fails
    /// with a NullReferenceException rather than a failed assertion.
    /// </summary>
    private string Text(string path)
    {
        return panel.transform.Find("AllGo/" + path).GetComponent<UILabel>().text;
    }

    private void Tap(string path)
    {
        UICamera.Tap(panel.transform.Find("AllGo/" + path).gameObject);
    }

    private bool Active(string path)
    {
        return panel.transform.Find("AllGo/" + path).gameObject.activeInHierarchy;
    }

    [Fact]
    public void ScreenOpensOnTheFirstBoxWithAdsAndSwitchesPools()
    {
        Open();
        // The panel opens on box index 0 with a zero token balance and five ad draws left.
        Assert.Equal("圣诞扭蛋", Text("titleLabel"));
        Assert.Equal("0", Text("home_eggCoin/eggCoin_label"));
        Assert.Equal("广告扭蛋[剩余5]", Text("buttons/adsEggBtnLabel"));
        Assert.Equal("12-01～01-05", Text("activityTimeTip/Label"));
        Assert.Equal("Activity_1", panel.transform.Find("AllGo/leftBg/Activity_Tex").GetComponent<UITexture>().mainTexture.name);

        // Selecting button 1 swaps the title and egg texture, hides the time tip, changes the
        // light type and moves the selected sprite from button 0 to button 1.
        UICamera.Tap(panel.allBtnItems[1].gameObject);
        Assert.Equal("周末扭蛋", Text("titleLabel"));
        Assert.False(Active("activityTimeTip"));
        Assert.Equal("蓝灯泡", GzLightManager.Cur_Light_Type2);
        Assert.Equal("blueEggBox", panel.eggTex.mainTexture.name);
        Assert.True(panel.allBtnItems[1].selectedSp.activeSelf);
        Assert.False(panel.allBtnItems[0].selectedSp.activeSelf);

        Tap("CloseBtn");
        // Closing returns to the login panel, not to the hero screen the egg panel was opened
        // from.
        Assert.Equal("LoginPanel(Clone)", UIManager.GetStackTopObj().name);
    }

    [Fact]
    public void DrawOneWithoutTokensBuysOneThenShowsTheReward()
    {
        Open();
        // With no tokens, the one-draw button opens the buy panel for a single token instead of
        // drawing.
        Tap("buttons/OneEggBtn");
        Assert.True(Active("buyEggNumsPanel/Bg/back/buyBtn"));
        Assert.Equal("x1", Text("buyEggNumsPanel/Bg/back/sp/light/conNum"));
        Tap("buyEggNumsPanel/Bg/back/buyBtn");
        // The draw follows the purchase with no second tap; the wait ends when the reward panel
        // shows.
        TickUntil(() => Active("getOneRewardPanel"));
        // The token label and prop 500 are both still 0 because the bought token went straight
        // into the draw. The diamond label must match the balance after the purchase.
        Assert.Equal("0", Text("home_eggCoin/eggCoin_label"));
        Assert.Equal(Singleton<UserDataManager>.Instance.DiamondNum.ToString(), Text("home_diamond/diamond_label"));
        Assert.Equal(0, Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(500));
        Assert.True(Active("getOneRewardPanel/oneGo/0"));
        Assert.StartsWith("x", panel.transform.Find("AllGo/getOneRewardPanel/oneGo/0/num").GetComponent<UILabel>().text);
        // The again button appears only once the reward animation is over, hence 100 frames.
        Tick(100);
        Assert.True(Active("getOneRewardPanel/oneEggAgainBtn"));
        Tap("getOneRewardPanel");
        Assert.False(Active("getOneRewardPanel"));
    }

    [Fact]
    public void ARefusedDrawShowsTheTipAndNoPrize()
    {
        Open();
        // Holding one of prop 500 makes the one-draw go to the server instead of opening the buy
        // panel.
        Singleton<PropVarDataManger>.Instance.RefreshAllPropStr("500:1");
        Tap("buttons/OneEggBtn");
        TickUntil(() => UIManager.Root.transform.Find("TipsPanel(Clone)") != null);
        // The refusal shows the no-network tip with an NGUI colour prefix. The lock panel must be
        // off again so the screen stays usable.
        Assert.Equal("[ffff00]" + Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), UIManager.Root.transform.Find("TipsPanel(Clone)/Label").GetComponent<UILabel>().text);
        Assert.False(panel.lockPanel.gameObject.activeSelf);
        Tick(150);
        // After 150 frames there is still no reward panel and the seeded token is still 1, so
        // nothing was spent.
        Assert.False(Active("getOneRewardPanel"));
        Assert.Equal(1, Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(500));
    }

    [Fact]
    public void DrawTenWithoutEnoughTokensOrDiamondsOffersTheStores()
    {
        Open();
        Tap("buttons/TenEggBtn");
        Assert.Equal("x 10", Text("buyEggNumsPanel/Bg/back/sp/light/conNum"));
        Assert.Equal("100", Text("buyEggNumsPanel/Bg/back/needLb/needNum"));
        Assert.True(Active("buyEggNumsPanel/Bg/back/buyBtn"));

        // After dropping to 50 diamonds and reopening, the buy button is hidden and the shortage
        // text shows.
        Singleton<UserDataManager>.Instance.DiamondNum = 50;
        Tap("buttons/TenEggBtn");
        Assert.False(Active("buyEggNumsPanel/Bg/back/buyBtn"));
        Assert.Equal("钻石不足", Text("buyEggNumsPanel/Bg/back/desc"));
        // buyCoin opens the diamond store with the egg panel recorded as its origin and removes
        // the egg panel. The log check confirms the switch threw nothing.
        Tap("buyEggNumsPanel/Bg/back/buyCoin");
        Assert.Equal(UIType.UI_ActivityEggPanel, UIManager.GetUI(UIType.UI_DiamondStore).GetComponent<StorePanelManager>().fromType);
        Assert.DoesNotContain("Exception", Log);
        Assert.Null(UIManager.GetUI(UIType.UI_ActivityEggPanel));
    }

    [Fact]
    public void AdDrawPlaysTheVideoAndCoinDrawSpendsCoins()
    {
        // These phone flags report the ironSource video as ready and finished, so an ad draw
        // completes with no real video.
        SetPhone("ironSourceVideoReady", true);
        SetPhone("ironSourceVideoFinished", true);
        SetPhone("isNetworkReady", true);
        Open();
        Tap("buttons/AdsEggBtn");
        // On-screen index 0 maps to box id 2 and index 1 to box id 1. Each ad draw lowers that
        // box's advNum from 5 to 4.
        TickUntil(() => Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(2, 1).advNum == 4);
        Assert.Contains("[ironsource] show rewarded video", Log);
        Assert.Equal("广告扭蛋[剩余4]", Text("buttons/adsEggBtnLabel"));
        Tick(150);
        Tap("getOneRewardPanel");
        UICamera.Tap(panel.allBtnItems[1].gameObject);
        Tap("buttons/AdsEggBtn");
        TickUntil(() => Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(1, 1).advNum == 4);
        Assert.Equal("广告扭蛋[剩余4]", Text("buttons/adsEggBtnLabel"));

        // Once box 2's ad count is zeroed and the panel refreshes, the ads button spends coins
        // instead. The wait is on box 2's coinNum reaching 4.
        Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(2, 1).advNum = 0;
        panel.RefreshAdsNum();
        Tick(120);
        Tap("buttons/AdsEggBtn");
        TickUntil(() => Singleton<BoxEggActivityVarSystem>.Instance.GetBoxEggActivityVarItemOfBoxId(2, 1).coinNum == 4);
        TickUntil(() => Active("getOneRewardPanel"));
        Assert.True(Singleton<UserDataManager>.Instance.CoinNum >= 900);
    }

    [Fact]
    public void WatchingAnAdForDiamondsRaisesTheCounterAfterTheFlight()
    {
        SetPhone("ironSourceVideoReady", true);
        SetPhone("ironSourceVideoFinished", true);
        Open();
        // Opens the buy panel directly, with its ad-diamond button available.
        panel.OpenBuyEggCoinPanel(1, true);
        Tap("buyEggNumsPanel/Bg/back/adDiamondBtn");
        // The data jumps at once (100 + 10 = 110), but the label stays at 100 while the
        // diamond_ani clone flies. It shows 110 only after 70 more frames.
        TickUntil(() => Singleton<UserDataManager>.Instance.DiamondNum == 110);
        Assert.Equal("100", Text("home_diamond/diamond_label"));
        Assert.NotNull(panel.transform.Find("AllGo/buyEggNumsPanel/diamond_ani(Clone)"));
        Tick(70);
        Assert.Equal("110", Text("home_diamond/diamond_label"));
        // The start screen's video-ad counter is kept equal to the panel's leftAdWatchNum.
        Assert.Equal(panel.leftAdWatchNum.ToString(), UIManager.GetUI(UIType.UI_Start).GetComponent<LoginPanelManager>().vedioAdCountLabel.text);
        Assert.Contains("[infoc] diamond DIAMOND_GET_TYPE_VIDEO_REWARD_TOTAL_REWARD 10", Log);
    }

    [Fact]
    public void ActivityRepliesOpenTheDoubleEggScreen()
    {
        Open();
        // An empty weekend-activity reply opens no double-denier screen.
        BufferManager.ClickWeekendActivityLogic(new NetData());
        Assert.Null(UIManager.GetUI(UIType.UI_DoubleDenierPanel));

        // With zero coins, the buy panel's goNextPanelBtn leads to the double-denier screen on
        // activity 1. The egg panel is closed and weekData is stored.
        Singleton<UserDataManager>.Instance.CoinNum = 0;
        panel.OpenBuyEggCoinPanel(1, false);
        Tap("buyEggNumsPanel/Bg/back/goNextPanelBtn");
        TickUntil(() => UIManager.GetUI(UIType.UI_DoubleDenierPanel) != null);
        Assert.Equal(1, ActivityConstant.CurChooseActivityId);
        Assert.Null(UIManager.GetUI(UIType.UI_ActivityEggPanel));
        Assert.NotNull(BufferManager.weekData);

        // popUI is cleared before the reply is fed in directly. The check is that activity 2's
        // score of 30 from the JSON reaches AllActivityVarSystem.
        BufferManager.popUI = false;
        BufferManager.OpenDoubleDenierLogic(new NetData { _data = "{\"code\":0,\"data\":{\"activityList\":[{\"activityId\":2,\"score\":30}]}}" });
        Assert.Equal(30, Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(2).score);
    }
}
