// Stand-in for the Lua bridge's LuaDLL: the C API calls the Wrap classes make, forwarded to
// KeraLua. Errors are not raised here (that would unwind through .NET frames): they are returned
// as tolua.error and a message, which the function's Lua wrapper raises.
using System;
using KeraLua;

namespace LuaInterface
{
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L)
        {
            return Lua.FromIntPtr(L).GetTop();
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            Lua.FromIntPtr(L).PushBoolean(value);
        }

        public static void lua_pushinteger(IntPtr L, long n)
        {
            Lua.FromIntPtr(L).PushInteger(n);
        }

        public static void lua_pushstring(IntPtr L, string str)
        {
            Lua.FromIntPtr(L).PushString(str);
        }

        public static bool lua_toboolean(IntPtr L, int idx)
        {
            return Lua.FromIntPtr(L).ToBoolean(idx);
        }

        public static double lua_tonumber(IntPtr L, int idx)
        {
            return Lua.FromIntPtr(L).ToNumber(idx);
        }

        public static long tolua_toint64(IntPtr L, int idx)
        {
            return Lua.FromIntPtr(L).ToInteger(idx);
        }

        /// <summary>The number at idx; anything else is an argument error.</summary>
        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (!lua.IsNumber(stackPos))
            {
                throw new LuaException("bad argument #" + stackPos + " (number expected, got " + lua.TypeName(stackPos) + ")");
            }
            return lua.ToNumber(stackPos);
        }

        /// <summary>Returns the Lua error message to the calling script.</summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            Lua lua = Lua.FromIntPtr(L);
            lua.GetGlobal("tolua");
            lua.GetField(-1, "error");
            lua.Remove(-2);
            lua.PushString(message);
            return 2;
        }

        /// <summary>Turns a .NET exception into a Lua error for the calling script; with no object, msg replaces the message.</summary>
        public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
        {
            return luaL_throw(L, o == null && msg != null ? msg : e.Message);
        }
    }
}
