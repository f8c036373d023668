/// <summary>广告点击和失败: 每个界面打开后只上报第一次失败</summary>
public class GzAdEventSta
{
    private bool isFail;
    private string clickFrom;

    public static GzAdEventSta Instance()
    {
        // Each call makes a new object, so fail state is never shared between callers.
        return new GzAdEventSta();
    }

    public void clearFail()
    {
        isFail = false;
    }

    public void setClickAdVideo(string from)
    {
        clickFrom = from;
    }

    /// <summary>记一次失败; 是这个界面的第一次失败时返回 true</summary>
    public bool setIsFail(string from)
    {
        // from is not used here. The first call after clearFail returns true, and later calls
        // return false.
        bool first = !isFail;
        isFail = true;
        return first;
    }
}
