/*
 * Buffers one delay record per finished http request. Once REPORT_COUNT records have built up, it
 * sends the whole batch as one TKE_HTTP_DELAY event through GzTK and starts a new batch.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// http 延迟上报: 攒够 REPORT_COUNT 条后作为一条统计发出
/// </summary>
public class ReportServer : Singleton<ReportServer>
{
    public const int REPORT_COUNT = 10;
    private List<HttpDelayData> delays = new List<HttpDelayData>();

    public void ReportHttp(ReportHttpTaskType type, int errorCode, long requestTime, string url)
    {
        HttpDelayData data = new HttpDelayData();
        data.type = type.ToString();
        data.code = errorCode;
        // requestTime must be DateTime.Now.Ticks taken when the request began; for example, a gap
        // of 1,500,000 ticks gives 150 ms.
        data.delay = (DateTime.Now.Ticks - requestTime) / TimeSpan.TicksPerMillisecond;
        data.url = url;
        delays.Add(data);
        if (delays.Count >= REPORT_COUNT)
        {
            ReportHttpContent content = new ReportHttpContent();
            // ToArray copies the records, so clearing the list does not empty the batch being
            // sent.
            content.list = delays.ToArray();
            delays.Clear();
            GzTK.TKEventOfValue("TKE_HTTP_DELAY", content.toJson());
        }
    }
}
