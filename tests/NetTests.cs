/*
 * Checks NetManager's request path against a local GameServer. Two calls in flight get distinct
 * keys and come back to their own callbacks, and the request URL carries the URL-encoded JSON
 * content with its key and protocol version. Timing entries can be removed per request, and a call
 * after the server stops fails with code -1. Other tests cover the server's error codes for an
 * unknown key or bad content, batching of HTTP delay reports with the device model, and the
 * protocol and timing logs.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using LitJson;
using Xunit;

public class NetTests : SceneTest
{
    /// <summary>
    /// Pairs alternate name and int value, and each value is encoded as a long.
    /// </summary>
    private static JsonObject Request(params object[] pairs)
    {
        JsonObject json = new JsonObject();
        for (int i = 0; i < pairs.Length; i += 2)
        {
            // The int must be unboxed first; unboxing an int straight to long throws
            // InvalidCastException.
            json.encode((string)pairs[i], (long)(int)pairs[i + 1]);
        }
        return json;
    }

    [Fact]
    public void RequestsComeBackToTheirOwnCallbacks()
    {
        GameServer.Server server = GameServer.Server.Start();
        NetConfig.HttpUrl = server.Url;
        try
        {
            Dictionary<string, NetData> got = new Dictionary<string, NetData>();
            string food = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_GivePet_Food,
                Request("foodId", 700, "num", 3, "petId", 4001), string.Empty, data => got["food"] = data);
            string diamond = Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_OperateDiamond,
                Request("operateType", 1, "num", 5), string.Empty, data => got["diamond"] = data);
            // Each call returns its own key, and that key indexes m_dicHttpUrls and
            // httpRequestTime.
            Assert.NotEqual(food, diamond);
            Assert.Contains("/arrow/operation?content=%7B%22foodId%22%3A700%2C%22num%22%3A3%2C%22petId%22%3A4001%7D&key=222&protocolVer=1", Singleton<NetManager>.Instance.m_dicHttpUrls[food]);
            TickUntil(() => got.Count == 2);

            Assert.True(got["food"]._isSuccess);
            Assert.Equal(food, got["food"]._key);
            JsonData reply = JsonMapper.ToObject(got["food"]._data);
            Assert.Equal(0, (int)reply["code"]);
            Assert.Equal(222, (int)reply["key"]);
            // The food reply returns the pet at MAX_PET_POWER and a changeValue of 700:-3 for the
            // three spent.
            Assert.Equal(GameServer.Handlers.MAX_PET_POWER, (int)reply["data"]["petList"]["petPower"]);
            Assert.Equal("700:-3", (string)reply["data"]["changeValue"]);
            Assert.Equal(105, (int)JsonMapper.ToObject(got["diamond"]._data)["data"]["diamond"]);
            // Once both callbacks ran, no pending receive is left under the HTTP name.
            Assert.False(GzHttpLogic.RecvHasHttpName(NetConfig.HttpName));

            // Removing one key leaves the other request's timing untouched.
            Singleton<NetManager>.Instance.RemoveRegisterHttpTime(food);
            Assert.False(Singleton<NetManager>.Instance.httpRequestTime.ContainsKey(food));
            Assert.True(Singleton<NetManager>.Instance.httpRequestTime.ContainsKey(diamond));
        }
        finally
        {
            server.Stop();
        }

        // With the server stopped, the register call fails with -1 and leaves no pending receive.
        NetData failed = null;
        Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_REGISTER, new JsonObject(), string.Empty, data => failed = data);
        TickUntil(() => failed != null);
        Assert.False(failed._isSuccess);
        Assert.Equal(-1, failed._errorCode);
        Assert.Equal(0, GzHttpLogic.GetRecvTaskNameCount(NetConfig.HttpName));
    }

    [Fact]
    public void ServerAnswersAnUnknownKeyWithAnError()
    {
        GameServer.Server server = GameServer.Server.Start();
        try
        {
            // An unknown key answers -1, and content the 302 handler rejects answers -2.
            Assert.Equal(-1, (int)server.Answer("999", "{}")["code"]);
            Assert.Equal(-2, (int)server.Answer("302", "{\"teamId\":5}")["code"]);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void HttpDelaysAreReportedInBatchesWithTheDeviceModel()
    {
        // Reports are held until REPORT_COUNT have arrived; only the last one writes
        // TKE_HTTP_DELAY, and that batch includes url9.
        for (int i = 0; i < ReportServer.REPORT_COUNT; i++)
        {
            Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_OperateDiamond, 0, System.DateTime.Now.Ticks, "url" + i);
            Assert.Equal(i < ReportServer.REPORT_COUNT - 1, !Log.Contains("TKE_HTTP_DELAY"));
        }
        Assert.Contains("\"url\":\"url9\"", Log);
        Assert.Contains("\"model\":\"Phone-1\"", Log);

        ProtocolDataManage.putGetProtocol(NetConfig.HttpTaskType.HttpTaskType_REGISTER, "101");
        Assert.EndsWith("\nHttpTaskType_REGISTER 101", ProtocolDataManage.printMessage());
        // LogDiffTimeStr with no matching addStartTime logs nothing; after addStartTime("poll"),
        // it logs.
        GzTimeManage.Instance.LogDiffTimeStr("never started", "none");
        Assert.DoesNotContain("never started", Log);
        GzTimeManage.Instance.addStartTime("poll");
        GzTimeManage.Instance.LogDiffTimeStr("poll took", "poll");
        Assert.Contains("poll took", Log);
    }
}
