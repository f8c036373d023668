/*
 * Drives the debug panel by tapping its buttons through UICamera.Tap and checking labels, statics,
 * logs and files. xUnit builds the class anew for each test, so every test finds its gzNode in a
 * fresh prefab instance. Pick opens the menu, pages to the wanted category and taps it. Tests that
 * need HTTP start a GameServer and stop it in finally.
 */
using System.IO;
using LuaFramework;
using UnityEngine;
using Xunit;

public class DebugPanelTests : SceneTest
{
    private gzNode node;

    public DebugPanelTests()
    {
        node = ((GameObject)Object.Instantiate(Resources.Load<GameObject>("UIPanels/DebugPanel"))).GetComponentInChildren<gzNode>();
        Tick();
    }

    /// <summary>
    /// Paths are relative to the node; a missing path makes Find return null, and the tap then
    /// throws.
    /// </summary>
    private void Tap(string path)
    {
        UICamera.Tap(node.transform.Find(path).gameObject);
    }

    private string Label(string path)
    {
        return node.transform.Find(path + "/Label").GetComponent<UILabel>().text;
    }

    /// <summary>Opens the menu and picks the category of that index (1..22).</summary>
    private void Pick(int category)
    {
        // Categories come six to a page, with fun7 paging back and fun9 paging forward. For
        // category 8, the page is (8 - 1) / 6 = 1 and the button is (8 - 1) % 6 + 1 = 2, so fun2;
        // category 22 gives page 3 and fun4.
        if (!node.showFun)
        {
            Tap("testLogin");
        }
        while (node.curPageIndex > (category - 1) / 6)
        {
            Tap("testLogin/functionList/fun7");
        }
        while (node.curPageIndex < (category - 1) / 6)
        {
            Tap("testLogin/functionList/fun9");
        }
        Tap("testLogin/functionList/fun" + ((category - 1) % 6 + 1));
    }

    [Fact]
    public void MenuPagesSixNamesAtATimeAndPicksACategory()
    {
        Tap("testLogin");
        Assert.True(node.transform.Find("buttongroup").gameObject.activeSelf);
        Assert.Equal("协议", Label("testLogin/functionList/fun1"));
        // fun7 on the first page leaves the index at 0, and five forward taps stop at page 3, the
        // last page. Its fifth slot has no name, and tapping it leaves the type label unchanged.
        Tap("testLogin/functionList/fun7");
        Assert.Equal(0, node.curPageIndex);
        for (int i = 0; i < 5; i++)
        {
            Tap("testLogin/functionList/fun9");
        }
        Assert.Equal(3, node.curPageIndex);
        Assert.Equal("金山AD", Label("testLogin/functionList/fun3"));
        Assert.Equal("", Label("testLogin/functionList/fun5"));
        Tap("testLogin/functionList/fun5");
        Assert.Equal("功能", node.funTypeLbl.text);

        Pick(2);
        Assert.Equal("帐号", node.funTypeLbl.text);
        Assert.Equal("加1", Label("buttongroup/fun1"));
        Assert.False(node.transform.Find("buttongroup/fun4").gameObject.activeSelf);
        Assert.False(node.transform.Find("bg").gameObject.activeSelf);

        Pick(1);
        Assert.True(node.transform.Find("bg").gameObject.activeSelf);
        // A queued protocol entry appears in the log label only after the loop runs, so 301 ticks
        // of 1/30 s, about 10 s, pass before the text is checked.
        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_REGISTER, "7");
        node.isLoopLogic = true;
        Tick(301, 1f / 30f);
        Assert.EndsWith("HttpTaskType_REGISTER 7", node.lbl.text);
        Tap("buttongroup/fun3");
        Assert.Equal(0.7f, node.lblBg.GetComponent<UISprite>().color.a, 3);
        // fun4 opens the log reporter, which is looked up only after one Tick.
        Tap("buttongroup/fun4");
        Tick();
        Assert.NotNull(GameObject.Find("Reporter(Clone)"));

