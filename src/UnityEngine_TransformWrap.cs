/*
 * Registers Transform with ToLua as a class deriving from Component. Each callback reads self and
 * its arguments from the Lua stack, calls the Transform member and pushes the result. It returns
 * the count of pushed values, and any C# exception becomes a Lua error.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Exposes Transform to Lua: Find, GetChild, childCount and its gameObject.
/// </summary>
public class UnityEngine_TransformWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Transform), typeof(Component), null);
		L.RegFunction("Find", new LuaCSFunction(UnityEngine_TransformWrap.Find));
		L.RegFunction("GetChild", new LuaCSFunction(UnityEngine_TransformWrap.GetChild));
		// Null setters make childCount and gameObject read-only from Lua.
		L.RegVar("childCount", new LuaCSFunction(UnityEngine_TransformWrap.get_childCount), null);
		L.RegVar("gameObject", new LuaCSFunction(UnityEngine_TransformWrap.get_gameObject), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Find(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments are accepted, the transform and the path.
			ToLua.CheckArgsCount(L, 2);
			Transform obj = (Transform)ToLua.CheckObject<Transform>(L, 1);
			// Transform.Find returns null for a path with no match, and that null is what gets
			// pushed.
			ToLua.Push(L, obj.Find(ToLua.CheckString(L, 2)));
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChild(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Transform obj = (Transform)ToLua.CheckObject<Transform>(L, 1);
			// The cast truncates toward zero, so 1.9 gives child 1; an index out of range throws
			// in GetChild and reaches Lua as an error.
			ToLua.Push(L, obj.GetChild((int)LuaDLL.luaL_checknumber(L, 2)));
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_childCount(IntPtr L)
	{
		int result;
		try
		{
			// The property getters check only the type of self, not the argument count.
			Transform obj = (Transform)ToLua.CheckObject<Transform>(L, 1);
			LuaDLL.lua_pushinteger(L, obj.childCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gameObject(IntPtr L)
	{
		int result;
		try
		{
			Transform obj = (Transform)ToLua.CheckObject<Transform>(L, 1);
			ToLua.Push(L, obj.gameObject);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
