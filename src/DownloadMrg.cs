/*
 * A lazily created single instance holds the list of downloaded skin images and finds one by hero
 * id and skin number. The list starts empty.
 */
using System.Collections.Generic;

/// <summary>下载的资源: 已下载的皮肤图片</summary>
public class DownloadMrg
{
    private static DownloadMrg instance;

    public static DownloadMrg Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DownloadMrg();
            }
            return instance;
        }
    }

    public HeroSkinImage heroSkinImage = new HeroSkinImage();

    /// <summary>这个皮肤已下载图片的下标, 没有为 -1</summary>
    public int CheckExistHeroSkin(int heroId, int skinNum)
    {
        // Gives an index into getListHeroImage, such as 0 for the first entry, or -1 when no entry
        // matches both the hero id and the skin number.
        return heroSkinImage.getListHeroImage().FindIndex(i => i.heroId == heroId && i.skinNum == skinNum);
    }
}

public class HeroSkinImage
{
    private List<HeroSkinImageData> images = new List<HeroSkinImageData>();

    public List<HeroSkinImageData> getListHeroImage()
    {
        return images;
    }
}
