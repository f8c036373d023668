/*
 * Covers game start-up and the shared UI services: booting with saved preferences, the Lua release
 * version, the UI stack and loading overlay, language lookup, events and tips, sound, and the
 * release check. Tests that need data from the network call BootWithServer, which starts one
 * server per test instance and points NetConfig at it. Dispose stops that server only if one was
 * started.
 */
using System.Linq;
using LuaFramework;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
    /// <summary>
    /// Records how often the UI stack tells this component that its panel is on top again.
    /// </summary>
    private class PopListener : MonoBehaviour, UI_Pop_Listener
    {
        public int shown;

        public void popUIOfShowThis()
        {
            shown++;
        }
    }

    [Fact]
    public void StartGameLoadsTheSavedUserAndOpensTheStartScreen()
    {
        // The saved nickname and user id must be restored by boot and shown on the login panel.
        PlayerPrefs.SetString("NickName", "arrow");
        PlayerPrefs.SetInt("UserId", 42);
        GameObject hotUpdate = new GameObject(HotUpdateUIEvent.PANEL_NAME);
        // Boot replaces a release version of 0 with 1.
        NetConfig.releaseVer = 0;
        Host.Boot();
        Tick();
        Assert.True(HotUpdateSta.IsHotUpdateOver);
        Assert.False(hotUpdate.activeSelf);
        Assert.Equal(1, NetConfig.releaseVer);
        Assert.Equal(42, Singleton<UserDataManager>.Instance.UserId);
        GameObject login = UIManager.GetUI(UIType.UI_Start);
        Assert.Equal("LoginPanel(Clone)", login.name);
        Assert.Same(UIManager.Root.transform, login.transform.parent);
        Assert.Equal("arrow", login.GetComponent<LoginPanelManager>().inputLabel.text);
        Assert.Equal("开始游戏", login.transform.Find("StartBtn/Label").GetComponent<UILabel>().text);

        // A failed update clears the hot-update-finished flag again.
        GzLogic.StartGameOfUpdateFail();
        Assert.False(HotUpdateSta.IsHotUpdateOver);
    }

    [Fact]
    public void ReleaseVersionStaysWhenLuaFails()
    {
        // The Lua getter is saved in a global and replaced by one that raises an error.
        // SetCurReleaseVer must then keep 7 and log the error text, and afterwards the getter is
        // restored.
        Util.State.DoString("LuaTestSaved = InitDataProtocalManager.GetReleaseVer InitDataProtocalManager.GetReleaseVer = function() error('offline') end", "test");
        NetConfig.releaseVer = 7;
        GzLogic.SetCurReleaseVer();
        Util.State.DoString("InitDataProtocalManager.GetReleaseVer = LuaTestSaved", "test");
        Assert.Equal(7, NetConfig.releaseVer);
        Assert.Contains("offline", Log);
    }

    [Fact]
    public void TestSwitchRunsTheDataStart()
    {
        new GameObject("Data").AddComponent<DataManager>();
        new GameObject(UIManager.UI_ROOT);
        // With initUserDataManager set, one tick of TesgGzLogic is enough to open the start
        // screen.
        new GameObject("test").AddComponent<TesgGzLogic>().initUserDataManager = true;
        Tick();
        Assert.NotNull(UIManager.GetUI(UIType.UI_Start));
    }

    [Fact]
    public void StackTraceReportNamesTheTopPanel()
    {
        new GameObject(UIManager.UI_ROOT);
        // With an empty stack the report names the panel NONE, and the text must not contain the
        // method name.
        GzLogic.GetStackTraceModelNameLogic();
        Assert.Contains("[talkingdata] event TKE_AD_ERROR_STACK_TRACE value=", Log);
        Assert.Contains("面板为：NONE", Log);
        Assert.DoesNotContain("GetStackTraceModelName", Log);
        UIManager.CreateUI(UIType.UI_Start);
        GzLogic.GetStackTraceModelNameLogic();
        Assert.Contains("面板为：LoginPanel(Clone)", Log);

        GzTK.TKEventOfADError("Z2", "EGG");
        Assert.Contains("event AD_ERROR_MONITOR code=Z2 scene=EGG", Log);
    }

    [Fact]
    public void UiStackOpensPopsAndTellsTheNewTop()
    {
        GameObject root = new GameObject(UIManager.UI_ROOT);
        GameObject login = UIManager.CreateUI(UIType.UI_Start).obj;
        // The listener sits on the login panel, so popping the store must notify it exactly once.
        PopListener listener = login.AddComponent<PopListener>();
        UIClass store = UIManager.CreateUI(UIType.UI_DiamondStore);
        Assert.Equal("DiamondStorePanel(Clone)", store.obj.name);
        Assert.Same(store.obj, UIManager.GetStackTopObj());
        // An unknown Lua panel name gives null and leaves the stack unchanged.
        Assert.Null(UIManager.CreateUIOfLua("NoSuchPanel"));

        UIManager.PopUI();
        Assert.Equal(1, listener.shown);
        Assert.Same(login, UIManager.GetStackTopObj());
        // The popped panel is destroyed only on the next tick, and after that GetUI no longer
        // finds it.
        Tick();
        Assert.True(store.obj == null);
        Assert.Null(UIManager.GetUI(UIType.UI_DiamondStore));

        // The first argument controls the loading indicator and the second the touch-blocking
        // collider. ShowCollider turns on only the collider, and hideLoading turns it off again.
        UIManager.showLoading(true, true);
        Transform loading = root.transform.Find("LoadingPanel(Clone)");
        Assert.True(loading.Find("Loading").gameObject.activeSelf);
        Assert.True(loading.Find("Collider").gameObject.activeSelf);
        UIManager.showLoading(false, true);
        Assert.False(loading.Find("Collider").gameObject.activeSelf);
        UIManager.showCollider();
        Assert.False(loading.Find("Loading").gameObject.activeSelf);
        Assert.True(loading.Find("Collider").gameObject.activeSelf);
        UIManager.hideLoading();
        Assert.False(loading.Find("Collider").gameObject.activeSelf);

        UISprite sprite = login.AddComponent<UISprite>();
        UIManager.SetSpriteGray(sprite);
        Assert.Equal(0.5f, sprite.color.r);

        UIManager.PopAll();
        Assert.Null(UIManager.GetStackTopObj());
    }

    [Fact]
    public void LanguageEventsAndTips()
    {
        // A known text id returns its localized string, and an unknown id returns an empty string
        // rather than null.
        Assert.Equal("开始游戏", Singleton<LanguageManager>.Instance.getLanguageByTID("start_game"));
        Assert.Equal(string.Empty, Singleton<LanguageManager>.Instance.getLanguageByTID("no_such_id"));
        Assert.Equal(SystemLanguage.ChineseSimplified, Singleton<LanguageManager>.Instance.getLanguageType());

        object received = null;
        EventDispatcher.EventHandler handler = data => received = data;
        EventDispatcher.instance.AddEventListener(EventNameList.eEventOnTouch, handler);
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventOnTouch, "tap");
        Assert.Equal("tap", received);
        // After removal the handler is not called, so received keeps the first value.
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventOnTouch, handler);
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventOnTouch, "again");
        Assert.Equal("tap", received);

        GameObject root = new GameObject(UIManager.UI_ROOT);
        // A second showTipOnce replaces the first, so one tip is left, with the second text at y =
        // 144.
        Singleton<TipsManager>.Instance.showTipOnce("first", new Vector3(0, 144, 0), false);
        Singleton<TipsManager>.Instance.showTipOnce("second", new Vector3(0, 144, 0), false);
        Tick();
        Assert.Equal(1, root.transform.childCount);
        Transform tip = root.transform.GetChild(0);
        Assert.Equal("second", tip.Find("Label").GetComponent<UILabel>().text);
        Assert.Equal(144f, tip.localPosition.y);
        // 61 frames of 1/30 s (about 2.03 s) are enough for the tip to remove itself.
        Tick(61, 1f / 30f);
        Assert.Equal(0, root.transform.childCount);
    }

    [Fact]
    public void TodaysActivityOpensFromTheStartScreenSetsTheModeAndReturns()
    {
        Host.Boot();
        UICamera.Tap(UIManager.GetUI(UIType.UI_Start).transform.Find("TimeActivityBtn").gameObject);
        GameObject panel = UIManager.GetStackTopObj();
        Assert.Equal("TimeActivityPanel(Clone)", panel.name);
        Tick();
        // Both start buttons set the mode and start an online game, and the tap also plays the
        // button sound.
        UICamera.Tap(panel.transform.Find("TimeStartBtn").gameObject);
        Assert.Equal(EModeType.eOneLimited, GameLogic.ModeManager.getModeType());
        Assert.Contains("startOnlineGame eOneLimited", Log);
        Assert.Contains("[audio] button plays", Log);
        UICamera.Tap(panel.transform.Find("TraditionStartBtn").gameObject);
        Assert.Equal(EModeType.eOneUnlimited, GameLogic.ModeManager.getModeType());
        Assert.Contains("startOnlineGame eOneUnlimited", Log);

        // Return destroys the panel on the next tick and leaves the login panel on top.
        UICamera.Tap(panel.transform.Find("ReturnBtn").gameObject);
        Tick();
        Assert.True(panel == null);
        Assert.Equal("LoginPanel(Clone)", UIManager.GetStackTopObj().name);
    }

    private GameServer.Server server;

    /// <summary>Starts the game against a new server.</summary>
    private void BootWithServer()
    {
        // The server is started once and reused if a test boots twice.
        server = server ?? GameServer.Server.Start();
        NetConfig.HttpUrl = server.Url;
        Host.Boot();
    }

    public override void Dispose()
    {
        server?.Stop();
        base.Dispose();
    }

    /// <summary>
    /// Returns the start screen's name, gold and diamond labels, in that order.
    /// </summary>
    private static string[] StartScreenLabels()
    {
        Transform login = UIManager.GetUI(UIType.UI_Start).transform;
        return new[] { "Input/Label", "Gold", "Diamond" }.Select(path => login.Find(path).GetComponent<UILabel>().text).ToArray();
    }

    [Fact]
    public void StartScreenShowsTheSyncedCoinsAndDiamonds()
    {
        BootWithServer();
        // Before the server sync the labels show no name and zero coins and diamonds.
        Assert.Equal(new[] { "", "0", "0" }, StartScreenLabels());
        // The saved DiamondNum preference is the sign that the sync has finished and been written.
        TickUntil(() => PlayerPrefs.HasKey("DiamondNum"));
        UserDataManager user = Singleton<UserDataManager>.Instance;
        Assert.NotEqual(0, user.CoinNum);
        Assert.Equal(new[] { "", user.CoinNum.ToString(), user.DiamondNum.ToString() }, StartScreenLabels());
    }

    [Fact]
    public void TheSyncedUserIsSavedForTheNextStart()
    {
        // The nickname contains an ampersand so that saving and reloading must keep it unchanged.
        PlayerPrefs.SetString("NickName", "Tom & Jerry");
        BootWithServer();
        TickUntil(() => PlayerPrefs.HasKey("DiamondNum"));
        UserDataManager user = Singleton<UserDataManager>.Instance;
        Assert.NotEqual(0, user.UserId);
        string[] synced = { user.NickName, user.CoinNum.ToString(), user.DiamondNum.ToString() };
        // The engine is reset and the game booted again without the server, so the labels can only
        // come from what the sync saved.
        Engine.Reset();
        Host.Boot();
        Assert.Equal(new[] { "Tom & Jerry", synced[1], synced[2] }, StartScreenLabels());
        Assert.Equal(synced, StartScreenLabels());
    }

    [Fact]
    public void SoundsRespectTheSwitchAndTheDistanceToThePlayer()
    {
        // With the Sound preference at 0 nothing plays, and at 1 the button sound plays at the
        // origin with volume 1.
        PlayerPrefs.SetInt("Sound", 0);
        Singleton<AudioManager>.Instance.playButton();
        Assert.DoesNotContain("[audio]", Log);
        PlayerPrefs.SetInt("Sound", 1);
        Singleton<AudioManager>.Instance.playButton();
        Assert.Contains("[audio] button plays at (0.0, 0.0, 0.0) volume 1", Log);

        GameObject player = new GameObject("me");
        player.AddComponent<PlayerEvent>();
        // Once a player is registered, playSound scales by distance to it. A source 11 units away
        // creates no sound object, and one 3 units away plays at volume 0.25 at its own position.
        Singleton<GameValues>.Instance.player = player;
        GameObject far = new GameObject("far");
        far.transform.localPosition = new Vector3(11, 0, 0);
        Singleton<AudioManager>.Instance.playSound("button", far.transform);
        Assert.Null(Engine.Roots().Find(g => g.name == "Sound/button"));

        GameObject near = new GameObject("near");
        near.transform.localPosition = new Vector3(3, 0, 0);
        Singleton<AudioManager>.Instance.playSound("button", near.transform);
        AudioSource source = Engine.Roots().Find(g => g.name == "Sound/button").GetComponent<AudioSource>();
        Assert.Equal(0.25f, source.volume);
        Assert.Equal(new Vector3(3, 0, 0), source.transform.position);
        // A sound at the player's own transform is logged at volume 0.5.
        Singleton<AudioManager>.Instance.playSound("button", player.transform);
        Assert.Contains("[audio] button plays at volume 0.5", Log);
        // The sound object is gone after 10 frames of 0.05 s.
        Tick(10, 0.05f);
        Assert.Null(Engine.Roots().Find(g => g.name == "Sound/button"));
    }

    [Fact]
    public void ReleaseCheckListsOnlyTheSwitchesThatDiffer()
    {
        GameObject go = new GameObject("check");
        // The object is inactive while the label is assigned, so the component's start-up runs
        // only once testPackage is set.
        go.SetActive(false);
        TestPackage check = go.AddComponent<TestPackage>();
        check.testPackage = go.AddComponent<UILabel>();
        go.SetActive(true);
        Tick();
        // With no problems found, the check hides its own object and showProblemTag returns null.
        Assert.False(go.activeSelf);
        Assert.Null(TestPackage.showProblemTag());

        GzDebug.TEST_CAN_USE_ALL_HERO = true;
        // A Reporter object is a second problem. The static tag lists only the hero switch, while
        // the panel's label lists both, one line each ending in a newline.
        new GameObject("Reporter");
        try
        {
            Assert.Equal("有错:开放所有英雄\n", TestPackage.showProblemTag());
            GameObject again = new GameObject("check2");
            again.SetActive(false);
            TestPackage second = again.AddComponent<TestPackage>();
            second.testPackage = again.AddComponent<UILabel>();
            again.SetActive(true);
            Tick();
            Assert.True(again.activeSelf);
            Assert.Equal("有错:reporter没删除\n有错:开放所有英雄\n", second.testPackage.text);
        }
        finally
        {
            // The static switch is reset in finally so other tests see the default.
            GzDebug.TEST_CAN_USE_ALL_HERO = false;
        }
    }
}
