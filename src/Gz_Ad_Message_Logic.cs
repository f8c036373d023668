/// <summary>
/// Builds diagnostic text about ad setup through one lazily created shared instance. getMessage
/// starts with the current channel's CDN support message and then appends the toutiao report. That
/// report prints the CDN weights and reads AdsManager.touTiaoRatio, calls checkToutiaoRatio, and
/// then reads touTiaoRatio again. It therefore shows the value before and after that call.
/// </summary>
public class Gz_Ad_Message_Logic
{

    public Gz_Ad_Message_Logic()
    {

    }

    private static Gz_Ad_Message_Logic instance = null;

    public static Gz_Ad_Message_Logic Instance()
    {
        if (instance == null)
        {
            instance = new Gz_Ad_Message_Logic();
        }
        return instance;
    }

    public string getMessage()
    {
        StringBuffer buffer = new StringBuffer();
        buffer.append("当前渠道" + Singleton<GzChannelCdnSupportManager>.Instance.getCurCdnSupportItem().getMessage());
        buffer.append(getTouTiaoADMessage());
        return buffer.getMessage();
    }

    public string getTouTiaoADMessage()
    {
        StringBuffer buffer = new StringBuffer();
        buffer.append("头条广告状态");
        GzCdnData cdnData = Singleton<GzCdnManager>.Instance.getCdnData();

        buffer.append("头条广告是否支持" + (cdnData.inCreaseToutiaoRatio > 0)
            + "其中权重为" + cdnData.inCreaseToutiaoRatio + " 激励视频权重为" + cdnData.toutiaoFullscreenRatio);

        buffer.append("本次的随机值为" + Singleton<AdsManager>.Instance.touTiaoRatio);

        buffer.append("进行一次随机"+Singleton<AdsManager>.Instance.checkToutiaoRatio());

        buffer.append("下次获得的随机值为" + Singleton<AdsManager>.Instance.touTiaoRatio);

        return buffer.getMessage();
    }


}