        Tap("testLogin/functionList/fun8");
        Assert.False(node.transform.Find("buttongroup").gameObject.activeSelf);
    }

    [Fact]
    public void AccountLaserOrderAndBattleButtonsChangeTheirValues()
    {
        Pick(2);
        // In each category, fun1 and fun2 undo each other here, so the account label, laser time
        // and break count end where they began.
        string before = Label("buttongroup/fun3");
        Tap("buttongroup/fun1");
        Assert.NotEqual(before, Label("buttongroup/fun3"));
        Tap("buttongroup/fun2");
        Assert.Equal(before, Label("buttongroup/fun3"));

        Pick(3);
        int laser = ArrowController.TEST_JI_GUANG_QIANG_TIME;
        Tap("buttongroup/fun1");
        Assert.Equal((laser + 5).ToString(), Label("buttongroup/fun3"));
        Tap("buttongroup/fun2");
        Assert.Equal(laser, ArrowController.TEST_JI_GUANG_QIANG_TIME);

        Pick(4);
        Tap("buttongroup/fun1");
        Tap("buttongroup/fun2");
        Assert.Contains("[talkingdata] charge 1 gold_skins_trial_card", Log);
        Assert.Contains("[talkingdata] charge 2 gold_skins_trial_card (test)", Log);

        Pick(10);
        int breaks = GzNetLogic.Instance().MAX_BREAK_NUM;
        Tap("buttongroup/fun2");
        Assert.Equal((breaks + 1).ToString(), Label("buttongroup/fun3"));
        Tap("buttongroup/fun1");
        Tap("buttongroup/fun4");
        Assert.Contains("共经过时间", Log);
        Assert.Equal(breaks, GzNetLogic.Instance().MAX_BREAK_NUM);

        // The protocol 63 switch is tapped twice so the static ends as it started; the label names
        // the action the next tap will take.
        Pick(11);
        bool send = GzOptimization.IsSendProtocol63();
        Tap("buttongroup/fun1");
        Assert.Equal(!send, GzOptimization.IsSendProtocol63());
        Assert.Equal(send ? "不发63" : "发63", Label("buttongroup/fun1"));
        Tap("buttongroup/fun1");
    }

    [Fact]
    public void LuaAndPetButtonsRunTheLuaModules()
    {
        Pick(15);
        Tap("buttongroup/fun1");
        Assert.Contains("GzTkConstant.AD_ERROR_MONITOR = AD_ERROR_MONITOR", Log);

        Pick(18);
        Assert.Equal("关", Label("buttongroup/fun1"));
        Tap("buttongroup/fun1");
        Assert.Equal("开", Label("buttongroup/fun1"));
        Tap("buttongroup/fun3");
        Assert.Equal("4001", Label("buttongroup/fun2"));
        Tap("buttongroup/fun1");
        Assert.False(UnityLuaTools.getBoolValueOfLua("PetDataDicSystem", "IsUsePet"));
    }

    [Fact]
    public void HttpButtonsReadTheCdnTextAndWriteFiles()
    {
        GameServer.Server server = GameServer.Server.Start();
        // The CDN host is routed to the local server by its authority (host and port), which the
        // WWW constructor swaps into the request. The request finishes on a background task, so
        // the test ticks until the log line appears instead of asserting at once.
        WWW.HostMap["resource-host.example"] = new System.Uri(server.Url).Authority;
        try
        {
            Pick(8);
            Tap("buttongroup/fun1");
            TickUntil(() => Log.Contains("cdn 配置 reward = 100"));
            Assert.Contains("cdn 配置 every_day = 1", Log);
        }
        finally
        {
            server.Stop();
        }
        // The buttons after the finally need no server: they parse test JSON and write the config
        // files under persistentDataPath.
        Tap("buttongroup/fun2");
        Assert.Contains("TestJsonItem a=aaaa gzname=gzname", Log);
        Tap("buttongroup/fun3");
        Tap("buttongroup/fun4");
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "gzConfig.json")));
        Assert.Contains("\"show_egg_rate_des\":true", File.ReadAllText(Path.Combine(Application.persistentDataPath, "cdnConfig.json")));

        Pick(12);
        Tap("buttongroup/fun1");
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "cdnConfig.json")));

        Pick(14);
        Tap("buttongroup/fun2");
        Tap("buttongroup/fun3");
        Assert.Contains("资源释放测试 streaming test", Log);
        Tap("buttongroup/fun1");
        Assert.Contains("释放 ", Log);
    }

    [Fact]
    public void AdButtonsGoThroughTheAdStrategy()
    {
        UmengUtils.m_channel = ChannelType.GP;
        Pick(6);
        Tap("buttongroup/fun1");
        Assert.Contains("当前渠道GP 视频渠道ID_Supersonic 插屏渠道ID_InsertScreen", Log);
        Tap("buttongroup/fun2");
        Assert.Contains("视频可播False 插屏可播False", Log);

        Pick(5);
        Tap("buttongroup/fun3");
        Assert.True(node.transform.parent.Find("ADScene").gameObject.activeSelf);
        Tap("buttongroup/fun4");
        Assert.False(node.transform.parent.Find("ADScene").gameObject.activeSelf);

        Pick(7);
        Tap("buttongroup/fun1");
        Assert.Contains("[infoc] ads SENCE_OFFLINE_RELIVE action 4", Log);

        Pick(16);
        Tap("buttongroup/fun1");
        Assert.True(GzDebug.TEST_NOT_CHINA_USER);
        Tap("buttongroup/fun2");
        Assert.False(GzDebug.TEST_NOT_CHINA_USER);

        Pick(22);
        Tap("buttongroup/fun5");
        Assert.True(GzDebug.TEST_FROCE_GP_TOUTIAO);
        Assert.Equal("强制头条", Label("buttongroup/fun5"));
        Tap("buttongroup/fun5");
        Tap("buttongroup/fun2");
        Assert.Contains("InsertScreenAdShowToutiaoOfGp(1)", Log);

        Pick(19);
        Tap("buttongroup/fun2");
        Assert.Contains("insertScreenAdPrepare(2)", Log);
        Pick(13);
        Tap("buttongroup/fun1");
        Assert.Contains("头条广告是否支持False", Log);
    }

    [Fact]
    public void RegisterTestSendsTheNewNickName()
    {
        GameServer.Server server = GameServer.Server.Start();
        // HTTP requests reach the local server through NetConfig.HttpUrl. testLoginLogic sets a
        // nickname starting with testgz_ and fills the login input with it. The recorded request
        // URL must carry that nickname, escaped, in the JSON nickName field along with key=1.
        NetConfig.HttpUrl = server.Url;
        try
        {
            new GameObject(UIManager.UI_ROOT);
            UIManager.CreateUI(UIType.UI_Start);
            node.testLoginLogic(null);
            string nickName = Singleton<UserDataManager>.Instance.NickName;
            Assert.StartsWith("testgz_", nickName);
            Assert.Equal(nickName, UIManager.GetUI(UIType.UI_Start).GetComponent<LoginPanelManager>().inputLabel.text);
            TickUntil(() => Log.Contains("输出完成"));
            Assert.Contains("code : 0", Log);
            Assert.Contains(Singleton<NetManager>.Instance.m_dicHttpUrls.Values, url => System.Uri.UnescapeDataString(url).Contains("\"nickName\":\"" + nickName + "\"") && url.Contains("key=1&"));
        }
        finally
        {
            server.Stop();
        }
    }
}
