// Stand-in for the Lua framework's LuaBehaviour: when its object wakes it calls awakeFunction of
// its Lua module with the object, and a tap on the object calls clickFunction with the object.
using UnityEngine;

namespace LuaFramework
{
    public class LuaBehaviour : MonoBehaviour
    {
        public string luaModule;
        public string awakeFunction;
        public string clickFunction;

        void Awake()
        {
            if (!string.IsNullOrEmpty(awakeFunction))
            {
                Util.CallMethod(luaModule, awakeFunction, gameObject);
            }
        }

        void OnClick()
        {
            Util.CallMethod(luaModule, clickFunction, gameObject);
        }
    }
}
