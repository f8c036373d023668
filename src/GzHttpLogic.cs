/*
 * Keeps queues of requests and their replies for each channel, keyed by the channel name in
 * taskLoopName, and builds request URLs. init must run before anything else, since it creates the
 * three channel lists that most lookups index directly. A request is queued and issued in
 * addNeedSendHttp, and its reply is queued by addRecvHttp. A loop then polls the receive queue by
 * channel, and PopTask removes both entries by guid. Guids come from a locked counter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GzHttpLogic
{
    /// <summary>类锁</summary>
    private static object lockObject = new object();
    /// <summary>是否初始化了</summary>
    private static bool isInit = false;
    //需要发送的集合， 并不是发送后才放入集合的
    /// <summary>所有发送的集合<taskLoopName, 请求参数></summary>
    private static Dictionary<string, List<GzHttpParam>> allSendParam = new Dictionary<string, List<GzHttpParam>>();
    /// <summary>
    /// 所有返回时的集合<taskLoopName, 请求参数>
    /// 当有返回时先放入这个集合中<br/>
    /// 为什么需要这个集合 接收线程收到返回后 并不马上产生逻辑
    /// 所以放入这个集合中， 当线程逻辑循环的时候观察这个集合。
    /// </summary>
    private static Dictionary<string, List<GzHttpParam>> allRecvParam = new Dictionary<string, List<GzHttpParam>>();
    /// <summary>guid 锁</summary>
    public static object lockObj = new object();
    /// <summary>guid 生成器</summary>
    private static int guid = 100;

    public static void init()
    {
        // The flag makes repeat calls no-ops; without it Dictionary.Add would throw on the
        // existing keys.
        if (isInit)
        {
            return;
        }
        isInit = true;

        List<GzHttpParam> paramList = new List<GzHttpParam>();
        allSendParam.Add(NetConfig.HttpName, paramList);
        paramList = new List<GzHttpParam>();
        allSendParam.Add(NetConfig.HttpName_2, paramList);
        paramList = new List<GzHttpParam>();
        allSendParam.Add(NetConfig.SocketName, paramList);

        paramList = new List<GzHttpParam>();
        allRecvParam.Add(NetConfig.HttpName, paramList);
        paramList = new List<GzHttpParam>();
        allRecvParam.Add(NetConfig.HttpName_2, paramList);
        paramList = new List<GzHttpParam>();
        allRecvParam.Add(NetConfig.SocketName, paramList);
    }

    /// <summary>
    /// Empties the lists but keeps the keys, so init stays valid; it throws if init has not run.
    /// </summary>
    public static void clear()
    {
        allSendParam[NetConfig.HttpName].Clear(); 
        allSendParam[NetConfig.HttpName_2].Clear();
        allSendParam[NetConfig.SocketName].Clear();

        allRecvParam[NetConfig.HttpName].Clear();
        allRecvParam[NetConfig.HttpName_2].Clear();
        allRecvParam[NetConfig.SocketName].Clear();
    }

    public static string getGuid()
    {
        string guid = string.Empty;
        // The increment and the read happen under one lock, so two callers never get the same
        // value; the counter starts at 100, so the first guid is "101".
        lock (lockObj)
        {
            GzHttpLogic.guid++;
            guid = GzHttpLogic.guid.ToString();
        }
        return guid;
    }

    public static string addNeedSendHttp(GzHttpParam param)
    {
        // The param is queued before the request is issued; a taskLoopName other than the three
        // keys made by init throws KeyNotFoundException.
        allSendParam[param.taskLoopName].Add(param);
        GzHttp.instance.getWWW(param.url, param);
        return param.guid;
    }

    public static string addRecvHttp(GzHttpParam param)
    {
        // Only queues the reply for later polling; nothing is processed here.
        allRecvParam[param.taskLoopName].Add(param);
        return param.guid;
    }

    /// <summary>
    /// The JSON is URL-encoded, so an &amp;, # or space in a value stays inside it, and is followed
    /// by the common query tail. Example: type 5 gives "...content=%7B...%7D&amp;key=5&amp;protocolVer=...".
    /// </summary>
    public static string getPath(JsonObject param, int type)
    {
        StringBuilder sbUrl = new StringBuilder(NetConfig.HttpUrl)
                            .Append("/arrow/operation?content=");
        sbUrl.Append(Uri.EscapeDataString(param.getJsonString()));
        sbUrl.Append(getHttpTailOfInt(type));
        return sbUrl.ToString();
    }

    private static string getHttpTailOfInt(int type)
    {
        // All values are read at call time, so the user id and the release version set by
        // GzLogic.SetCurReleaseVer appear as they are when the URL is built.
        return string.Format("&key={0}&protocolVer={1}&user={2}&checkout={3}&releaseVer={4}",
            type,
            NetConfig.httpProtocolVer,
            UserDataManager.Instance.UserId,
            NetConfig.checkout,
            NetConfig.releaseVer);
    }


    public static int GetRecvTaskNameCount(string key)
    {
        List<GzHttpParam> recvList;
        // Unlike the other lookups, this one accepts a null or unknown key, logging and returning
        // 0 instead of throwing.
        if (key == null || !allRecvParam.TryGetValue(key, out recvList) || recvList == null)
        {
            UnityEngine.Debug.LogError("GzHttpLogic.GetRecvTaskNameCount error");
            return 0;
        }
        return recvList.Count;
    }

    /// <summary>
    /// Removes only the first entry with that guid from each queue and stops scanning there; if a
    /// queue has no entry with that guid, that queue is left unchanged.
    /// </summary>
    public static void PopTask(string key, string guid)
    {
        //同时将请求结果pop出来
        for (int i = 0; i < allSendParam[key].Count; i++)
        {
            if (allSendParam[key][i].guid.Equals(guid))
            {
                allSendParam[key].RemoveAt(i);
                break;
            }
        }

        for (int i = 0; i < allRecvParam[key].Count; i++)
        {
            if (allRecvParam[key][i].guid.Equals(guid))
            {
                allRecvParam[key].RemoveAt(i);
                break;
            }
        }
    }

    public static bool RecvHasHttpName(string httpName)
    {
        return allRecvParam[httpName].Count > 0;
    }

    public static string GetFirstRecvGuid(string httpName)
    {
        string str = string.Empty;
        // An empty queue yields string.Empty rather than throwing.
        if (allRecvParam[httpName].Count > 0)
        {
            str = allRecvParam[httpName][0].guid;
        }

        return str;
    }

    /// <summary>
    /// 获得接收集合中的第一个
    /// </summary>
    /// <param name="httpName"></param>
    /// <returns></returns>
    public static GzHttpParam GetHttpRecvParamOfFirst(string httpName)
    {
        GzHttpParam param = null;
        // Returns null when the channel has no reply; a returned entry stays queued until PopTask
        // removes it.
        if (allRecvParam[httpName].Count > 0)
        {
            param = allRecvParam[httpName][0];
        }
        return param;
    }
}
