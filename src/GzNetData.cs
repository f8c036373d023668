/*
 * Collects network test statistics in one lazily created shared instance. Senders record each
 * batch as a GzNetDataSystem through putSystem, putSystemOfTrueSend and putSystemOfDiscard. The
 * receive path records raw packets and counts each parsing stage with empty items. setStart and
 * setEnd stamp the time window that every per-second rate in getMessage divides by, and clearStart
 * empties the lists and counters so a new run can begin.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// 说明： 用来存放发送了什么数据 接收了什么数据
/// 此类用于测试网络状态
/// </summary>
public class GzNetData
{
    /// <summary>第一次发送时的时间戳</summary>
    public long startTime;
    /// <summary>最后一次发送时的时间戳</summary>
    public long endTime;
    /// <summary>发送的内容集合</summary>
    public List<GzNetDataSystem> allSystem = new List<GzNetDataSystem>();
    /// <summary>所有真是存在的发送内容</summary>
    public List<GzNetDataSystem> allEffectiveSystem = new List<GzNetDataSystem>();
    /// <summary>真实发送的数据， 本身写入时就写入到一个独立线程中</summary>
    public List<GzNetDataSystem> allTrueSendSystem = new List<GzNetDataSystem>();
    /// <summary>丢弃的数据 本身就写入到一个独立线程中</summary>
    public List<GzNetDataSystem> allDiscard = new List<GzNetDataSystem>();
    /// <summary>收到的所有协议 包括不合理的协议</summary>
    public List<GzNetDataItem> allReceiveSystem = new List<GzNetDataItem>();
    /// <summary>收到的所有协议放到解析逻辑的协议 逻辑阶段1</summary>
    public List<GzNetDataItem> allReceiveSystemFirstLogic = new List<GzNetDataItem>();
    /// <summary>解析协议后对协议的处理太大，需要分线程运行， 分线程运行的所用次数</summary>
    public List<GzNetDataItem> allReceiveSystemSecondLogic = new List<GzNetDataItem>();
    /// <summary>暂时不存储了这个就是丢弃的队列了 阶段2</summary>
    public List<GzNetDataItem> allReceiveDiscard = new List<GzNetDataItem>();
    /// <summary>单条协议的信息</summary>
    public GzNetBattleData battleData = new GzNetBattleData();
    /// <summary>是不是开始记录了 测试开关</summary>
    public bool isStart;
    
    /// <summary>同时接收2条的为多少条</summary>
    public int receive2Count;
    /// <summary>同时接收3条的为多少条</summary>
    public int receive3Count;
    /// <summary>同时接收4条的为多少条</summary>
    public int receive4Count;
    /// <summary>同时接收5条的为多少条</summary>
    public int receive5Count;
    /// <summary>同时接收超过5条的为多少条</summary>
    public int receiveOtherCount;
    /// <summary>更新器时间差 大于1秒打印一次</summary>
    public int frontSec;

    private static GzNetData instance = null;
    /// <summary>获得此类的单例</summary>
    /// <returns></returns>
    public static GzNetData getInstance()
    {
        // The instance is created on the first call and kept afterwards; clearStart resets its
        // contents rather than replacing it.
        if (instance == null)
        {
            instance = new GzNetData();
        }
        return instance;
    }

    /// <summary>开始写入数据 发送前 执行此方法</summary>
    public void setStart()
    {
        // Only the first call after a clearStart records startTime, so repeated calls before each
        // send keep the start of the window fixed.
        if (isStart)
        {
            return;
        }
        startTime = DateTime.Now.Ticks;
        isStart = true;
    }

    /// <summary>接受此对象内容 如果开启 </summary>
    public void clearStart()
    {
        // startTime, endTime, frontSec and battleData are left as they were; the next setStart
        // sets a new startTime.
        isStart = false;
        allTrueSendSystem.Clear();
        allSystem.Clear();
        allEffectiveSystem.Clear();
        allDiscard.Clear();
        allReceiveSystem.Clear();
        allReceiveSystemFirstLogic.Clear();
        allReceiveSystemSecondLogic.Clear();
        allReceiveDiscard.Clear();
        receive2Count = 0;
        receive3Count = 0;
        receive4Count = 0;
        receive5Count = 0;
        receiveOtherCount = 0;
    }

    /// <summary>结束写入 发送完一轮协议后调用此方法</summary>
    public void setEnd()
    {
        // Each call moves the end of the window, so getAllTime measures from the first setStart to
        // the latest setEnd.
        endTime = DateTime.Now.Ticks;
    }

    /// <summary>获得最后一次发送时间 减去第一次发送时间 除以 1000万 等于经过的秒数</summary>
    public float getAllTime()
    {
        // Ticks are 100ns, so dividing by 10^7 gives seconds. Example: 25,000,000 ticks gives 2.5.
        return (endTime - startTime) / 10000000f;
    }

    /// <summary>转换成整形</summary>
    public int getAllTimeOfInt()
    {
        // Truncates toward zero: 2.9 seconds gives 2.
        return (int)getAllTime();
    }

    /// <summary>用来计算share.txt最后一串长字符是怎么来的</summary>
    public int getAllSendCount()
    {
        return allSystem.Count;
    }

    /// <summary>用来计算收到了多少条</summary>
    public int getAllReceiveCount()
    {
        return allReceiveSystem.Count;
    }

    /// <summary>用来计算收到了多少条</summary>
    public int getAllReceiveSystemFirstLogic()
    {
        return allReceiveSystemFirstLogic.Count;
    }

    /// <summary>解析包通过第一次校验</summary>
    public void putAllReceiveSystemFirstLogic()
    {
        // The stage lists hold empty items, so only their counts carry meaning.
        allReceiveSystemFirstLogic.Add(new GzNetDataItem());
    }

    /// <summary>解析包通过第二次校验</summary>
    public void putAllReceiveSystemSecondLogic()
    {
        allReceiveSystemSecondLogic.Add(new GzNetDataItem());
    }

    /// <summary>解析包通过第三次校验</summary>
    public void putAllReceiveDiscard()
    {
        allReceiveDiscard.Add(new GzNetDataItem());
    }

    /// <summary>协议解析第一步</summary>
    public void putReceiveSystem(byte[] arrayData)
    {
        GzNetDataItem item = new GzNetDataItem();
        // Stores the array reference, so later changes to the caller's buffer show here.
        item.arrayData = arrayData;
        allReceiveSystem.Add(item);
    }

    /// <summary>获得此对象的内容</summary>
    /// <returns>字符串</returns>
    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("共经过时间" + getAllTime() + "秒");

        sb.append(" 执行发送次数" + getAllSendCount() + "次");
        sb.append(" 发送" + getAllEffectiveCount() + "条有效");
        // If no time has passed, getAllTime is 0 and the float division gives Infinity or NaN.
        float revTime = getAllEffectiveCount() / getAllTime();
        // Example: 150 effective batches over 60 seconds gives 2.5 per second, rounded to two
        // places.
        revTime = (float)Math.Round(revTime, 2);
        sb.append("平均每秒应发" + revTime + "个");
        sb.append("真实发送" + getAllTrueSendCount() + "条");
        // The true-send and discard rates are printed without rounding.
        revTime = getAllTrueSendCount() / getAllTime();
        sb.append("平均每秒真发" + revTime + "个");
        sb.append("真实丢失" + getAllDiscardCount() + "条");
        revTime = getAllDiscardCount() / getAllTime();
        sb.append("平均每秒丢" + revTime + "个");

        sb.append();
        
        sb.append("接收逻辑为" + allReceiveSystemFirstLogic.Count + "次");
        sb.append("接收第二步为" + allReceiveSystemSecondLogic.Count + "次");
        sb.append("不接收的次数" + allReceiveDiscard.Count + "次");

        // The received count covers every raw packet passed to putReceiveSystem, while the three
        // stage counts above only count calls to their put methods.
        sb.append("实际接收" + getAllReceiveCount());
        revTime = getAllReceiveCount() / getAllTime();
        revTime = (float)Math.Round(revTime, 2);
        sb.append("平均每秒接收" + revTime + "个");
        sb.append("同时接收2条的为" + receive2Count);
        sb.append("同时接收3条的为" + receive3Count);
        sb.append("同时接收4条的为" + receive4Count);
        sb.append("同时接收5条的为" + receive5Count);
        sb.append("同时接收多条的为" + receiveOtherCount);
        return sb.getMessage();
    }

    /// <summary>包装发送角色队列</summary>
    public void putSystem(GzNetDataSystem system)
    {
        allSystem.Add(system);
        // Empty batches count toward the send total but not the effective total.
        if (system.list.Count > 0)
        {
            allEffectiveSystem.Add(system);
        }
    }

    /// <summary>包装发送角色队列</summary>
    public void putSystemOfTrueSend(GzNetDataSystem system)
    {
        // True sends are recorded as given, with no check on list size, unlike putSystem.
        allTrueSendSystem.Add(system);
    }

    /// <summary>能用的队列中获得总数量</summary>
    public int getAllEffectiveCount()
    {
        return allEffectiveSystem.Count;
    }

    /// <summary>能用的队列中获得总数量</summary>
    public int getAllTrueSendCount()
    {
        return allTrueSendSystem.Count;
    }

    /// <summary>丢弃队列入列</summary>
    public void putSystemOfDiscard(GzNetDataSystem system)
    {
        allDiscard.Add(system);
    }

    /// <summary>能丢弃的队列中获得总数量</summary>
    public int getAllDiscardCount()
    {
        return allDiscard.Count;
    }

    /// <summary>更新器 记录经过的秒数</summary>
    public void update()
    {
        // frontSec follows the whole seconds of the window and changes only when that value
        // changes; since getAllTime uses endTime, it moves only after setEnd.
        if (getAllTimeOfInt() == frontSec)
        {
            return;
        }
        frontSec = getAllTimeOfInt();
    }
}

/// <summary>集合中存储的每一条信息</summary>
public class GzNetDataItem
{
    /// <summary>消息的字符串</summary>
    public string str = string.Empty;
    /// <summary>消息的二进制数组</summary>
    public byte[] arrayData = new byte[0];
}

/// <summary>
/// 说明 此类包装发送消息的所属移动方向
/// </summary>
public class GzNetDataSystem
{
    /// <summary>消息所属俄概述方向</summary>
    public string systemType = string.Empty;
    /// <summary>应该发送的消息条数</summary>
    public int dataCount;
    /// <summary>实际发送的消息条数</summary>
    public List<GzNetDataItem> list = new List<GzNetDataItem>();
    
    public GzNetDataSystem(string systemType)
    {
        // dataCount starts at 0 and is not set by this class; list grows through addString.
        this.systemType = systemType;
    }

    /// <summary>记录消息</summary>
    /// <param name="str">消息内容</param>
    public void addString(string str)
    {
        GzNetDataItem item = new GzNetDataItem();
        item.str = str;
        list.Add(item);
    }

    /// <summary>打印消息 目前没用</summary>
    public void printMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append(systemType);
        sb.append("共有" + dataCount + "个消息");
        sb.append("实发" + list.Count + "个消息");
        for (int i = 0; i < list.Count; i++)
        {
            sb.append("第" + i + "个是" + list[i].str);
        }
        // Logs only when at least one message was recorded, and at error level.
        if (list.Count > 0)
        {
            UnityEngine.Debug.LogError(sb.getMessage());
        }
    }
}
