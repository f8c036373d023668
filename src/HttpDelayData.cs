/// <summary>一次 http 请求的延迟</summary>
public class HttpDelayData
{
    public string type;
    public int code;
    /// <summary>毫秒</summary>
    public long delay;
    public string url;
}
