/// <summary>一个渠道的广告支持</summary>
public class GzChannelCdnSupportItem
{
    public string channel;
    public bool showAd;

    public string getMessage()
    {
        // Example: channel "abc" with showAd true gives "abc 支持广告".
        return channel + (showAd ? " 支持广告" : " 不支持广告");
    }
}
