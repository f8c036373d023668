/// <summary>广告打点</summary>
public class GzAdTkManager
{
    public static void PlayAdReportTk(string key)
    {
        // Forwards the key unchanged to GzTK.TKEvent.
        GzTK.TKEvent(key);
    }
}
