/*
 * Lua bindings for Singleton<HeroSkinManager>: Register declares the class with MonoBehaviour as
 * its base and hooks its callbacks, and each callback reads its arguments from the Lua stack,
 * calls the C# side and returns the number of values it pushed. Any exception is caught and handed
 * to toluaL_exception, whose result is returned to Lua.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Exposes the Singleton&lt;HeroSkinManager&gt; base to Lua. Instance is registered without a setter, so
/// script can read it but not assign it.
/// </summary>
public class Singleton_HeroSkinManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Singleton<HeroSkinManager>), typeof(MonoBehaviour), "Singleton_HeroSkinManager");
		L.RegFunction("OnDestroy", new LuaCSFunction(Singleton_HeroSkinManagerWrap.OnDestroy));
		L.RegFunction("__eq", new LuaCSFunction(Singleton_HeroSkinManagerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Instance", new LuaCSFunction(Singleton_HeroSkinManagerWrap.get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDestroy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject rejects an argument that is not a Singleton<HeroSkinManager>, and that
			// failure lands in the catch below.
			Singleton<HeroSkinManager> singleton = (Singleton<HeroSkinManager>)ToLua.CheckObject<Singleton<HeroSkinManager>>(L, 1);
			singleton.OnDestroy();
			// Zero results, because OnDestroy pushes nothing back to Lua.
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
			// Both operands are compared as UnityEngine.Object, so Unity's overloaded == applies
			// and a destroyed object compares equal to null. An operand that is not a Unity object
			// makes the cast throw, which is reported through the catch.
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
			ToLua.Push(L, Singleton<HeroSkinManager>.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
