/// <summary>一种道具和它的数量</summary>
public class PropVarDataItem
{
    public int propId;
    public int propNum;

    /// <summary>道具表中这个道具的配置</summary>
    public PropDicItem GetPropDicItem()
    {
        // Looks the id up in the prop table through the PropVarDataManger singleton; null when the
        // table has no row for it.
        return Singleton<PropVarDataManger>.Instance.GetPropDicItem(propId);
    }
}
