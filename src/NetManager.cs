/*
 * Sends http requests through GzHttpLogic and runs their callbacks from Update on the main thread.
 * call builds the URL and a GzHttpParam on the HttpName queue. It records the callback, start time
 * and URL under the param's guid, then queues the send. Update handles at most one received
 * response per frame and calls the matching callback with a NetData. The time and URL entries stay
 * until RemoveRegisterHttpTime is called.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// http 请求: call 把请求交给 GzHttpLogic, 每帧取出第一个返回交给回调
/// </summary>
public class NetManager : Singleton<NetManager>
{
    public delegate void NetCallback(NetData netData);

    /// <summary>请求开始的时间 (ticks) guid -> 时间</summary>
    public Dictionary<string, long> httpRequestTime = new Dictionary<string, long>();
    /// <summary>请求的地址 guid -> url</summary>
    public Dictionary<string, string> m_dicHttpUrls = new Dictionary<string, string>();
    private Dictionary<string, NetCallback> callbacks = new Dictionary<string, NetCallback>();

    void Awake()
    {
        // GzHttpLogic is set up when this object wakes, before Update starts polling it.
        GzHttpLogic.init();
    }

    /// <summary>发送请求, 返回请求的 guid</summary>
    public string call(NetConfig.HttpTaskType type, JsonObject data, string content, NetCallback callback)
    {
        string url = GzHttpLogic.getPath(data, (int)type);
        GzHttpParam param = GzHttpParam.GetParam(NetConfig.HttpName, (int)type, url, content);
        // The callback is stored before the send is queued, so even a very fast response finds it.
        callbacks[param.guid] = callback;
        httpRequestTime[param.guid] = DateTime.Now.Ticks;
        m_dicHttpUrls[param.guid] = url;
        // Returns whatever addNeedSendHttp returns.
        return GzHttpLogic.addNeedSendHttp(param);
    }

    /// <summary>发送一个数据对象 (按字段转成 json)</summary>
    public string call(NetConfig.HttpTaskType type, object data, NetCallback callback)
    {
        // Converts the object to JSON and back to JsonData. For example, a field userId becomes
        // the key userId.
        return call(type, new JsonObject(JsonMapper.ToObject(JsonMapper.ToJson(data))), string.Empty, callback);
    }

    public void RemoveRegisterHttpTime(string key)
    {
        httpRequestTime.Remove(key);
        m_dicHttpUrls.Remove(key);
    }

    void Update()
    {
        // One response per frame, so ten waiting responses take ten frames.
        GzHttpParam param = GzHttpLogic.GetHttpRecvParamOfFirst(NetConfig.HttpName);
        if (param == null)
        {
            return;
        }
        // Popped before the callback runs, so a callback that throws does not cause the same
        // response to be delivered again.
        GzHttpLogic.PopTask(NetConfig.HttpName, param.guid);
        NetCallback callback;
        if (callbacks.TryGetValue(param.guid, out callback))
        {
            // Removed before it is called, so each callback runs at most once.
            callbacks.Remove(param.guid);
            NetData netData = new NetData();
            netData._data = param.recvContent;
            netData._key = param.guid;
            netData._isSuccess = param.isSuccess;
            // Failure is reported as error code -1, and success as 0.
            netData._errorCode = param.isSuccess ? 0 : -1;
            callback(netData);
        }
    }
}
