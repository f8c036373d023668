using System;
using LuaInterface;

/// <summary>
/// Exposes UIManager to Lua: a Lua screen closes itself with PopUI.
/// </summary>
public class UIManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UIManager), typeof(System.Object), null);
		L.RegFunction("PopUI", new LuaCSFunction(UIManagerWrap.PopUI));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PopUI(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			UIManager.PopUI();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
