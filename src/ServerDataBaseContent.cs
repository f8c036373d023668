/// <summary>
/// 服务器回包的公共部分: code 为 0 表示成功, key 为协议号, message 为错误说明
/// </summary>
public class ServerDataBaseContent
{
    public int code;
    public int key;
    public string message;
}
