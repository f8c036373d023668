using System.Text;

/// <summary>
/// 说明： 拼接打印用的字符串
/// append(string) 追加一段, append() 换行
/// </summary>
public class StringBuffer
{
    private StringBuilder sb = new StringBuilder();

    public void append(string str)
    {
        sb.Append(str);
    }

    public void append()
    {
        sb.Append('\n');
    }

    public string getMessage()
    {
        return sb.ToString();
    }
}
