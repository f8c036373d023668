using LuaInterface;

/// <summary>
/// 注册所有导出到 Lua 的类
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        GzTkConstantWrap.Register(L);
        JsonObjectWrap.Register(L);
    }
}
