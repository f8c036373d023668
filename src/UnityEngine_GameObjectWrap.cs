/*
 * Registers GameObject with ToLua as a class deriving from UnityEngine.Object. Each callback reads
 * its arguments from the Lua stack, calls Unity and pushes any result. It returns how many values
 * it pushed, and a C# exception becomes a Lua error instead of escaping into native code.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Exposes GameObject to Lua: its transform and SetActive.
/// </summary>
public class UnityEngine_GameObjectWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(GameObject), typeof(UnityEngine.Object), null);
		L.RegFunction("SetActive", new LuaCSFunction(UnityEngine_GameObjectWrap.SetActive));
		// The null setter makes transform read-only from Lua.
		L.RegVar("transform", new LuaCSFunction(UnityEngine_GameObjectWrap.get_transform), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetActive(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments are accepted, the object and the flag.
			ToLua.CheckArgsCount(L, 2);
			GameObject obj = (GameObject)ToLua.CheckObject<GameObject>(L, 1);
			// Uses Lua truthiness: nil and false deactivate, any other value activates.
			obj.SetActive(LuaDLL.lua_toboolean(L, 2));
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_transform(IntPtr L)
	{
		int result;
		try
		{
			GameObject obj = (GameObject)ToLua.CheckObject<GameObject>(L, 1);
			ToLua.Push(L, obj.transform);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
