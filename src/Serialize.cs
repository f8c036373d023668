using LitJson;

/// <summary>可以转成 json 上报的数据</summary>
public class Serialize
{
    public string toJson()
    {
        return JsonMapper.ToJson(this);
    }
}
