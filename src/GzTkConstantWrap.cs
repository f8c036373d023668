/*
 * Exposes GzTkConstant to Lua through the ToLua library. Register opens a Lua class for the type,
 * binds a New constructor and a tostring handler, and maps each constant name to a getter with a
 * null setter. Each getter is a static callback that forwards its constant to PushConstant, which
 * pushes the string onto the Lua stack and returns 1, the count of results Lua takes from the
 * call. _CreateGzTkConstant builds an instance only when called with no arguments. Register has to
 * run on a LuaState before scripts there can read these fields.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no state. Its private methods are reached only through the delegates Register hands to the
/// LuaState, plus PushConstant, which the getters share.
/// </summary>
public class GzTkConstantWrap
{
    /// <summary>
    /// Registers the type under its C# name with object as its base. Every RegFunction and RegVar
    /// call sits between BeginClass and EndClass, which open and close the class being filled.
    /// </summary>
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(GzTkConstant), typeof(object));
        // New lets Lua create an instance even though the class holds only constants, and that
        // instance carries no data of its own.
        L.RegFunction("New", _CreateGzTkConstant);
        // __tostring is the Lua metamethod used by tostring, and ToLua.op_ToString supplies the
        // text for instances made by New.
        L.RegFunction("__tostring", ToLua.op_ToString);
        // Each field name is written out as a string and here matches the C# constant name.
        // Renaming a constant means changing this string, the getter and the getter's reference
        // together.
        L.RegVar("ERROR_KEY_NULL_PLAYER_EVENT", get_ERROR_KEY_NULL_PLAYER_EVENT, null);
        L.RegVar("CLIENT_ERROR_GZTK", get_CLIENT_ERROR_GZTK, null);
        L.RegVar("ERROR_KEY_NULL_PREFAB", get_ERROR_KEY_NULL_PREFAB, null);
        L.RegVar("AD_ERROR_MONITOR", get_AD_ERROR_MONITOR, null);
        L.RegVar("MONITOR_INSERT_NOT_CAN_SHOW", get_MONITOR_INSERT_NOT_CAN_SHOW, null);
        L.RegVar("MONITOR_INSERT_CAN_SHOW_BUT_NOT_SHOW", get_MONITOR_INSERT_CAN_SHOW_BUT_NOT_SHOW, null);
        L.RegVar("AD_SHOW_LOGIC", get_AD_SHOW_LOGIC, null);
        L.RegVar("SHOW_SUCCESS_INNER", get_SHOW_SUCCESS_INNER, null);
        L.RegVar("SHOW_FAIL_INNER", get_SHOW_FAIL_INNER, null);
        L.RegVar("SHOW_SUCCESS_INNER_ERROR_OTHER_SUCCESS", get_SHOW_SUCCESS_INNER_ERROR_OTHER_SUCCESS, null);
        L.RegVar("SHOW_FAIL_INNER_ERROR_OTHER_FAIL", get_SHOW_FAIL_INNER_ERROR_OTHER_FAIL, null);
        L.RegVar("SHOW_SUCCESS_JINSHAN", get_SHOW_SUCCESS_JINSHAN, null);
        L.RegVar("SHOW_FAIL_JINSHAN", get_SHOW_FAIL_JINSHAN, null);
        L.RegVar("SHOW_SUCCESS_JINSHAN_ERROR_OTHER_SUCCESS", get_SHOW_SUCCESS_JINSHAN_ERROR_OTHER_SUCCESS, null);
        L.RegVar("SHOW_FAIL_JINSHAN_ERROR_OTHER_ERROR", get_SHOW_FAIL_JINSHAN_ERROR_OTHER_ERROR, null);
        L.RegVar("SHOW_SUCCESS_CHINA_TOU_TIAO", get_SHOW_SUCCESS_CHINA_TOU_TIAO, null);
        L.RegVar("SHOW_FAIL_CHINA_TOU_TIAO_ERROR", get_SHOW_FAIL_CHINA_TOU_TIAO_ERROR, null);
        L.RegVar("SHOW_SUCCESS_NEED_TOUTIAO_BUT_TOUTIAO_ERROR_SHOW_OTHER", get_SHOW_SUCCESS_NEED_TOUTIAO_BUT_TOUTIAO_ERROR_SHOW_OTHER, null);
        L.RegVar("SHOW_FAIL_NEED_TOUTIAO_BUT_TOUTIAO_ERROR_SHOW_OTHER", get_SHOW_FAIL_NEED_TOUTIAO_BUT_TOUTIAO_ERROR_SHOW_OTHER, null);
        L.RegVar("SHOW_SUCCESS_OTHER_IOS", get_SHOW_SUCCESS_OTHER_IOS, null);
        L.RegVar("SHOW_FAIL_OTHER_IOS", get_SHOW_FAIL_OTHER_IOS, null);
        L.RegVar("SHOW_SUCCESS_OTHER_ANDROID", get_SHOW_SUCCESS_OTHER_ANDROID, null);
        L.RegVar("SHOW_FAIL_OTHER_ANDROID", get_SHOW_FAIL_OTHER_ANDROID, null);
        L.RegVar("SHOW_SUCCESS_NEED_OTHER_BUT_ERROR_SHOW_TOU_TIAO", get_SHOW_SUCCESS_NEED_OTHER_BUT_ERROR_SHOW_TOU_TIAO, null);
        L.RegVar("SHOW_FAIL_NEED_OTHER_BUT_ERROR_SHOW_TOU_TIAO", get_SHOW_FAIL_NEED_OTHER_BUT_ERROR_SHOW_TOU_TIAO, null);
        L.RegVar("SHOW_FAIL_NEED_OTHER_BUT_ERROR_SHOW_AND_NOT_CHINA", get_SHOW_FAIL_NEED_OTHER_BUT_ERROR_SHOW_AND_NOT_CHINA, null);
        L.RegVar("SHOW_SUCCESS_CHINA_TOU_TIAO_ERROR_PLAY_OTHER", get_SHOW_SUCCESS_CHINA_TOU_TIAO_ERROR_PLAY_OTHER, null);
        L.RegVar("SHOW_SUCCESS_GP_YOMOB", get_SHOW_SUCCESS_GP_YOMOB, null);
        L.RegVar("SHOW_FAIL_GP_YOMOB", get_SHOW_FAIL_GP_YOMOB, null);
        L.RegVar("SHOW_SUCCESS_GP_TOUTIAO", get_SHOW_SUCCESS_GP_TOUTIAO, null);
        L.RegVar("SHOW_FAIL_GP_TOUTIAO", get_SHOW_FAIL_GP_TOUTIAO, null);
        L.RegVar("SHOW_SUCCESS_INSERT", get_SHOW_SUCCESS_INSERT, null);
        L.RegVar("SHOW_FAIL_INSERT", get_SHOW_FAIL_INSERT, null);
        L.RegVar("SHOW_SUCCESS_INSERT_OF_GP_YOMOB", get_SHOW_SUCCESS_INSERT_OF_GP_YOMOB, null);
        L.RegVar("SHOW_FAIL_INSERT_OF_GP_YOMOB", get_SHOW_FAIL_INSERT_OF_GP_YOMOB, null);
        L.RegVar("SHOW_SUCCESS_INSERT_OF_GP_TOUTIAO", get_SHOW_SUCCESS_INSERT_OF_GP_TOUTIAO, null);
        L.RegVar("SHOW_FAIL_INSERT_OF_GP_TOUTIAO", get_SHOW_FAIL_INSERT_OF_GP_TOUTIAO, null);
        L.RegVar("PLAYER_EVENT_INFO_ERROR", get_PLAYER_EVENT_INFO_ERROR, null);
        L.RegVar("PET_CLICK_FOOD_NUM", get_PET_CLICK_FOOD_NUM, null);
        L.RegVar("PET_FOOD_SUCESS_NUM", get_PET_FOOD_SUCESS_NUM, null);
        L.RegVar("PET_ON_BATTLE_NUM_HAVE_POWER", get_PET_ON_BATTLE_NUM_HAVE_POWER, null);
        L.RegVar("PET_ON_BATTLE_NUM_HAVE_NO_POWER", get_PET_ON_BATTLE_NUM_HAVE_NO_POWER, null);
        // Closes the class opened by BeginClass, ending the list of members Lua sees for
        // GzTkConstant.
        L.EndClass();
    }

    /// <summary>
    /// MonoPInvokeCallback marks this static method as one that native Lua code calls through a
    /// LuaCSFunction delegate. Ahead-of-time compiled targets such as iOS need this mark.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateGzTkConstant(IntPtr L)
    {
        // The whole body is inside try so that an exception is caught here and passed to
        // toluaL_exception, whose result is returned to Lua instead of letting the exception leave
        // a native callback.
        try
        {
            // lua_gettop gives the number of arguments passed to this call. GzTkConstant.New()
            // passes none, so count is 0 and an object is built. GzTkConstant:New() passes the
            // class table, so count is 1 and the call falls through to the error below.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                GzTkConstant obj = new GzTkConstant();
                // The new object is pushed onto the stack, and the return of 1 tells Lua that one
                // result is waiting there.
                ToLua.PushObject(L, obj);
                return 1;
            }

            // Any call with one or more arguments ends here with a Lua error naming
            // GzTkConstant.New.
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GzTkConstant.New");
        }
        catch (Exception e)
        {
            // Hands the caught .NET exception to ToLua, which reports it to the Lua side as an
            // error.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Shared body for every getter. It pushes value as a Lua string and returns 1, the number of
    /// values left for the caller. Keeping the try and catch here lets each getter stay one line.
    /// </summary>
    static int PushConstant(IntPtr L, string value)
    {
        try
        {
            // Lua receives a plain string value. Scripts compare it by content like any other
            // string, with no link back to the C# field.
            LuaDLL.lua_pushstring(L, value);
            return 1;
        }
        catch (Exception e)
        {
            // The same error path as the constructor, so a failure during the push reaches Lua as
            // an error.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// All getters follow one pattern: the name after get_ is the constant they read, and the 1
    /// they return comes from PushConstant. Each one still needs its own static method and
    /// attribute, because RegVar takes a LuaCSFunction that native code calls directly.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ERROR_KEY_NULL_PLAYER_EVENT(IntPtr L) { return PushConstant(L, GzTkConstant.ERROR_KEY_NULL_PLAYER_EVENT); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_CLIENT_ERROR_GZTK(IntPtr L) { return PushConstant(L, GzTkConstant.CLIENT_ERROR_GZTK); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ERROR_KEY_NULL_PREFAB(IntPtr L) { return PushConstant(L, GzTkConstant.ERROR_KEY_NULL_PREFAB); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_AD_ERROR_MONITOR(IntPtr L) { return PushConstant(L, GzTkConstant.AD_ERROR_MONITOR); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_MONITOR_INSERT_NOT_CAN_SHOW(IntPtr L) { return PushConstant(L, GzTkConstant.MONITOR_INSERT_NOT_CAN_SHOW); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_MONITOR_INSERT_CAN_SHOW_BUT_NOT_SHOW(IntPtr L) { return PushConstant(L, GzTkConstant.MONITOR_INSERT_CAN_SHOW_BUT_NOT_SHOW); }

    /// <summary>
    /// Lua finds this field under the name AD_SHOW_LOGIC, but the text it receives is the
    /// constant's value, which reads differently from that name.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_AD_SHOW_LOGIC(IntPtr L) { return PushConstant(L, GzTkConstant.AD_SHOW_LOGIC); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_INNER(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_INNER); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_INNER(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_INNER); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_INNER_ERROR_OTHER_SUCCESS(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_INNER_ERROR_OTHER_SUCCESS); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_INNER_ERROR_OTHER_FAIL(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_INNER_ERROR_OTHER_FAIL); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_JINSHAN(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_JINSHAN); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_JINSHAN(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_JINSHAN); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_JINSHAN_ERROR_OTHER_SUCCESS(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_JINSHAN_ERROR_OTHER_SUCCESS); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_JINSHAN_ERROR_OTHER_ERROR(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_JINSHAN_ERROR_OTHER_ERROR); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_CHINA_TOU_TIAO(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_CHINA_TOU_TIAO); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_CHINA_TOU_TIAO_ERROR(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_CHINA_TOU_TIAO_ERROR); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_NEED_TOUTIAO_BUT_TOUTIAO_ERROR_SHOW_OTHER(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_NEED_TOUTIAO_BUT_TOUTIAO_ERROR_SHOW_OTHER); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_NEED_TOUTIAO_BUT_TOUTIAO_ERROR_SHOW_OTHER(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_NEED_TOUTIAO_BUT_TOUTIAO_ERROR_SHOW_OTHER); }

    /// <summary>
    /// The iOS and Android getters push codes that share the B3S or B3E prefix. Lua code that
    /// separates the platforms has to compare the whole string.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_OTHER_IOS(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_OTHER_IOS); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_OTHER_IOS(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_OTHER_IOS); }

    /// <summary>
    /// The Android values hold non-ASCII characters, and Lua strings are byte sequences, so
    /// string.len in Lua returns more than the visible character count.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_OTHER_ANDROID(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_OTHER_ANDROID); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_OTHER_ANDROID(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_OTHER_ANDROID); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_NEED_OTHER_BUT_ERROR_SHOW_TOU_TIAO(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_NEED_OTHER_BUT_ERROR_SHOW_TOU_TIAO); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_NEED_OTHER_BUT_ERROR_SHOW_TOU_TIAO(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_NEED_OTHER_BUT_ERROR_SHOW_TOU_TIAO); }

    /// <summary>
    /// This getter and the B6S one below have no success or failure partner, so Lua gets a single
    /// code for each of these cases.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_NEED_OTHER_BUT_ERROR_SHOW_AND_NOT_CHINA(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_NEED_OTHER_BUT_ERROR_SHOW_AND_NOT_CHINA); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_CHINA_TOU_TIAO_ERROR_PLAY_OTHER(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_CHINA_TOU_TIAO_ERROR_PLAY_OTHER); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_GP_YOMOB(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_GP_YOMOB); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_GP_YOMOB(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_GP_YOMOB); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_GP_TOUTIAO(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_GP_TOUTIAO); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_GP_TOUTIAO(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_GP_TOUTIAO); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_INSERT(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_INSERT); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_INSERT(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_INSERT); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_INSERT_OF_GP_YOMOB(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_INSERT_OF_GP_YOMOB); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_INSERT_OF_GP_YOMOB(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_INSERT_OF_GP_YOMOB); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_SUCCESS_INSERT_OF_GP_TOUTIAO(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_SUCCESS_INSERT_OF_GP_TOUTIAO); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SHOW_FAIL_INSERT_OF_GP_TOUTIAO(IntPtr L) { return PushConstant(L, GzTkConstant.SHOW_FAIL_INSERT_OF_GP_TOUTIAO); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_PLAYER_EVENT_INFO_ERROR(IntPtr L) { return PushConstant(L, GzTkConstant.PLAYER_EVENT_INFO_ERROR); }

    /// <summary>
    /// The pet counter getters work like the others. For example, reading
    /// GzTkConstant.PET_CLICK_FOOD_NUM in Lua yields the string PET_CLICK_FOOD_NUM.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_PET_CLICK_FOOD_NUM(IntPtr L) { return PushConstant(L, GzTkConstant.PET_CLICK_FOOD_NUM); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_PET_FOOD_SUCESS_NUM(IntPtr L) { return PushConstant(L, GzTkConstant.PET_FOOD_SUCESS_NUM); }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_PET_ON_BATTLE_NUM_HAVE_POWER(IntPtr L) { return PushConstant(L, GzTkConstant.PET_ON_BATTLE_NUM_HAVE_POWER); }

    /// <summary>
    /// Last getter. A constant added to GzTkConstant needs a getter here and a matching RegVar line
    /// in Register, or Lua will not see it.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_PET_ON_BATTLE_NUM_HAVE_NO_POWER(IntPtr L) { return PushConstant(L, GzTkConstant.PET_ON_BATTLE_NUM_HAVE_NO_POWER); }
}
