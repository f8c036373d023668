/*
 * Acts as a stopwatch keyed by name. addStartTime stores the current tick count under a key.
 * LogDiffTimeStr stamps the end ticks on that entry and logs the message with the item's
 * difference text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>按 key 记录开始时间, 打印经过的时间</summary>
public class GzTimeManage
{
    private static GzTimeManage instance = null;

    public static GzTimeManage Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GzTimeManage();
            }
            return instance;
        }
    }

    /// <summary>
    /// Entries are never removed, so each key keeps its last start time for the life of the
    /// process.
    /// </summary>
    private Dictionary<string, GzTimeItem> allItem = new Dictionary<string, GzTimeItem>();

    public void addStartTime(string key)
    {
        GzTimeItem item = new GzTimeItem(key);
        // DateTime ticks are 100-nanosecond units, so one second is 10,000,000 ticks.
        item.startTime = DateTime.Now.Ticks;
        // Calling again with the same key replaces the earlier start time.
        allItem[key] = item;
    }

    /// <summary>打印 key 从开始到现在的时间; 没有开始时间时不打印</summary>
    public void LogDiffTimeStr(string message, string key)
    {
        GzTimeItem item;
        // A key that was never started logs nothing. Calling this several times measures each time
        // from the same start.
        if (allItem.TryGetValue(key, out item))
        {
            item.endTime = DateTime.Now.Ticks;
            Debug.Log(message + " " + item.getDiffTimeStr());
        }
    }
}
