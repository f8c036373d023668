/*
 * Looks up the current channel's ad support in the channel list from the CDN data. A channel with
 * no entry gets a new item whose showAd is false.
 */
using System.Collections.Generic;

/// <summary>CDN 配置中各渠道的广告支持</summary>
public class GzChannelCdnSupportManager : Singleton<GzChannelCdnSupportManager>
{
    public List<GzChannelCdnSupportItem> getChannelList()
    {
        // Copies the CDN list into a new list, so callers can add or remove entries without
        // changing the CDN data.
        return new List<GzChannelCdnSupportItem>(Singleton<GzCdnManager>.Instance.getCdnData().channelList);
    }

    /// <summary>当前渠道的配置, 没有配置时不支持广告</summary>
    public GzChannelCdnSupportItem getCurCdnSupportItem()
    {
        string channel = Singleton<GzChannel>.Instance.getCurChannel();
        // Matches on exact, case-sensitive channel text and takes the first entry if a channel is
        // listed twice.
        GzChannelCdnSupportItem item = getChannelList().Find(i => i.channel == channel);
        if (item == null)
        {
            // A new item keeps the default showAd of false, so a channel that is not listed never
            // shows ads.
            item = new GzChannelCdnSupportItem();
            item.channel = channel;
        }
        return item;
    }
}
