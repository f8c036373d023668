/*
 * Exercises the qualifying (ranked team) flow end to end against a local game server, then tests
 * the result panel directly. Each test drives a network call or a panel refresh method and asserts
 * on handler callbacks, singleton state, saved preferences and the labels under the panel's
 * transform paths. The constructor starts the server, points NetConfig at it and creates the UI
 * root before any test runs, and Dispose stops the server. Responses arrive asynchronously, so
 * tests tick the scene until a captured handler value is set.
 */
using System.Collections.Generic;
using LitJson;
using LuaFramework;
using Qualifying;
using QualifyingNetConfig;
using UnityEngine;
using Xunit;

public class QualifyingTests : SceneTest
{
    private GameServer.Server server;

    public QualifyingTests()
    {
        // A new server is started for each test instance, so team ids and scores do not leak
        // between tests.
        server = GameServer.Server.Start();
        NetConfig.HttpUrl = server.Url;
        // The UI root object must exist before UIManager can create panels such as the season
        // settlement screen.
        new GameObject(UIManager.UI_ROOT);
    }

    public override void Dispose()
    {
        // The server is stopped before the base teardown so that no request is served while the
        // scene is being reset.
        server.Stop();
        base.Dispose();
    }

    [Fact]
    public void TeamProtocolsStoreTheTeamAndCallTheirHandlers()
    {
        // Each handler just captures its payload, so a null value after a tick means the protocol
        // never called that handler.
        QualifyingNetManager net = QualifyingNetManager.Instance;
        CreateTeamBase created = null;
        StartMatchTeamBase started = null;
        CancelMatchTeamBase cancelled = null;
        string polled = null;
        net.CreateTeamHandle = data => created = data;
        net.StartMatchTeamHandle = data => started = data;
        net.CancelMatchTeamHandle = data => cancelled = data;
        net.PollingStatusHandle = json => polled = json;

        net.C2S_CreateTeam();
        // Creating a team stores the server's team id in QualifyingDataManager and sets the user's
        // qualifying score to 1000.
        TickUntil(() => created != null);
        int teamId = Singleton<QualifyingDataManager>.Instance.TeamId;
        Assert.Equal(created.data.teamId, teamId);
        Assert.Equal(1000, Singleton<UserDataManager>.Instance.QualifyingScore);

        net.C2S_StartMatchTeam();
        TickUntil(() => started != null);
        Assert.Equal(1, started.data.state);
        // Created is cleared so the next assertion can prove that a second create, sent while
        // already matching, skips the create handler and starts a poll instead.
        created = null;
        net.C2S_CreateTeam();
        TickUntil(() => polled != null);
        Assert.Null(created);
        Assert.Equal(teamId, Singleton<QualifyingDataManager>.Instance.TeamId);
        // Polled is cleared so the next wait observes only the explicit poll below.
        polled = null;

        // The flag is cleared first so the assertion afterwards proves the poll response sets it
        // back to true.
        Singleton<QualifyingDataManager>.Instance.IsReceiveNet = false;
        net.C2S_PollingStatus();
        TickUntil(() => polled != null);
        Assert.Equal(2, (int)JsonMapper.ToObject(polled)["data"]["state"]);
        Assert.True(Singleton<QualifyingDataManager>.Instance.IsReceiveNet);
        // The poll response is persisted under this preference key, and its JSON must carry the
        // current team id.
        Assert.Contains("\"teamId\":" + teamId, PlayerPrefs.GetString("QUALIFYING_POLLING_DATA"));

        net.C2S_CancelMatchTeam(QualifyingOperatorType.ExitTeam);
        TickUntil(() => cancelled != null);
        Assert.Equal(0, cancelled.data.state);

        // A team id the server does not know makes it answer with code -2, which is only logged.
        Singleton<QualifyingDataManager>.Instance.TeamId = teamId + 5;
        cancelled = null;
        net.C2S_CancelMatchTeam(QualifyingOperatorType.CancelMatch);
        TickUntil(() => Log.Contains("code = -2"));
        // One more tick gives a late callback the chance to arrive, so the null check means the
        // handler is never called on an error code.
        Tick();
        Assert.Null(cancelled);
    }

    /// <summary>
    /// Calls S2C_CreateTeam directly with canned NetData, so no server is involved.
    /// </summary>
    [Fact]
    public void CreateTeamOpensTheSeasonSettlementOnMinus205AndPollsWhenAlreadyMatching()
    {
        Singleton<QualifyingDataManager>.Instance.TeamId = 3;
        // Code -205 opens the season settlement UI and leaves the stored team id (3) untouched.
        QualifyingNetManager.Instance.S2C_CreateTeam(new NetData { _data = "{\"code\":-205,\"key\":301,\"message\":\"season over\"}", _key = "1" });
        Assert.NotNull(UIManager.GetUI(UIType.UI_QualifyingSeasonSettlement));
        Assert.Equal(3, Singleton<QualifyingDataManager>.Instance.TeamId);

        string polled = null;
        QualifyingNetManager.Instance.PollingStatusHandle = json => polled = json;
        // A successful reply with state 1 stores team id 9 and then starts a poll on its own. The
        // poll reaches the real server, and its reply carries code -2.
        QualifyingNetManager.Instance.S2C_CreateTeam(new NetData { _data = "{\"code\":0,\"data\":{\"teamId\":9,\"state\":1,\"score\":1200}}", _key = "2" });
        Assert.Equal(9, Singleton<QualifyingDataManager>.Instance.TeamId);
        TickUntil(() => polled != null);
        Assert.Contains("\"code\":-2", polled);
    }

