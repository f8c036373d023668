/// <summary>界面设计分辨率</summary>
public class GameConfigs
{
    /// <summary>
    /// A 1280 by 720 design size, a 16:9 ratio. These are mutable statics.
    /// </summary>
    public static int width = 1280;
    public static int height = 720;
}
