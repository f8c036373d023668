using UnityEngine;
using Umeng;
using System.Globalization;
using System;

/// <summary>
/// 封装了一下渠道判定接口
/// 对于外面调用来说 永远先以13个统一渠道为准
/// cn包时 13个渠道中 无泰国
/// Android_Mgr的initAndOtherSDK逻辑中 是将apptype和 渠道号进行结合处理 所以13个兵和 cn包中的13个区分开
/// 13个平台的主渠道 判断了之后 如果还需要判断子渠道请自行处理
/// </summary>
public class GzChannel : Singleton<GzChannel>
{
    /// <summary>
    /// 获取主渠道 13个渠道中的mainchannel
    /// </summary>
    /// <returns></returns>
    public ChannelType getMainChannel()
    {
        return UmengUtils.m_channel;
    }
    /// <summary>
    /// 获取子渠道 比较少用
    /// </summary>
    /// <returns></returns>
    public string getSubChannel()
    {
        return DeviceHelper.getChannel();
    }
    /// <summary>
    /// 返回渠道号
    /// cn渠道返回子渠道标识
    /// 其他返回当前类型名
    /// </summary>
    /// <returns></returns>
    public string getCurChannel()
    {
        // For example, a TapTap build returns "TapTap", while a CN build returns the sub-channel
        // string instead of "CN".
        ChannelType type = this.getMainChannel();
        string str = type.ToString();
        if (type == ChannelType.CN)
        {
            str = DeviceHelper.getChannel();
        }
        return str;
    }
    /// <summary>
    /// 用于初始化面板上 获得渠道消息的方法
    /// </summary>
    /// <returns></returns>
    public string getMessage()
    {
        // This reads the singleton instance, not this object.
        return "当前渠道" + Singleton<GzChannel>.Instance.getCurChannel();
    }
    /// <summary>
    /// other
    /// 判断是否是taptap商店渠道
    /// </summary>
    /// <returns></returns>
    public bool isTaptap()
    {
        return getMainChannel() == ChannelType.TapTap;
    }
    /// <summary>
    /// other
    /// 判断是否是渠道包
    /// </summary>
    /// <returns></returns>
    public bool isCnChannel()
    {
        return getMainChannel() == ChannelType.CN;
    }



    /// <summary>
    /// other
    /// 判断是否是unity包 始终返回false
    /// </summary>
    /// <returns></returns>
    public bool isUnity()
    {
        return false;
    }

    /// <summary>
    /// other
    /// 判断是否是苹果包
    /// </summary>
    /// <returns></returns>
    public bool isIOS()
    {
        return this.getMainChannel() == ChannelType.Ios;
    }
    /// <summary>
    /// other
    /// 判断是否是谷歌包
    /// </summary>
    /// <returns></returns>
    public bool isGP()
    {
        return this.getMainChannel() == ChannelType.GP;
    }


    /// <summary>
    /// 获取当前语言
    /// </summary>
    /// <returns></returns>
    public static SystemLanguage getCurLanguage()
    {
        return Singleton<LanguageManager>.Instance.getLanguageType();
    }
    /// <summary>
    /// 是否是IOS包中的中国用户
    /// </summary>
    /// <returns></returns>
    public bool isChinaIOSUser()
    {
        if (this.isIOS() == false)
        {
            return false;
        }
        return WMSDKUtils._isChinaUser();
    }
    /// <summary>
    /// 是否是谷歌包中的中国用户
    /// </summary>
    /// <returns></returns>
    public bool isChinaGPUser()
    {
        if (this.isGP() == false)
        {
            return false;
        }
        // The native result must not be null, or ToLower throws. Any "cn" is matched
        // case-insensitively anywhere in it, so "zh_CN" counts as China.
        string curLocal = Singleton<AndroidNativeUtils>.Instance.Call_string("isChinaLocal");
        return curLocal.ToLower().IndexOf("cn") >= 0;
    }
    /// <summary>
    /// 是否是苹果或者谷歌包两类包中的中国用户
    /// </summary>
    /// <returns></returns>
    public bool isChinaUser()
    {
        if (this.isIOS())
        {
            return isChinaIOSUser();
        }
        if (this.isGP())
        {
            return isChinaGPUser();
        }
        return false;
    }


    /// <summary>
    /// 是否需要GDPR
    /// </summary>
    /// <returns></returns>
    public bool HasGDPR()
    {
        // This is true for exactly the GP and iOS channels.
        return this.isGP() || this.isIOS();
    }
    /// <summary>
    /// It only logs the current region's names and returns nothing.
    /// </summary>
    public void isChina()
    {
        RegionInfo local = RegionInfo.CurrentRegion;
        Debug.LogError(local.DisplayName);
        Debug.LogError(local.EnglishName);
        Debug.LogError(local.Name);

    }



}
