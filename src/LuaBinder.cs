/*
 * Registers the ToLua wrapper classes with a LuaState. Call Bind during Lua setup, before scripts
 * use these types.
 */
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
        // Each singleton base wrap is registered just before the class that derives from it.
        Singleton_GzChannelWrap.Register(L);
        GzChannelWrap.Register(L);
        Singleton_AdsManagerWrap.Register(L);
        Singleton_AvoidAdActivityWrap.Register(L);
        Singleton_HeroSkinManagerWrap.Register(L);
        HeroSkinManagerWrap.Register(L);
        UserDataManagerWrap.Register(L);
        RotaryCtrlWrap.Register(L);
        UnityEngine_ObjectWrap.Register(L);
        UnityEngine_GameObjectWrap.Register(L);
        UnityEngine_TransformWrap.Register(L);
        UIManagerWrap.Register(L);
    }
}
