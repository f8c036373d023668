/// <summary>年兽活动</summary>
public class NianShouDataManager : Singleton<NianShouDataManager>
{
    /// <summary>活动和兑换都已结束</summary>
    public bool isAbsoluteEnd()
    {
        // The item is looked up by the NIAN_SHOU key and used without a null check, so that entry
        // must exist.
        AllActivityVarItem item = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(AllActivityVarSystem.NIAN_SHOU);
        // Returns false while either the activity or its exchange is still open.
        return !item.IsActivityOpen() && !item.IsExchangeIsOpen();
    }
}
