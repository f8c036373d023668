/*
 * Makes the generic Singleton<GzChannel> base visible to Lua under a plain name, exposing
 * OnDestroy, Unity-aware equality, string conversion, and the shared Instance. Each callback reads
 * the Lua stack, forwards the call, and reports any exception back to Lua as an error.
 */
using System;
using LuaInterface;
using UnityEngine;

public class Singleton_GzChannelWrap
{
	public static void Register(LuaState L)
	{
		// The explicit name is needed because the generic type's name is not a valid Lua
		// identifier.
		L.BeginClass(typeof(Singleton<GzChannel>), typeof(MonoBehaviour), "Singleton_GzChannel");
		L.RegFunction("OnDestroy", new LuaCSFunction(Singleton_GzChannelWrap.OnDestroy));
		L.RegFunction("__eq", new LuaCSFunction(Singleton_GzChannelWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// The null setter leaves Instance read-only on the Lua side.
		L.RegVar("Instance", new LuaCSFunction(Singleton_GzChannelWrap.get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDestroy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Singleton<GzChannel> singleton = (Singleton<GzChannel>)ToLua.CheckObject<Singleton<GzChannel>>(L, 1);
			singleton.OnDestroy();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object go = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's == counts a destroyed object as equal to nil.
			bool b = go == x;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			ToLua.Push(L, Singleton<GzChannel>.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
