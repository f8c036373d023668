/// <summary>下载的皮肤图片</summary>
public class HeroSkinImageData
{
    /// <summary>
    /// Hero and skin number identify the image; wideN and heigh give its size.
    /// </summary>
    public int heroId;
    public int skinNum;
    public int wideN;
    public int heigh;
}
