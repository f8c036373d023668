/*
 * Drives the channel, ad-availability and ad-reporting code. Each test sets the static build
 * channel UmengUtils.m_channel and sets phone-side answers through SetPhone, then asserts on
 * return values, singleton fields and lines in Log. Each test picks its channel before the first
 * query, because the same call is expected to answer differently on each channel.
 */
using LuaFramework;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
    [Fact]
    public void ChannelQueriesFollowTheBuildAndThePhone()
    {
        UmengUtils.m_channel = ChannelType.GP;
        GzChannel channel = Singleton<GzChannel>.Instance;
        Assert.True(channel.HasGDPR());
        Assert.Equal("GP", channel.getCurChannel());
        Assert.False(channel.isChinaGPUser());
        SetPhone("isChinaLocal", "zh_CN");
        Assert.True(channel.isChinaUser());
        Assert.False(channel.isChinaIOSUser());

        // The same GzChannel singleton is asked again after the static channel changes, so its
        // answers must follow m_channel on each call; on CN the name is expected to be "oppo".
        UmengUtils.m_channel = ChannelType.CN;
        Assert.Equal("oppo", channel.getCurChannel());
        Assert.False(channel.HasGDPR());
        Assert.False(channel.isChinaUser());
        Assert.Equal("当前渠道oppo", channel.getMessage());

        UmengUtils.m_channel = ChannelType.Ios;
        SetPhone("isChinaUser", true);
        Assert.True(channel.isChinaIOSUser());
        Assert.Equal(SystemLanguage.ChineseSimplified, GzChannel.getCurLanguage());
    }

    [Fact]
    public void ChannelBuildsMaskAdsExceptOnTheirAdChannels()
    {
        // On CN, masking follows the phone's getChannel string: "oppo" keeps ads and video, and
        // "meizu" masks both. On GP, ads are expected to be unmasked without a new getChannel
        // answer.
        UmengUtils.m_channel = ChannelType.CN;
        SetPhone("getChannel", "oppo");
        Assert.False(GzAdManager.MaskAds());
        Assert.True(GzAdManager.IsSupportVedioAd());
        SetPhone("getChannel", "meizu");
        Assert.True(GzAdManager.MaskAds());
        Assert.False(GzAdManager.IsSupportVedioAd());
        UmengUtils.m_channel = ChannelType.GP;
        Assert.False(GzAdManager.MaskAds());
    }

    [Fact]
    public void BuiltInVideoFallsBackToTheRewardVideo()
    {
        UmengUtils.m_channel = ChannelType.GP;
        // With nothing ready, the login video is expected to fail with A02 on ID_InnerPush and
        // with B20E on ID_Supersonic. Once the IronSource video is ready, InnerPush gives A01,
        // which is the fallback the test name describes.
        ReturnData notReady = AdsUtils.adCanShowOfRD(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, AdsManager.ADChannel.ID_InnerPush);
        Assert.False(notReady.isSuccess());
        Assert.Equal("A02", notReady.getAdErrorCode());
        ReturnData reward = AdsUtils.adCanShowOfRD(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, AdsManager.ADChannel.ID_Supersonic);
        Assert.Equal("B20E", reward.getAdErrorCode());

        SetPhone("ironSourceVideoReady", true);
        Assert.Equal("A01", AdsUtils.adCanShowOfRD(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, AdsManager.ADChannel.ID_InnerPush).getAdErrorCode());
        Assert.True(Singleton<AdsManager>.Instance.loginVideoIsCanShow());

        UmengUtils.m_channel = ChannelType.TapTap;
        SetPhone("innerVideoCanShow", true);
        Assert.True(AdsUtils.adCanShow(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO, AdsManager.ADChannel.ID_InnerPush));
    }

    [Fact]
    public void RewardVideoPlaysThroughIronSourceAndReportsCompletion()
    {
        UmengUtils.m_channel = ChannelType.GP;
        PlayerPrefs.SetInt("GDPR_HAD_AGREED", 1);
        PlayerPrefs.SetInt("GDPR_AGREED_COLLECT_DATA", 1);
        IronSourceUtils.initAD();
        Assert.Contains("[ironsource] consent True", Log);
        Assert.Contains("[ironsource] init YOUR_IRONSOURCE_APP_KEY rewardedVideo", Log);

        // With no video ready, showLoginVideo still returns true; it logs the B3E key and never
        // reaches the IronSource show call.
        Assert.True(Singleton<AdsManager>.Instance.showLoginVideo());
        Assert.Contains("key=B3E安卓", Log);
        Assert.DoesNotContain("[ironsource] show rewarded video", Log);

        SetPhone("ironSourceVideoReady", true);
        SetPhone("ironSourceVideoFinished", true);
        Singleton<AdsManager>.Instance.showLoginVideo();
        Assert.Contains("key=B3S安卓", Log);
        Assert.Contains("[ironsource] show rewarded video", Log);
        // Index 5 of the rate buffer is expected to be 2 after this test's two showLoginVideo
        // calls.
        Assert.Equal(2, Singleton<GzTouTiaoRateBuffer>.Instance.times[5]);
        IronSourceUtils.adPause(true);
        Assert.Contains("[ironsource] pause True", Log);
    }

    [Fact]
    public void InterstitialShowsTheOldInsertAndReportsIt()
    {
        UmengUtils.m_channel = ChannelType.GP;
        // Showing is refused until the phone reports insertScreenAdCanShow. After that, one show
        // calls the phone with (2, 0), logs B10S and the start events, and sets adsLookCount to 1.
        Assert.False(Singleton<AdsManager>.Instance.showInsertScreen());
        SetPhone("insertScreenAdCanShow", true);
        Assert.True(Singleton<AdsManager>.Instance.showInsertScreen());
        Assert.Contains("[phone] com.game.DeviceHelper.insertScreenAdShow(2, 0)", Log);
        Assert.Contains("key=B10S", Log);
        Assert.Contains("TKE_INSERT_ADVERTISE_START value=OldInsert", Log);
        Assert.Contains("TKE_INSERT_ADVERTISE_START_FROM", Log);
        Assert.Equal(1, Singleton<BattleOverData>.Instance.adsLookCount);
        Assert.Contains("event AD_INNER_ADVERTISE_TIMES", Log);
    }

    [Fact]
    public void FixLogicTurnsOffOffGpAndRepreparesOnGp()
    {
        // prepareTime and prepareSta are static, so they are reset before the component is made;
        // values left by another test would otherwise shift the timing checked below.
        UmengUtils.m_channel = ChannelType.CN;
        GzAdFixLogic.prepareTime = 0f;
        GzAdFixLogic.prepareSta = false;
        GzAdFixLogic fix = new GameObject("fix").AddComponent<GzAdFixLogic>();
        // On CN the component stays on through 29 ticks of 1f and must be off after 2 more, 31 in
        // all.
        Tick(29, 1f);
        Assert.True(fix.enabled);
        Tick(2, 1f);
        Assert.False(fix.enabled);

        // On GP it stays on through 31 ticks and logs insertScreenAdPrepare(2); 31 more ticks with
        // the ad ready set prepareSta.
        UmengUtils.m_channel = ChannelType.GP;
        GzAdFixLogic.prepareTime = 0f;
        fix.enabled = true;
        Tick(31, 1f);
        Assert.True(fix.enabled);
        Assert.Contains("insertScreenAdPrepare(2)", Log);
        SetPhone("insertScreenAdCanShow", true);
        Tick(31, 1f);
        Assert.True(GzAdFixLogic.prepareSta);
        GzAdFixLogic.SetNotPrepareInsertAD();
        Assert.False(GzAdFixLogic.prepareSta);
    }

    [Fact]
    public void MessagesAndTheFreeAdPanelFollowTheCdnAndTheVideo()
    {
        UmengUtils.m_channel = ChannelType.GP;
        string message = Gz_Ad_Message_Logic.Instance().getMessage();
        Assert.StartsWith("当前渠道GP 支持广告头条广告状态头条广告是否支持False", message);

        new GameObject(UIManager.UI_ROOT);
        GameObject panel = UIManager.CreateUI(UIType.UI_FreeAd).obj;
        SetPhone("ironSourceVideoReady", true);
        AdsUtils.prepareComplete(AdsManager.AD_SENCE.SENCE_LOGIN_VIDEO);
        Assert.True(panel.transform.Find("VideoBtn").gameObject.activeSelf);
        Assert.False(Singleton<AvoidAdActivity>.Instance.CanAvoidAd());
    }

    [Fact]
    public void LuaReadsTheChannelThroughTheWrap()
    {
        UmengUtils.m_channel = ChannelType.GP;
        // Channel returns two values: the channel name, and whether two reads of
        // Singleton_GzChannel.Instance compare equal. CallMethod returns both as an object array,
        // so true means the wrap yields the same instance.
        Util.State.DoString("LuaTest = LuaTest or {} function LuaTest.Channel() return Singleton_GzChannel.Instance:getCurChannel(), Singleton_GzChannel.Instance == Singleton_GzChannel.Instance end", "test");
        Assert.Equal(new object[] { "GP", true }, Util.CallMethod("LuaTest", "Channel"));
    }
}
