/*
 * Binds JsonObject to Lua. New builds one from no arguments or from an existing LitJson JsonData,
 * encode picks a C# overload from the Lua type of its value, and getJsonString returns the
 * serialized text.
 */
using System;
using LuaInterface;

public class JsonObjectWrap
{
	public static void Register(LuaState L)
	{
		// The base type is object, so Lua sees only the members registered below.
		L.BeginClass(typeof(JsonObject), typeof(object), null);
		L.RegFunction("encode", encode);
		L.RegFunction("getJsonString", getJsonString);
		L.RegFunction("New", _CreateJsonObject);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateJsonObject(IntPtr L)
	{
		try
		{
			// The constructor is chosen by argument count: zero gives an empty object, one must be
			// a JsonData, and any other count raises an error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				JsonObject obj = new JsonObject();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1)
			{
				// JsonObject stores this JsonData reference itself, so later encode calls write
				// into the same data.
				LitJson.JsonData data = (LitJson.JsonData)ToLua.CheckObject<LitJson.JsonData>(L, 1);
				JsonObject obj = new JsonObject(data);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: JsonObject.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int encode(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Branches test the value at index 3 in the order string, bool, double, long, and the
			// first accepted type wins; a value that passes the double check never reaches the
			// long branch.
			if (count == 3 && TypeChecker.CheckTypes<string>(L, 3))
			{
				JsonObject obj = (JsonObject)ToLua.CheckObject<JsonObject>(L, 1);
				string key = ToLua.CheckString(L, 2);
				string value = ToLua.ToString(L, 3);
				obj.encode(key, value);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<bool>(L, 3))
			{
				JsonObject obj = (JsonObject)ToLua.CheckObject<JsonObject>(L, 1);
				string key = ToLua.CheckString(L, 2);
				bool value = LuaDLL.lua_toboolean(L, 3);
				obj.encode(key, value);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<double>(L, 3))
			{
				JsonObject obj = (JsonObject)ToLua.CheckObject<JsonObject>(L, 1);
				string key = ToLua.CheckString(L, 2);
				double value = LuaDLL.lua_tonumber(L, 3);
				obj.encode(key, value);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<long>(L, 3))
			{
				JsonObject obj = (JsonObject)ToLua.CheckObject<JsonObject>(L, 1);
				string key = ToLua.CheckString(L, 2);
				// tolua_toint64 reads the value as a 64-bit integer.
				long value = LuaDLL.tolua_toint64(L, 3);
				obj.encode(key, value);
				return 0;
			}
			else
			{
				// Any other argument count or value type raises a Lua error naming
				// JsonObject.encode.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: JsonObject.encode");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getJsonString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			JsonObject obj = (JsonObject)ToLua.CheckObject<JsonObject>(L, 1);
			string result = obj.getJsonString();
			LuaDLL.lua_pushstring(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
