/*
 * Serializes the card's public fields, pkg_name and title, to JSON.
 */
using LitJson;

/// <summary>内推游戏卡片</summary>
public class innerPushGameData
{
    public string pkg_name;
    public string title;

    public string getJsonString()
    {
        return JsonMapper.ToJson(this);
    }
}
