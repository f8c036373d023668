/*
 * Holds one request and its reply as it moves through the GzHttpLogic queues. Instances can only
 * be made through GetParam, which gives each one a fresh guid from GzHttpLogic.getGuid so send and
 * receive entries can be matched.
 */
using UnityEngine;

public class GzHttpParam
{
    /// <summary>是属于哪个线程的消息</summary>
    public string taskLoopName = string.Empty;
    /// <summary>要请求的地址</summary>
    public string url = string.Empty;
    /// <summary>请求时附带的内容</summary>
    public string content = string.Empty;
    /// <summary>是不是发送成功</summary>
    public bool isSuccess = false;
    /// <summary>为什么需要执行的guid  这个用在接收部分</summary>
    public string guid = string.Empty;
    /// <summary>接收到的字符串</summary>
    public string recvContent = string.Empty;
    /// <summary>请求类型</summary>
    public int httpReqType = -1;

    private GzHttpParam() { }

    /// <summary>
    /// 拿到一个参数体
    /// </summary>
    /// <param name="taskLoopName"></param>
    /// <param name="content"></param>
    /// <returns></returns>
    public static GzHttpParam GetParam(string taskLoopName, int httpReqType, string url, string content)
    {
        GzHttpParam param = new GzHttpParam();
        param.taskLoopName = taskLoopName;
        param.httpReqType = httpReqType;
        param.url = url;
        param.content = content;
        param.guid = GzHttpLogic.getGuid();
        // Logs every new guid at error level, so each request adds an error-level log entry.
        Debug.LogError("生成新的guid" + param.guid);
        return param;
    }
}
