/// <summary>皮肤配置 (Resources/Config/SkinConfig)</summary>
public class SkinItemConfig
{
    public int id;
    public int skinId;
}