    [Fact]
    public void SeasonRewardAndSettlementReachTheirHandlersLuaAndProps()
    {
        QualifyingNetManager net = QualifyingNetManager.Instance;
        SeasonRewardBase reward = null;
        QualifyingSettlementBase settlement = null;
        net.SeasonRewardHandle = data => reward = data;
        QualifyingOverPanelComponent panel = LoadPanel();
        // The settlement handler feeds the response into the panel the same way the game does, so
        // the panel assertions below check the rendered result of a real settlement.
        net.SettlementHandle = data =>
        {
            settlement = data;
            panel.RefreshPanel(false, data.data.isWin == 1, 5, 2, data.data.changeScore, 0, data.data.changeValue);
            panel.RefreshSegment(data.data.score);
        };
        net.C2S_SeasonReward();
        TickUntil(() => reward != null);
        Assert.Equal("402:50", reward.data.rewardValue);

        // Lua's current pet and the kill counts are set before the request because the settlement
        // is expected to carry pet 4002 and a win.
        Util.CallMethod("PetDataDicSystem", "SetCurPetOfTest", 4002);
        Singleton<TempNetData>.Instance.myAllKills = 5;
        Singleton<TempNetData>.Instance.enemyAllKills = 3;
        net.C2S_Settlement();
        TickUntil(() => settlement != null);
        // The Lua pet is cleared right after the response so later Lua calls see no test pet.
        Util.CallMethod("PetDataDicSystem", "ClearPet");
        Assert.Equal(1, settlement.data.isWin);
        Assert.Equal(4002, settlement.data.petId);
        Assert.Equal(19.0, Util.CallMethod("PetDataDicSystem", "GetPetPowerData", 4002)[0]);
        // The settlement also updates pet power data in Lua and the count of prop 700.
        Assert.Equal(11, Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(700));
        Assert.Equal("WIN", Text(panel, "bg/title"));
        Assert.Equal("食物  1", Text(panel, "bg/content/MyContainer/bg/foodNumSp/num"));
        Assert.Equal("铂金2", Text(panel, "bg/content/segment/name"));
    }

    /// <summary>
    /// Instantiates the result panel prefab under the UI root and returns its component.
    /// </summary>
    private static QualifyingOverPanelComponent LoadPanel()
    {
        GameObject panel = NGUITools.AddChild(UIManager.Root, Resources.Load<GameObject>("UIPanels/QualifyingOverPanel"));
        return panel.GetComponent<QualifyingOverPanelComponent>();
    }

