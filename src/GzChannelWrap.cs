/*
 * Exposes GzChannel.getCurChannel to Lua through ToLua. Register declares GzChannel with
 * Singleton<GzChannel> as its base class, so Lua code can reach Instance through that base. The
 * static callback checks the self argument, calls the method and pushes its string result.
 */
using System;
using LuaInterface;

/// <summary>
/// ToLua binding for GzChannel; Instance comes from its base, Singleton_GzChannel.
/// </summary>
public class GzChannelWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(GzChannel), typeof(Singleton<GzChannel>), null);
		L.RegFunction("getCurChannel", getCurChannel);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getCurChannel(IntPtr L)
	{
		try
		{
			// Expects exactly one argument, the GzChannel object itself, as sent by a colon call
			// such as obj:getCurChannel().
			ToLua.CheckArgsCount(L, 1);
			GzChannel obj = (GzChannel)ToLua.CheckObject<GzChannel>(L, 1);
			string result = obj.getCurChannel();
			LuaDLL.lua_pushstring(L, result);
			// Tells Lua that one value was pushed.
			return 1;
		}
		catch (Exception e)
		{
			// Turns any C# exception into a Lua error, so it does not escape into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
