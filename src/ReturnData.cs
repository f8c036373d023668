/// <summary>广告判断或播放的结果, 带错误码 (如 B11, 或 B01 加 S/E)</summary>
public class ReturnData
{
    private bool success;
    private string adErrorCode = string.Empty;

    public bool isSuccess()
    {
        return success;
    }

    public void setSuccess()
    {
        success = true;
    }

    public void setFAIL()
    {
        success = false;
    }

    public void setAdErrorCode(string code)
    {
        adErrorCode = code;
    }

    /// <summary>错误码加上是否可播: S 可播 E 不可播</summary>
    public void setAdErrorCode(bool canShow, string code)
    {
        adErrorCode = code + (canShow ? "S" : "E");
    }

    public string getAdErrorCode()
    {
        return adErrorCode;
    }
}
