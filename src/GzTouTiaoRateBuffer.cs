/*
 * Counts in memory how often each rewarded video outcome type happens, and can log each count.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>记录奖励视频每种播放情况 (第几种) 的次数</summary>
public class GzTouTiaoRateBuffer : Singleton<GzTouTiaoRateBuffer>
{
    public Dictionary<int, int> times = new Dictionary<int, int>();

    public void recordVedioADTimes(int type)
    {
        int count;
        // An unseen type leaves count at 0, so its first record stores 1.
        times.TryGetValue(type, out count);
        times[type] = count + 1;
        // Logs only while the AD_TOUTIAO_LOG switch is on.
        if (GzLog.AD_TOUTIAO_LOG)
        {
            Debug.Log("头条播放情况 " + type + " 次数 " + times[type]);
        }
    }
}
