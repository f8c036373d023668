/*
 * Gives Lua a class named Object for UnityEngine.Object with one read-only property, name. Its
 * getter checks that argument 1 is an Object and pushes that object's name as a string.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes UnityEngine.Object to Lua: the name its derived classes (GameObject, Transform) share.
/// </summary>
public class UnityEngine_ObjectWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Object), typeof(System.Object), "Object");
		L.RegVar("name", new LuaCSFunction(UnityEngine_ObjectWrap.get_name), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		int result;
		try
		{
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.CheckObject<UnityEngine.Object>(L, 1);
			LuaDLL.lua_pushstring(L, obj.name);
			result = 1;
		}
		catch (Exception e)
		{
			// A failed argument check or a thrown exception goes back to Lua as an error instead
			// of a value.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
