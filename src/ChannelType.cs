/// <summary>主渠道 (打包时决定)</summary>
public enum ChannelType
{
    CN,
    GP,
    Ios,
    TapTap,
}
