using System;
using UnityEngine;

/// <summary>
/// 免广告特权: 购买后到 AVOID_AD_END_TIME (保存的结束时间, ticks) 之前不用看广告
/// </summary>
public class AvoidAdActivity : Singleton<AvoidAdActivity>
{
    public bool CanAvoidAd()
    {
        return long.Parse(PlayerPrefs.GetString("AVOID_AD_END_TIME", "0")) > DateTime.Now.Ticks;
    }
}