    /// <summary>
    /// Reads a UILabel's text at a path relative to the panel, and throws if the path is missing.
    /// </summary>
    private static string Text(QualifyingOverPanelComponent panel, string path)
    {
        return panel.transform.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void ResultPanelShowsTheBattleAndTheSegment()
    {
        QualifyingOverPanelComponent panel = LoadPanel();
        // With the first flag true and an empty reward string, the panel shows LOSE and hides both
        // the segment and the food count.
        panel.RefreshPanel(true, false, 3, 1, -10, 20, "");
        Assert.Equal("LOSE", Text(panel, "bg/title"));
        Assert.False(panel.transform.Find("bg/content/segment").gameObject.activeSelf);
        Assert.False(panel.transform.Find("bg/content/MyContainer/bg/foodNumSp").gameObject.activeSelf);

        panel.RefreshPanel(false, true, 5, 2, 20, 30, "401:30,700:1,700:2");
        Assert.Equal("WIN", Text(panel, "bg/title"));
        Assert.Equal("5", Text(panel, "bg/content/teamKilled"));
        Assert.Equal("2", Text(panel, "bg/content/MyContainer/bg/myKilled"));
        Assert.Equal("食物  2", Text(panel, "bg/content/MyContainer/bg/foodNumSp/num"));
        Assert.False(panel.transform.Find("bg/content/loading").gameObject.activeSelf);

        // The stored score is the old score (880), and RefreshSegment receives the new one (920).
        // For this pair the bar must be 0.2 within three decimals, with icon segment_3 and the
        // particle shown.
        Singleton<UserDataManager>.Instance.QualifyingScore = 880;
        panel.RefreshSegment(920);
        Assert.Equal("920", Text(panel, "bg/content/segment/score"));
        Assert.Equal("铂金1", Text(panel, "bg/content/segment/name"));
        UISprite bar = panel.transform.Find("bg/content/segment/bar").GetComponent<UISprite>();
        Assert.Equal(0.2f, bar.fillAmount, 3);
        Assert.Equal("segment_3", panel.transform.Find("bg/content/segment/icon").GetComponent<UISprite>().spriteName);
        Assert.True(panel.transform.Find("bg/content/segment/particle").gameObject.activeSelf);

        // A fresh panel with old score 910 and new score 990 must keep the particle hidden.
        QualifyingOverPanelComponent same = LoadPanel();
        Singleton<UserDataManager>.Instance.QualifyingScore = 910;
        same.RefreshSegment(990);
        Assert.False(same.transform.Find("bg/content/segment/particle").gameObject.activeSelf);
        // Refreshing with 0 leaves the score label at 990, so a zero score never overwrites the
        // shown value.
        same.RefreshSegment(0);
        Assert.Equal("990", Text(same, "bg/content/segment/score"));
    }

    [Fact]
    public void ResultPanelListsPlayersOwnFirstWithBordersAndMoreGames()
    {
        // The saved border list and the player's entity id (7) decide which entry counts as the
        // player's own and which border it gets.
        PlayerPrefs.SetString("QUALIFY_BUFFER_KEY", "[{\"borderId\":2},{\"borderId\":99}]");
        Singleton<TempNetData>.Instance.entityId = 7;
        QualifyingOverPanelComponent panel = LoadPanel();
        panel.RefreshPlayerIcon(new List<ScoreData>
        {
            new ScoreData { eid = 3, icon = 102, name = "other", killed = 1 },
            new ScoreData { eid = 7, icon = 103, name = "me", killed = 4 },
            new ScoreData { eid = 8, icon = 42, name = "unknown", killed = 0 },
        });
        // Eid 7 comes second in the input but is shown in slot one, with its hero icon and
        // border_2.
        Assert.Equal("me", Text(panel, "bg/content/players/player1/name"));
        Assert.Equal("4", Text(panel, "bg/content/players/player1/killed"));
        Assert.Equal("hero_103", panel.transform.Find("bg/content/players/player1/icon").GetComponent<UISprite>().spriteName);
        Assert.Equal("border_2", panel.transform.Find("bg/content/players/player1/border").GetComponent<UISprite>().spriteName);
        Assert.False(panel.transform.Find("bg/content/players/player2/border").gameObject.activeSelf);
        // The third entry, icon 42, ends up with an empty name label.
        Assert.Equal("", Text(panel, "bg/content/players/player3/name"));

        panel.RefreshMoreGame();
        Assert.True(panel.transform.Find("bg/moreGame").gameObject.activeSelf);
        Assert.Equal("More games", Text(panel, "bg/moreGame/title"));

        // A today's reward of 500 against the limit switches the panel from the normal gold info
        // to the maximum info and shows 500 of 500.
        Singleton<BattleManager>.Instance.TodayTotalReward = 500;
        panel.RefreshGlodLimit();
        Assert.True(panel.transform.Find("bg/glodMaxInfo").gameObject.activeSelf);
        Assert.False(panel.transform.Find("bg/glodInfo").gameObject.activeSelf);
        Assert.Equal("500", Text(panel, "bg/glodLabels/cur"));
        Assert.Equal("/500", Text(panel, "bg/glodLabels/max"));
    }

    [Fact]
    public void RewardTipClosesOnTheNextTouchAndBackHomeLeavesTheStartScreen()
    {
        // A DataManager, the start screen and the diamond store are created first, so back-home
        // has a real stack to unwind.
        new GameObject("Data").AddComponent<DataManager>();
        UIManager.CreateUI(UIType.UI_Start);
        UIManager.CreateUI(UIType.UI_DiamondStore);
        QualifyingOverPanelComponent panel = UIManager.CreateUIOfLua("QualifyingOverPanel").obj.GetComponent<QualifyingOverPanelComponent>();
        // One tick lets the Lua-created panel finish starting before its buttons are tapped.
        Tick();
        GameObject tip = panel.transform.Find("bg/rewardInfo").gameObject;
        UICamera.Tap(panel.transform.Find("bg/rewardInfoBtn").gameObject);
        Assert.True(tip.activeSelf);
        // Tapping any other object closes the reward tip.
        UICamera.Tap(panel.transform.Find("bg/title").gameObject);
        Assert.False(tip.activeSelf);

        // Back-home resets the client status, asks for the back-home ad and pops everything above
        // the login panel. The login panel is left as the only child of the root.
        UICamera.Tap(panel.transform.Find("bg/backHome").gameObject);
        Tick();
        Assert.Equal(QualifyingClientStatus.NONE, Singleton<QualifyingDataManager>.Instance.CurClientStatus);
        Assert.Contains("showOpenScreenAds BACK_HOME", Log);
        Assert.Equal("LoginPanel(Clone)", UIManager.GetStackTopObj().name);
        Assert.Equal(1, UIManager.Root.transform.childCount);
        Assert.Equal("LoginPanel(Clone)", UIManager.Root.transform.GetChild(0).name);
    }
}
