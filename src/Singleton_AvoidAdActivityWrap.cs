/*
 * Makes the generic Singleton<AvoidAdActivity> base visible to Lua under a plain name, exposing
 * OnDestroy, Unity-aware equality, string conversion, and the shared Instance. Each callback reads
 * the Lua stack, forwards the call, and reports any exception to Lua as an error.
 */
using System;
using LuaInterface;
using UnityEngine;

public class Singleton_AvoidAdActivityWrap
{
	public static void Register(LuaState L)
	{
		// A generic type's name cannot serve as a Lua identifier, so Singleton_AvoidAdActivity is
		// supplied explicitly.
		L.BeginClass(typeof(Singleton<AvoidAdActivity>), typeof(MonoBehaviour), "Singleton_AvoidAdActivity");
		L.RegFunction("OnDestroy", new LuaCSFunction(Singleton_AvoidAdActivityWrap.OnDestroy));
		L.RegFunction("__eq", new LuaCSFunction(Singleton_AvoidAdActivityWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// No setter is registered, so Lua can read Instance but cannot assign it.
		L.RegVar("Instance", new LuaCSFunction(Singleton_AvoidAdActivityWrap.get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDestroy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Singleton<AvoidAdActivity> singleton = (Singleton<AvoidAdActivity>)ToLua.CheckObject<Singleton<AvoidAdActivity>>(L, 1);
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
			// Unity's == makes a destroyed object compare equal to nil.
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
			ToLua.Push(L, Singleton<AvoidAdActivity>.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
