/// <summary>热更新常量</summary>
public class GzHotUpdateConst
{
    /// <summary>正式热更新地址</summary>
    public const string WebUrl = "http://cdn.example/downloadFile/arrow/hotupdate/arrow1.5.0/";
}
