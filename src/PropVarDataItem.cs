/// <summary>一种道具和它的数量</summary>
public class PropVarDataItem
{
    public int propId;
    public int propNum;
}
