/*
 * Shares text or a screenshot through a Java object created in Start. Its constructor is given
 * this GameObject's name and the method name CallBack, and each string passed back to CallBack is
 * kept as a numbered log entry. Image sharing waits a set time before sending the saved
 * screenshot's path.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;

public class ShareUtils : MonoBehaviour
{
    public const string m_screenshot = "Screenshot.png";
    public const string m_info = "本游戏网址：http://baidu.com";

    /// <summary>
    /// Points to whichever instance woke last.
    /// </summary>
    public static ShareUtils m_builder = null;

    int m_id;
    AndroidJavaObject m_androidObject;
    List<string> m_texts = new List<string>();

    void Awake()
    {
        m_builder = this;
    }
    void Start()
    {
        m_androidObject = new AndroidJavaObject("com.unity.sdks.Share", gameObject.name, "CallBack");
    }

    public void DebugLog(string info)
    {
        // m_id starts at 0, so the first entry is numbered 1.
        m_id++;
        m_texts.Add(m_id + ":" + info);
    }

    public void OnShareText()
    {
        // Shares m_info text and passes an empty string as the image path.
        m_androidObject.Call("Show", new object[] { "分享到", "分享到", m_info, string.Empty });
    }

    /// <summary>
    /// 开启截图
    /// </summary>
    public void CaptureScreenshot()
    {
        Application.CaptureScreenshot(m_screenshot);
    }

    /// <summary>
    /// 分享图片
    /// </summary>
    /// <param name="time"></param>
    public void OnShareImage(float time = 0)
    {
        // A delay gives CaptureScreenshot time to finish writing the file before its path is sent.
        StartCoroutine(WaitScreenshot(time));
    }

    IEnumerator WaitScreenshot(float time)
    {
        yield return new WaitForSeconds(time);
        // Sends an empty string as the text, with the screenshot path under persistentDataPath.
        m_androidObject.Call("Show", new object[] { "分享到", "分享到", string.Empty, Application.persistentDataPath + "/" + m_screenshot });
    }

    public void CallBack(string data)
    {
        DebugLog(data);
    }
}
