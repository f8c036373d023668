// Stand-in for the Lua framework's Util: the one Lua state, started on first use (the game's
// LuaBinder registers its Wraps, then every module in lua/ runs), and its calls by name.
using System;
using System.IO;
using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    public static class Util
    {
        private static LuaState s_State;

        public static LuaState State
        {
            get
            {
                if (s_State == null)
                {
                    s_State = new LuaState();
                    LuaBinder.Bind(s_State);
                    string[] modules = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "lua"), "*.lua");
                    Array.Sort(modules, StringComparer.Ordinal);
                    foreach (string module in modules)
                    {
                        s_State.DoFile(module);
                    }
                }
                return s_State;
            }
        }

        /// <summary>Calls module.func in Lua; the results, numbers as double. A Lua error throws LuaException.</summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            return State.Call(module, func, args);
        }

        /// <summary>The UIAtlas resource of that name, or null.</summary>
        public static UIAtlas LoadAtlas(string name)
        {
            return Resources.Load(name, typeof(UIAtlas)) as UIAtlas;
        }
    }
}
