// Stand-in for the Lua bridge's ToLua and TypeChecker: .NET objects go to Lua as userdata
// holding an id, with the class table of their most derived registered class as metatable.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        private static readonly List<object> s_Objects = new List<object>();
        private static readonly Dictionary<object, int> s_Ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

        public static void Push(IntPtr L, object o)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (o == null || (o is UnityEngine.Object uo && uo == null))
            {
                lua.PushNil();
            }
            else if (o is string s)
            {
                lua.PushString(s);
            }
            else if (o is bool b)
            {
                lua.PushBoolean(b);
            }
            else if (o is int || o is long || o is short || o is byte)
            {
                lua.PushInteger(Convert.ToInt64(o));
            }
            else if (o is float || o is double)
            {
                lua.PushNumber(Convert.ToDouble(o));
            }
            else if (o is Color c)
            {
                // Pushed as a plain table of r, g, b and a with no metatable, whereas ToLua builds
                // a value of its Lua-side Color class.
                lua.NewTable();
                foreach (KeyValuePair<string, float> part in new[] { Pair("r", c.r), Pair("g", c.g), Pair("b", c.b), Pair("a", c.a) })
                {
                    lua.PushNumber(part.Value);
                    lua.SetField(-2, part.Key);
                }
            }
            else
            {
                PushObject(L, o);
            }
        }

        private static KeyValuePair<string, float> Pair(string key, float value)
        {
            return new KeyValuePair<string, float>(key, value);
        }

        /// <summary>The object as userdata: the same userdata each time for the same object.</summary>
        public static void PushObject(IntPtr L, object o)
        {
            if (o == null)
            {
                Lua.FromIntPtr(L).PushNil();
                return;
            }
            Lua lua = Lua.FromIntPtr(L);
            int id;
            if (!s_Ids.TryGetValue(o, out id))
            {
                id = s_Objects.Count;
                s_Objects.Add(o);
                s_Ids[o] = id;
            }
            lua.GetGlobal("tolua");
            lua.GetField(-1, "cache");
            if (lua.RawGetInteger(-1, id) == LuaType.UserData)
            {
                lua.Remove(-2);
                lua.Remove(-2);
                return;
            }
            lua.Pop(1);
            Marshal.WriteInt32(lua.NewUserData(4), id);
            lua.GetField(-3, "classes");
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                if (lua.GetField(-1, t.FullName) == LuaType.Table)
                {
                    lua.SetMetaTable(-3);
                    break;
                }
                lua.Pop(1);
            }
            lua.Pop(1);
            lua.PushCopy(-1);
            lua.RawSetInteger(-3, id);
            lua.Remove(-2);
            lua.Remove(-2);
        }

        public static void PushSealed<T>(IntPtr L, T o)
        {
            PushObject(L, o);
        }

        /// <summary>The value at stackPos as .NET sees it: null, string, double, bool, or the pushed object.</summary>
        public static object ToObject(IntPtr L, int stackPos)
        {
            Lua lua = Lua.FromIntPtr(L);
            switch (lua.Type(stackPos))
            {
                case LuaType.String:
                    return lua.ToString(stackPos, false);
                case LuaType.Number:
                    return lua.ToNumber(stackPos);
                case LuaType.Boolean:
                    return lua.ToBoolean(stackPos);
                case LuaType.UserData:
                    return s_Objects[Marshal.ReadInt32(lua.ToUserData(stackPos))];
                default:
                    return null;
            }
        }

        /// <summary>
        /// A nil argument throws here because null is never T, whereas ToLua's CheckObject returns
        /// null for nil.
        /// </summary>
        public static object CheckObject<T>(IntPtr L, int stackPos)
        {
            object o = ToObject(L, stackPos);
            if (o is T)
            {
                return o;
            }
            throw new LuaException("bad argument #" + stackPos + " (" + typeof(T).Name + " expected, got " + (o == null ? "nil" : o.GetType().Name) + ")");
        }

        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            object o = ToObject(L, stackPos);
            if (o == null || type.IsInstanceOfType(o))
            {
                return o;
            }
            throw new LuaException("bad argument #" + stackPos + " (" + type.Name + " expected, got " + o.GetType().Name + ")");
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                throw new LuaException("no overload for method takes '" + n + "' arguments");
            }
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (lua.Type(stackPos) == LuaType.Nil)
            {
                return null;
            }
            if (lua.Type(stackPos) != LuaType.String)
            {
                throw new LuaException("bad argument #" + stackPos + " (string expected, got " + lua.TypeName(stackPos) + ")");
            }
            return lua.ToString(stackPos, false);
        }

        public static string ToString(IntPtr L, int stackPos)
        {
            return Lua.FromIntPtr(L).ToString(stackPos, false);
        }

        /// <summary>A Color from a table with r, g, b and a.</summary>
        public static Color ToColor(IntPtr L, int stackPos)
        {
            Lua lua = Lua.FromIntPtr(L);
            float[] v = new float[4];
            string[] keys = { "r", "g", "b", "a" };
            for (int i = 0; i < 4; i++)
            {
                lua.GetField(stackPos, keys[i]);
                v[i] = (float)lua.ToNumber(-1);
                lua.Pop(1);
            }
            return new Color(v[0], v[1], v[2], v[3]);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }
    }

    public static class TypeChecker
    {
        /// <summary>Whether the value at pos is of the Lua type that T is passed as.</summary>
        public static bool CheckTypes<T>(IntPtr L, int pos)
        {
            LuaType type = Lua.FromIntPtr(L).Type(pos);
            if (typeof(T) == typeof(string))
            {
                return type == LuaType.String;
            }
            if (typeof(T) == typeof(bool))
            {
                return type == LuaType.Boolean;
            }
            if (typeof(T) == typeof(double) || typeof(T) == typeof(long))
            {
                return type == LuaType.Number;
            }
            return ToLua.ToObject(L, pos) is T;
        }
    }
}
