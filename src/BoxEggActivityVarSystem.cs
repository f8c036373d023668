/// <summary>扭蛋宝箱活动</summary>
public class BoxEggActivityVarSystem : Singleton<BoxEggActivityVarSystem>
{
    /// <summary>扭蛋宝箱活动开放时为 1</summary>
    public int boxIsActive
    {
        get { return Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(AllActivityVarSystem.EGG_BOX).IsActivityOpen() ? 1 : 0; }
    }

    /// <summary>双旦扭蛋是否开放</summary>
    public bool IsDoubleEggOpen()
    {
        return Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(AllActivityVarSystem.DOUBLE_EGG).IsActivityOpen();
    }
}
