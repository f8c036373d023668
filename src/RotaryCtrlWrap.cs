/*
 * Exposes the RotaryCtrl component to Lua through ToLua. Register builds a Lua class whose base is
 * MonoBehaviour and binds each Lua name to one of the static callbacks below. Each instance
 * callback takes the target component from Lua stack index 1, reads any further arguments,
 * forwards to the matching RotaryCtrl member, and returns how many values it left on the stack for
 * Lua. Every callback catches its own exceptions and passes them to LuaDLL.toluaL_exception, so a
 * failure surfaces in Lua instead of escaping into native code.
 */
using System;
using LuaInterface;
using UnityEngine;

public class RotaryCtrlWrap
{
	/// <summary>
	/// Everything registered between BeginClass and EndClass is attached to the RotaryCtrl class
	/// table, so new bindings must be added inside that pair.
	/// </summary>
	public static void Register(LuaState L)
	{
		// A null name lets ToLua take the Lua class name from the type itself, unlike the generic
		// Singleton wrappers, which have to supply one.
		L.BeginClass(typeof(RotaryCtrl), typeof(MonoBehaviour), null);
		L.RegFunction("AddSpeedOnTwenner", new LuaCSFunction(RotaryCtrlWrap.AddSpeedOnTwenner));
		L.RegFunction("KeepOnRotate", new LuaCSFunction(RotaryCtrlWrap.KeepOnRotate));
		L.RegFunction("OnTweenOver", new LuaCSFunction(RotaryCtrlWrap.OnTweenOver));
		L.RegFunction("StopRotation", new LuaCSFunction(RotaryCtrlWrap.StopRotation));
		L.RegFunction("RemoveTween", new LuaCSFunction(RotaryCtrlWrap.RemoveTween));
		L.RegFunction("AddRationCompement", new LuaCSFunction(RotaryCtrlWrap.AddRationCompement));
		L.RegFunction("LightReset", new LuaCSFunction(RotaryCtrlWrap.LightReset));
		L.RegFunction("LightSpeedOn", new LuaCSFunction(RotaryCtrlWrap.LightSpeedOn));
		L.RegFunction("LightShine", new LuaCSFunction(RotaryCtrlWrap.LightShine));
		L.RegFunction("LightSlowDown", new LuaCSFunction(RotaryCtrlWrap.LightSlowDown));
		L.RegFunction("PlayDiamondAnim", new LuaCSFunction(RotaryCtrlWrap.PlayDiamondAnim));
		L.RegFunction("RefreshCoinAndDiamondNum", new LuaCSFunction(RotaryCtrlWrap.RefreshCoinAndDiamondNum));
		L.RegFunction("ShowHeroSp", new LuaCSFunction(RotaryCtrlWrap.ShowHeroSp));
		L.RegFunction("SetPieceNumTextNull", new LuaCSFunction(RotaryCtrlWrap.SetPieceNumTextNull));
		L.RegFunction("ShowHeroOrEggEffect", new LuaCSFunction(RotaryCtrlWrap.ShowHeroOrEggEffect));
		// Binding __eq to op_Equality means Lua's == on two of these objects uses Unity's object
		// comparison rather than raw reference identity.
		L.RegFunction("__eq", new LuaCSFunction(RotaryCtrlWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter; Instance is static, so its callbacks read no
		// receiver, while the others read the component from index 1.
		L.RegVar("tr", new LuaCSFunction(RotaryCtrlWrap.get_tr), new LuaCSFunction(RotaryCtrlWrap.set_tr));
		L.RegVar("goRotary", new LuaCSFunction(RotaryCtrlWrap.get_goRotary), new LuaCSFunction(RotaryCtrlWrap.set_goRotary));
		L.RegVar("Instance", new LuaCSFunction(RotaryCtrlWrap.get_Instance), new LuaCSFunction(RotaryCtrlWrap.set_Instance));
		L.RegVar("goYellowDot", new LuaCSFunction(RotaryCtrlWrap.get_goYellowDot), new LuaCSFunction(RotaryCtrlWrap.set_goYellowDot));
		L.RegVar("goGreenDot", new LuaCSFunction(RotaryCtrlWrap.get_goGreenDot), new LuaCSFunction(RotaryCtrlWrap.set_goGreenDot));
		L.RegVar("goConfirmEffect", new LuaCSFunction(RotaryCtrlWrap.get_goConfirmEffect), new LuaCSFunction(RotaryCtrlWrap.set_goConfirmEffect));
		L.RegVar("gold_label", new LuaCSFunction(RotaryCtrlWrap.get_gold_label), new LuaCSFunction(RotaryCtrlWrap.set_gold_label));
		L.RegVar("diamond_label", new LuaCSFunction(RotaryCtrlWrap.get_diamond_label), new LuaCSFunction(RotaryCtrlWrap.set_diamond_label));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native Lua code call this static method as a callback in ahead-of-time
	/// Unity builds, where a managed delegate cannot otherwise be reached from native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddSpeedOnTwenner(IntPtr L)
	{
		int result;
		try
		{
			// A Lua call such as ctrl:AddSpeedOnTwenner() passes only the receiver, so exactly one
			// stack slot is expected, and any other count raises an error.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that slot 1 holds a RotaryCtrl before the cast, so a wrong type
			// is reported as a Lua argument error.
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			rotaryCtrl.AddSpeedOnTwenner();
			// Zero tells Lua that the call returns nothing.
			result = 0;
		}
		catch (Exception e)
		{
			// The result of toluaL_exception is returned as is, so the error reaches the Lua
			// caller instead of crashing the host.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int KeepOnRotate(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			rotaryCtrl.KeepOnRotate();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnTweenOver(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			rotaryCtrl.OnTweenOver();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopRotation(IntPtr L)
	{
		int result;
		try
		{
			// Two slots are expected: the receiver and the index passed to StopRotation.
			ToLua.CheckArgsCount(L, 2);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			// luaL_checknumber yields a double, and the cast truncates toward zero; for example, a
			// Lua value of 2.9 becomes 2 and -1.5 becomes -1.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			rotaryCtrl.StopRotation(index);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveTween(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			rotaryCtrl.RemoveTween();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddRationCompement(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			rotaryCtrl.AddRationCompement();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LightReset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			rotaryCtrl.LightReset();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LightSpeedOn(IntPtr L)
	{
		int result;
		try
		{
			// Two slots are expected here: the receiver and the GameObject that the light effect
			// is applied to.
			ToLua.CheckArgsCount(L, 2);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			// The non-generic CheckObject overload validates slot 2 against typeof(GameObject)
			// before the cast.
			GameObject go = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			rotaryCtrl.LightSpeedOn(go);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LightShine(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			GameObject go = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			rotaryCtrl.LightShine(go);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LightSlowDown(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			GameObject go = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			rotaryCtrl.LightSlowDown(go);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayDiamondAnim(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			rotaryCtrl.PlayDiamondAnim();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RefreshCoinAndDiamondNum(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			rotaryCtrl.RefreshCoinAndDiamondNum();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowHeroSp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			rotaryCtrl.ShowHeroSp();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPieceNumTextNull(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			rotaryCtrl.SetPieceNumTextNull();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowHeroOrEggEffect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 1);
			rotaryCtrl.ShowHeroOrEggEffect();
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
			// ToObject does no type check, so nil gives null; a value that is not a
			// UnityEngine.Object makes the cast throw, and the catch block reports it.
			UnityEngine.Object go = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == treats a destroyed object as equal to null, so a destroyed
			// RotaryCtrl compares equal to nil here.
			bool b = go == x;
			LuaDLL.lua_pushboolean(L, b);
			// One result, the pushed boolean, is returned to Lua.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tr(IntPtr L)
	{
		// obj is declared before the try so that the catch block can still pass the receiver, or
		// null, to the exception handler.
		object obj = null;
		int result;
		try
		{
			// Getters skip argument checks; slot 1 is the receiver that Lua supplies when indexing
			// the field.
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			TweenRotation tr = rotaryCtrl.tr;
			// Push looks up the metatable for the value's runtime type, which matters if tr holds
			// a subclass of TweenRotation.
			ToLua.Push(L, tr);
			result = 1;
		}
		catch (Exception e)
		{
			// The message names the field, so indexing it on a nil receiver gives a readable Lua
			// error.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index tr on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_goRotary(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			GameObject o = rotaryCtrl.goRotary;
			// GameObject is a sealed class, so PushSealed can use that type's metatable directly
			// without checking the runtime type.
			ToLua.PushSealed(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index goRotary on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			// The static getter reads nothing from the stack; it only pushes the current
			// RotaryCtrl.Instance.
			ToLua.Push(L, RotaryCtrl.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_goYellowDot(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			GameObject o = rotaryCtrl.goYellowDot;
			ToLua.PushSealed(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index goYellowDot on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_goGreenDot(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			GameObject o = rotaryCtrl.goGreenDot;
			ToLua.PushSealed(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index goGreenDot on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_goConfirmEffect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			GameObject o = rotaryCtrl.goConfirmEffect;
			ToLua.PushSealed(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index goConfirmEffect on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gold_label(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			UILabel gold_label = rotaryCtrl.gold_label;
			// The UILabel is pushed with plain Push, so its metatable is chosen by runtime type,
			// as with tr.
			ToLua.Push(L, gold_label);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index gold_label on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_diamond_label(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			UILabel diamond_label = rotaryCtrl.diamond_label;
			ToLua.Push(L, diamond_label);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index diamond_label on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tr(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Setters receive the receiver in slot 1 and the new value in slot 2, following Lua's
			// assignment order.
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			// The new value is type-checked as a TweenRotation before it is stored on the
			// component.
			TweenRotation tr = (TweenRotation)ToLua.CheckObject<TweenRotation>(L, 2);
			rotaryCtrl.tr = tr;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index tr on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_goRotary(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			// Slot 2 must hold a GameObject; otherwise CheckObject raises an error and the field
			// is left as it was.
			GameObject goRotary = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			rotaryCtrl.goRotary = goRotary;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index goRotary on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Instance(IntPtr L)
	{
		int result;
		try
		{
			// A static setter still receives the value in slot 2, because slot 1 holds the class
			// table being assigned through, so slot 1 is ignored here.
			RotaryCtrl instance = (RotaryCtrl)ToLua.CheckObject<RotaryCtrl>(L, 2);
			RotaryCtrl.Instance = instance;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_goYellowDot(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			GameObject goYellowDot = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			rotaryCtrl.goYellowDot = goYellowDot;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index goYellowDot on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_goGreenDot(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			GameObject goGreenDot = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			rotaryCtrl.goGreenDot = goGreenDot;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index goGreenDot on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_goConfirmEffect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			GameObject goConfirmEffect = (GameObject)ToLua.CheckObject(L, 2, typeof(GameObject));
			rotaryCtrl.goConfirmEffect = goConfirmEffect;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index goConfirmEffect on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gold_label(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			// The new value is checked as a UILabel and written directly to the component's field.
			UILabel gold_label = (UILabel)ToLua.CheckObject<UILabel>(L, 2);
			rotaryCtrl.gold_label = gold_label;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index gold_label on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_diamond_label(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RotaryCtrl rotaryCtrl = (RotaryCtrl)obj;
			UILabel diamond_label = (UILabel)ToLua.CheckObject<UILabel>(L, 2);
			rotaryCtrl.diamond_label = diamond_label;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index diamond_label on a nil value");
		}
		return result;
	}
}
