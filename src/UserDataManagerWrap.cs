/*
 * Binds UserDataManager for Lua as a class deriving from Singleton<UserDataManager>, with
 * __tostring, a read-only Instance and read-write CoinNum and DiamondNum. Getters push the value
 * and return 1. Setters read the new number from stack slot 2 and return 0, and every C# exception
 * becomes a Lua error.
 */
using System;
using LuaInterface;

/// <summary>
/// ToLua binding for UserDataManager: the instance and its coin and diamond counts.
/// </summary>
public class UserDataManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UserDataManager), typeof(Singleton<UserDataManager>), null);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Instance", get_Instance, null);
		L.RegVar("CoinNum", get_CoinNum, set_CoinNum);
		L.RegVar("DiamondNum", get_DiamondNum, set_DiamondNum);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			// Reading Instance builds the singleton's GameObject if none exists yet.
			ToLua.Push(L, UserDataManager.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CoinNum(IntPtr L)
	{
		try
		{
			UserDataManager obj = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			LuaDLL.lua_pushinteger(L, obj.CoinNum);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CoinNum(IntPtr L)
	{
		try
		{
			UserDataManager obj = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			// luaL_checknumber raises a Lua error for a non-number, and the cast truncates toward
			// zero, so 12.7 stores 12. Only the in-memory field changes; PlayerPrefs and prop
			// counts keep their values.
			obj.CoinNum = (int)LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DiamondNum(IntPtr L)
	{
		try
		{
			UserDataManager obj = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			LuaDLL.lua_pushinteger(L, obj.DiamondNum);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_DiamondNum(IntPtr L)
	{
		try
		{
			UserDataManager obj = (UserDataManager)ToLua.CheckObject<UserDataManager>(L, 1);
			// Same rules as set_CoinNum: non-numbers raise a Lua error, fractions truncate and
			// only the in-memory field changes.
			obj.DiamondNum = (int)LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
