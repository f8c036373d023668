// Stand-in for the Lua framework's LuaBehaviour: a tap on its object calls a function of its Lua
// module by name.
using UnityEngine;

namespace LuaFramework
{
    public class LuaBehaviour : MonoBehaviour
    {
        public string luaModule;
        public string clickFunction;

        void OnClick()
        {
            Util.CallMethod(luaModule, clickFunction);
        }
    }
}
