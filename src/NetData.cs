/// <summary>一次 http 请求的结果</summary>
public class NetData
{
    /// <summary>服务器返回的 json</summary>
    public string _data;
    /// <summary>请求的 guid (NetManager.call 的返回值)</summary>
    public string _key;
    /// <summary>请求是否成功</summary>
    public bool _isSuccess;
    /// <summary>0 成功 -1 请求失败</summary>
    public int _errorCode;
}
