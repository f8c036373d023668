// Stand-in for the Lua bridge's LuaState (ToLua), over the KeraLua package: a Lua 5.4 state in
// which C# classes are registered through their Wrap classes and the game's modules run.
using System;
using System.Collections.Generic;
using System.IO;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr luaState);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }

    public class LuaState
    {
        /// <summary>
        /// The Lua side of the bridge: a class table is the metatable of its objects; methods,
        /// getters (".get"), setters (".set") and registered base classes (".bases") are looked up
        /// in order. A C# function reports an error by returning tolua.error and a message, which
        /// its Lua wrapper raises as a Lua error.
        /// </summary>
        private const string Bootstrap = @"
tolua = { classes = {}, cache = {}, error = {} }
function tolua.wrap(f)
  return function(...)
    local r = table.pack(f(...))
    if r[1] == tolua.error then error(r[2], 2) end
    return table.unpack(r, 1, r.n)
  end
end
local function find(cls, key, field)
  local c = cls
  for i = 0, #cls['.bases'] do
    if i > 0 then c = tolua.classes[cls['.bases'][i]] end
    if c then
      local v = field == nil and rawget(c, key) or nil
      if v ~= nil then return v, nil end
      local f = c[field or '.get'][key]
      if f then return nil, f end
    end
  end
end
function tolua.beginclass(name, fullname, bases)
  local cls = { ['.get'] = {}, ['.set'] = {}, ['.bases'] = bases, __name = name }
  cls.__index = function(obj, key)
    local v, get = find(cls, key)
    if get then return get(obj) end
    if v == nil and type(key) == 'number' and rawget(cls, '.item') then return cls['.item'](obj, key) end
    return v
  end
  cls.__newindex = function(obj, key, value)
    local _, set = find(cls, key, '.set')
    if not set then error('field or property ' .. tostring(key) .. ' does not exist or is read-only', 2) end
    set(obj, value)
  end
  setmetatable(cls, { __index = cls.__index, __newindex = cls.__newindex })
  tolua.classes[fullname] = cls
  _G[name] = cls
end
function tolua.regfunction(fullname, name, f)
  rawset(tolua.classes[fullname], name, tolua.wrap(f))
end
function tolua.regvar(fullname, name, get, set)
  local cls = tolua.classes[fullname]
  if get then cls['.get'][name] = tolua.wrap(get) end
  if set then cls['.set'][name] = tolua.wrap(set) end
end
function tolua.regconstant(fullname, name, value)
  rawset(tolua.classes[fullname], name, value)
end
";

        private readonly Lua lua;
        private readonly List<LuaFunction> functions = new List<LuaFunction>();
        private string current;

        public LuaState()
        {
            lua = new Lua();
            lua.OpenLibs();
            lua.Encoding = System.Text.Encoding.UTF8;
            DoString(Bootstrap, "tolua");
            lua.PushCFunction(Keep(Print));
            lua.SetGlobal("print");
            BeginClass(typeof(Array), null, "Array");
            RegVar("Length", L => { LuaDLL.lua_pushinteger(L, ((Array)ToLua.ToObject(L, 1)).Length); return 1; }, null);
            RegFunction(".item", L => { ToLua.Push(L, ((Array)ToLua.ToObject(L, 1)).GetValue((int)LuaDLL.lua_tonumber(L, 2))); return 1; });
            EndClass();
        }

        public IntPtr Handle
        {
            get { return lua.Handle; }
        }

        private static int Print(IntPtr L)
        {
            int n = LuaDLL.lua_gettop(L);
            string[] parts = new string[n];
            for (int i = 0; i < n; i++)
            {
                parts[i] = Lua.FromIntPtr(L).ToString(i + 1, true);
            }
            Debugger.Log(string.Join("\t", parts));
            return 0;
        }

        /// <summary>A KeraLua function for f, kept alive as long as the state, that never lets an exception into Lua.</summary>
        private LuaFunction Keep(LuaCSFunction f)
        {
            LuaFunction fn = L =>
            {
                try
                {
                    return f(L);
                }
                catch (Exception e)
                {
                    return LuaDLL.toluaL_exception(L, e);
                }
            };
            functions.Add(fn);
            return fn;
        }

        public void DoString(string chunk, string chunkName)
        {
            if (lua.LoadString(chunk, chunkName) != LuaStatus.OK || lua.PCall(0, 0, 0) != LuaStatus.OK)
            {
                string message = lua.ToString(-1);
                lua.Pop(1);
                throw new LuaException(message);
            }
        }

        /// <summary>
        /// Reads the path straight from disk, whereas ToLua's DoFile looks the file name up through
        /// its Lua search paths.
        /// </summary>
        public void DoFile(string path)
        {
            DoString(File.ReadAllText(path), "@" + Path.GetFileName(path));
        }

        /// <summary>Calls tolua.fn with the given arguments (strings, numbers, C# functions or null).</summary>
        private void Helper(string fn, params object[] args)
        {
            int top = lua.GetTop();
            lua.GetGlobal("tolua");
            lua.GetField(-1, fn);
            foreach (object arg in args)
            {
                if (arg is LuaCSFunction f)
                {
                    lua.PushCFunction(Keep(f));
                }
                else if (arg is string[] names)
                {
                    lua.NewTable();
                    for (int i = 0; i < names.Length; i++)
                    {
                        lua.PushString(names[i]);
                        lua.RawSetInteger(-2, i + 1);
                    }
                }
                else
                {
                    ToLua.Push(lua.Handle, arg);
                }
            }
            if (lua.PCall(args.Length, 0, 0) != LuaStatus.OK)
            {
                string message = lua.ToString(-1);
                lua.SetTop(top);
                throw new LuaException(message);
            }
            lua.SetTop(top);
        }

        /// <summary>Starts a class table named name (the type's own name by default), global in Lua.</summary>
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            List<string> bases = new List<string>();
            for (Type b = baseType; b != null; b = b.BaseType)
            {
                bases.Add(b.FullName);
            }
            current = t.FullName;
            Helper("beginclass", name ?? t.Name, current, bases.ToArray());
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            Helper("regfunction", current, name, func);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            Helper("regvar", current, name, get, set);
        }

        public void RegConstant(string name, double d)
        {
            Helper("regconstant", current, name, d);
        }

        /// <summary>
        /// Only forgets the current class here, whereas ToLua's EndClass also finishes and pops the
        /// class table that BeginClass left on the Lua stack.
        /// </summary>
        public void EndClass()
        {
            current = null;
        }

        /// <summary>Calls module.function (a global table's function) and returns every result.</summary>
        public object[] Call(string module, string function, object[] args)
        {
            int top = lua.GetTop();
            if (lua.GetGlobal(module) != LuaType.Table || lua.GetField(-1, function) != LuaType.Function)
            {
                lua.SetTop(top);
                throw new LuaException("no Lua function " + module + "." + function);
            }
            foreach (object arg in args)
            {
                ToLua.Push(lua.Handle, arg);
            }
            if (lua.PCall(args.Length, -1, 0) != LuaStatus.OK)
            {
                string message = lua.ToString(-1);
                lua.SetTop(top);
                throw new LuaException(message);
            }
            object[] results = new object[lua.GetTop() - top - 1];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = ToLua.ToObject(lua.Handle, top + 2 + i);
            }
            lua.SetTop(top);
            return results;
        }
    }
}
