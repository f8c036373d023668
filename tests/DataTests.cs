/*
 * Checks plain data classes without a scene: time rounding, the network send counters and their
 * report, and JSON encoding.
 */
using System;
using Xunit;

public class DataTests
{
    [Fact]
    public void TimeItemRoundsUpToWholeSecondsAndNegativeIsZero()
    {
        // Times use 10,000,000 units per second. 15000000 is 1.5 s and rounds up to 2, 20000000 is
        // exactly 2, and a negative span gives 0.
        GzTimeItem item = new GzTimeItem("login") { startTime = 0, endTime = 15000000 };
        Assert.Equal(2, item.GetSeconds());
        item.endTime = 20000000;
        Assert.Equal(2, item.GetSeconds());
        item.endTime = -1;
        Assert.Equal(0, item.GetSeconds());
    }

    [Fact]
    public void NetDataCountsEffectiveSendsAndReportsThemOnLines()
    {
        GzNetData data = GzNetData.getInstance();
        // The shared instance is cleared first. Two systems are put but only one is sent for real,
        // so the counts are 2 and 1; 25000000 gives 2.5 s, and 1 / 2.5 = 0.4 per second.
        data.clearStart();
        GzNetDataSystem full = new GzNetDataSystem("move");
        full.addString("x=1");
        data.putSystem(full);
        data.putSystem(new GzNetDataSystem("skill"));
        data.putSystemOfTrueSend(full);
        data.putReceiveSystem(new byte[] { 1, 2 });
        data.startTime = 0;
        data.endTime = 25000000;

        Assert.Equal(2, data.getAllSendCount());
        Assert.Equal(1, data.getAllEffectiveCount());
        Assert.Equal(2.5f, data.getAllTime());
        string message = data.getMessage();
        Assert.StartsWith("共经过时间2.5秒 执行发送次数2次 发送1条有效平均每秒应发0.4个", message);
        Assert.Contains("个\n接收逻辑为0次", message);
        Assert.Contains("实际接收1", message);
    }

    [Fact]
    public void JsonObjectEncodesEachKeyOnceWithItsLastValue()
    {
        JsonObject json = new JsonObject();
        Assert.Equal("{}", json.getJsonString());
        json.encode("name", "arrow");
        json.encode("vip", true);
        json.encode("coin", 10L);
        // Encoding "name" again keeps its first place in the output but takes the last value.
        json.encode("name", "bow");
        Assert.Equal("{\"name\":\"bow\",\"vip\":true,\"coin\":10}", json.getJsonString());
    }
}
