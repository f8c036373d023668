/// <summary>工具方法</summary>
public class Utils
{
    /// <summary>皮肤在 heroHead 图集中的头像名</summary>
    public static string GetHeroIconName(int skinId)
    {
        return "hero_" + skinId;
    }
}
