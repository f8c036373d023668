/*
 * Exposes HeroSkinManager to Lua through ToLua. Register declares the class with
 * Singleton<HeroSkinManager> as its base and binds each method, constant and field to a static
 * callback. Each callback reads its arguments from the Lua stack, calls the matching manager
 * member, pushes any result and returns how many values it pushed. Instance calls expect the
 * manager itself at stack index 1, which a Lua colon call supplies; the two static digit helpers
 * take only their number. Exceptions are caught in every callback and handed to toluaL_exception,
 * which raises them as Lua errors.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class HeroSkinManagerWrap
{
	/// <summary>
	/// The strings registered here are the names Lua code uses; they are not derived from the C#
	/// members, so renaming a member means updating its entry by hand.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(HeroSkinManager), typeof(Singleton<HeroSkinManager>), null);
		L.RegFunction("isHasHero", isHasHero);
		L.RegFunction("isHasSkin", isHasSkin);
		L.RegFunction("getSkinNexus", getSkinNexus);
		L.RegFunction("getSkinSystem", getSkinSystem);
		L.RegFunction("initData", initData);
		L.RegFunction("initSkinHeroSystem", initSkinHeroSystem);
		L.RegFunction("initSkinItemSystem", initSkinItemSystem);
		L.RegFunction("clearData", clearData);
		L.RegFunction("getMessage", getMessage);
		L.RegFunction("GetHeroSta", GetHeroSta);
		L.RegFunction("GetHeroOrigin", GetHeroOrigin);
		L.RegFunction("setSelectHeroSkin", setSelectHeroSkin);
		L.RegFunction("getSkinItemConfig", getSkinItemConfig);
		L.RegFunction("HeroHasNum", HeroHasNum);
		L.RegFunction("HeroNoNum", HeroNoNum);
		L.RegFunction("SetHeroSkinNew", SetHeroSkinNew);
		L.RegFunction("GetSpriteWDByHero", GetSpriteWDByHero);
		L.RegFunction("getHasHeros", getHasHeros);
		// __eq makes Lua's == on two managers call op_Equality; __tostring uses ToLua's default
		// conversion.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Constants are registered as values, not as getters.
		L.RegConstant("NORMAL_SPRITE_TYPE", HeroSkinManager.NORMAL_SPRITE_TYPE);
		L.RegConstant("BIG_SPRITE_TYPE", HeroSkinManager.BIG_SPRITE_TYPE);
		L.RegConstant("CHOOSE_HERO_WIDTH_NORMAL", HeroSkinManager.CHOOSE_HERO_WIDTH_NORMAL);
		L.RegConstant("CHOOSE_HERO_HEIGHT_NORMAL", HeroSkinManager.CHOOSE_HERO_HEIGHT_NORMAL);
		L.RegConstant("CHOOSE_SKIN_WIDTH_NORMAL", HeroSkinManager.CHOOSE_SKIN_WIDTH_NORMAL);
		L.RegConstant("CHOOSE_SKIN_HEIGHT_NORMAL", HeroSkinManager.CHOOSE_SKIN_HEIGHT_NORMAL);
		L.RegConstant("CHOOSE_HERO_WIDTH_BIG", HeroSkinManager.CHOOSE_HERO_WIDTH_BIG);
		L.RegConstant("CHOOSE_HERO_HEIGHT_BIG", HeroSkinManager.CHOOSE_HERO_HEIGHT_BIG);
		L.RegConstant("CHOOSE_SKIN_WIDTH_BIG", HeroSkinManager.CHOOSE_SKIN_WIDTH_BIG);
		L.RegConstant("CHOOSE_SKIN_HEIGHT_BIG", HeroSkinManager.CHOOSE_SKIN_HEIGHT_BIG);
		L.RegConstant("HERO_SKIN_STA_LOCK", HeroSkinManager.HERO_SKIN_STA_LOCK);
		L.RegConstant("HERO_SKIN_STA_UNLOCK", HeroSkinManager.HERO_SKIN_STA_UNLOCK);
		L.RegConstant("HERO_SKIN_STA_LOGIN", HeroSkinManager.HERO_SKIN_STA_LOGIN);
		L.RegConstant("HERO_SKIN_STA_FIRST_PAY", HeroSkinManager.HERO_SKIN_STA_FIRST_PAY);
		L.RegConstant("HERO_SKIN_STA_LIMIT", HeroSkinManager.HERO_SKIN_STA_LIMIT);
		L.RegConstant("HERO_SKIN_STA_COIN", HeroSkinManager.HERO_SKIN_STA_COIN);
		L.RegConstant("HERO_SKIN_STA_DIAMOND", HeroSkinManager.HERO_SKIN_STA_DIAMOND);
		L.RegConstant("HERO_SKIN_STA_PIECE", HeroSkinManager.HERO_SKIN_STA_PIECE);
		L.RegConstant("HERO_SKIN_STA_CAPSUAL_EGG", HeroSkinManager.HERO_SKIN_STA_CAPSUAL_EGG);
		L.RegConstant("HERO_SKIN_STA_DOUBLE_SCORE", HeroSkinManager.HERO_SKIN_STA_DOUBLE_SCORE);
		L.RegConstant("HERO_SKIN_STA_QUALIFY_REWARD", HeroSkinManager.HERO_SKIN_STA_QUALIFY_REWARD);
		// Fields are bound as getter/setter pairs; split has a null setter, so Lua can read it but
		// not assign it.
		L.RegVar("split", get_split, null);
		L.RegVar("specialBgColor", get_specialBgColor, set_specialBgColor);
		L.RegVar("specialSurfaceColor", get_specialSurfaceColor, set_specialSurfaceColor);
		L.RegVar("specialNameBgColor", get_specialNameBgColor, set_specialNameBgColor);
		// Assigning skinSystemList from Lua replaces the manager's list object itself.
		L.RegVar("skinSystemList", get_skinSystemList, set_skinSystemList);
		L.RegVar("CurSelectHero", get_CurSelectHero, set_CurSelectHero);
		L.RegVar("CurSelectSkin", get_CurSelectSkin, set_CurSelectSkin);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback lets native Lua code call this static method on ahead-of-time compiled
	/// platforms.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int isHasHero(IntPtr L)
	{
		try
		{
			// Two arguments are expected, the manager and heroId; any other count raises an error
			// before the call is made.
			ToLua.CheckArgsCount(L, 2);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			// luaL_checknumber returns a double and the cast truncates toward zero, so a Lua value
			// of 3.9 becomes hero id 3; a non-number raises an error.
			int heroId = (int)LuaDLL.luaL_checknumber(L, 2);
			bool result = obj.isHasHero(heroId);
			// Returning 1 tells Lua that one result was pushed.
			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}
		catch (Exception e)
		{
			// toluaL_exception converts the C# exception into a Lua error, and the callback
			// returns its value.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int isHasSkin(IntPtr L)
	{
		try
		{
			// Three arguments: the manager, the hero id and the skin number, in that order.
			ToLua.CheckArgsCount(L, 3);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			int heroId = (int)LuaDLL.luaL_checknumber(L, 2);
			int skinNum = (int)LuaDLL.luaL_checknumber(L, 3);
			bool result = obj.isHasSkin(heroId, skinNum);
			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getSkinNexus(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			int heroId = (int)LuaDLL.luaL_checknumber(L, 2);
			HeroSkinNexusItem result = obj.getSkinNexus(heroId);
			// getSkinNexus returns null for an unknown hero id, so Lua callers must check the
			// result.
			ToLua.PushObject(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getSkinSystem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			int heroId = (int)LuaDLL.luaL_checknumber(L, 2);
			HeroSkinSystem result = obj.getSkinSystem(heroId);
			// Also null for an unknown hero id.
			ToLua.PushObject(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int initData(IntPtr L)
	{
		try
		{
			// initData takes no arguments, so only the manager is expected; it returns nothing,
			// hence 0 results.
			ToLua.CheckArgsCount(L, 1);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			obj.initData();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int initSkinHeroSystem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			// Calling this directly from Lua appends every hero again unless clearData ran first.
			obj.initSkinHeroSystem();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int initSkinItemSystem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			// Adds skins only for heroes already in the list, so it must come after
			// initSkinHeroSystem.
			obj.initSkinItemSystem();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int clearData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			// Empties the list so that a following initData rebuilds it.
			obj.clearData();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getMessage(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			string result = obj.getMessage();
			// Pushes the config description as a Lua string.
			LuaDLL.lua_pushstring(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHeroSta(IntPtr L)
	{
		try
		{
			// Static binding: no manager is on the stack, so the count is 1 and the number sits at
			// index 1.
			ToLua.CheckArgsCount(L, 1);
			int n = (int)LuaDLL.luaL_checknumber(L, 1);
			// Example: 1234 gives 4.
			int result = HeroSkinManager.GetHeroSta(n);
			LuaDLL.lua_pushinteger(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHeroOrigin(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int n = (int)LuaDLL.luaL_checknumber(L, 1);
			// Example: 1234 gives 3.
			int result = HeroSkinManager.GetHeroOrigin(n);
			LuaDLL.lua_pushinteger(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setSelectHeroSkin(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			int selHero = (int)LuaDLL.luaL_checknumber(L, 2);
			int selSkin = (int)LuaDLL.luaL_checknumber(L, 3);
			// Pushes false when the hero or skin is missing, in which case no selection changed.
			bool result = obj.setSelectHeroSkin(selHero, selSkin);
			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getSkinItemConfig(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			int skinId = (int)LuaDLL.luaL_checknumber(L, 2);
			// Looks up by skin item id, not by hero id and skin number.
			SkinItemConfig result = obj.getSkinItemConfig(skinId);
			ToLua.PushObject(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HeroHasNum(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			// Result is a count among twelve fixed hero ids.
			int result = obj.HeroHasNum();
			LuaDLL.lua_pushinteger(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HeroNoNum(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			int result = obj.HeroNoNum();
			LuaDLL.lua_pushinteger(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetHeroSkinNew(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			int key = (int)LuaDLL.luaL_checknumber(L, 2);
			// Clears the hero's new flag and saves it locally; no values are returned.
			obj.SetHeroSkinNew(key);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSpriteWDByHero(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			int key = (int)LuaDLL.luaL_checknumber(L, 2);
			int[] result = obj.GetSpriteWDByHero(key);
			// The int array is pushed through the Array overload of ToLua.Push.
			ToLua.Push(L, (Array)result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getHasHeros(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			HeroSkinManager obj = (HeroSkinManager)ToLua.CheckObject<HeroSkinManager>(L, 1);
			// Counts configured heroes, not owned ones.
			int result = obj.getHasHeros();
			LuaDLL.lua_pushinteger(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both sides are cast to UnityEngine.Object and compared with Unity's overloaded ==
			// operator.
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool result = left == right;
			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_split(IntPtr L)
	{
		try
		{
			// split is static, so this getter ignores the stack and pushes the constant.
			LuaDLL.lua_pushstring(L, HeroSkinManager.split);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_specialBgColor(IntPtr L)
	{
		// o is declared outside the try so the catch can hand it to toluaL_exception with the
		// nil-value message.
		object o = null;

		try
		{
			// ToObject does no type check; the cast below throws if index 1 is not a
			// HeroSkinManager, and the catch reports it.
			o = ToLua.ToObject(L, 1);
			HeroSkinManager obj = (HeroSkinManager)o;
			UnityEngine.Color value = obj.specialBgColor;
			// Color is a struct, so Lua receives a copy; to change the field, use the setter.
			ToLua.Push(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index specialBgColor on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_specialSurfaceColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroSkinManager obj = (HeroSkinManager)o;
			UnityEngine.Color value = obj.specialSurfaceColor;
			ToLua.Push(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index specialSurfaceColor on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_specialNameBgColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroSkinManager obj = (HeroSkinManager)o;
			UnityEngine.Color value = obj.specialNameBgColor;
			ToLua.Push(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index specialNameBgColor on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_skinSystemList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroSkinManager obj = (HeroSkinManager)o;
			List<HeroSkinSystem> value = obj.skinSystemList;
			ToLua.PushSealed<List<HeroSkinSystem>>(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index skinSystemList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CurSelectHero(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroSkinManager obj = (HeroSkinManager)o;
			int value = obj.CurSelectHero;
			// Pushes the selected hero id as a Lua integer.
			LuaDLL.lua_pushinteger(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CurSelectHero on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CurSelectSkin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroSkinManager obj = (HeroSkinManager)o;
			int value = obj.CurSelectSkin;
			LuaDLL.lua_pushinteger(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CurSelectSkin on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_specialBgColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroSkinManager obj = (HeroSkinManager)o;
			// ToColor reads the Lua value at index 2 as a Color.
			UnityEngine.Color value = ToLua.ToColor(L, 2);
			obj.specialBgColor = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index specialBgColor on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_specialSurfaceColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroSkinManager obj = (HeroSkinManager)o;
			UnityEngine.Color value = ToLua.ToColor(L, 2);
			obj.specialSurfaceColor = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index specialSurfaceColor on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_specialNameBgColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroSkinManager obj = (HeroSkinManager)o;
			UnityEngine.Color value = ToLua.ToColor(L, 2);
			obj.specialNameBgColor = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index specialNameBgColor on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_skinSystemList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroSkinManager obj = (HeroSkinManager)o;
			// CheckObject raises an error unless argument 2 is a List<HeroSkinHystem>; the manager
			// then uses that list for all later lookups.
			List<HeroSkinSystem> value = (List<HeroSkinSystem>)ToLua.CheckObject(L, 2, typeof(List<HeroSkinSystem>));
			obj.skinSystemList = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index skinSystemList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CurSelectHero(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroSkinManager obj = (HeroSkinManager)o;
			// The value is truncated to an int, and nothing in HeroSkinManager checks it against
			// skinSystemList.
			int value = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.CurSelectHero = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CurSelectHero on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CurSelectSkin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroSkinManager obj = (HeroSkinManager)o;
			// Same truncation as CurSelectHero; any integer is accepted.
			int value = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.CurSelectSkin = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CurSelectSkin on a nil value");
		}
	}
}
