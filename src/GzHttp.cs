/*
 * Downloads a URL with Unity's WWW inside a coroutine. When it finishes, it fills the GzHttpParam
 * and passes it to GzHttpLogic.addRecvHttp.
 */
using System.Collections;
using UnityEngine;

/// <summary>发送 http 请求 结果放回 GzHttpLogic</summary>
public class GzHttp : Singleton<GzHttp>
{
    /// <summary>
    /// Lower-case alias for the Singleton Instance.
    /// </summary>
    public static GzHttp instance
    {
        get { return Instance; }
    }

    public void getWWW(string url, GzHttpParam param)
    {
        StartCoroutine(request(url, param));
    }

    IEnumerator request(string url, GzHttpParam param)
    {
        WWW www = new WWW(url);
        yield return www;
        // Success means the error text is empty. The received text is stored whether or not the
        // request succeeded.
        param.isSuccess = string.IsNullOrEmpty(www.error);
        param.recvContent = www.text;
        GzHttpLogic.addRecvHttp(param);
    }
}
