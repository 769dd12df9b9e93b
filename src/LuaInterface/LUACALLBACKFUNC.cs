using System;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// A Lua function that C# calls back later: the binding keeps it in the registry
    /// (luaL_ref) and hands the reference here.
    /// </summary>
    public class LUACALLBACKFUNC
    {
        /// <summary>The state the start made; every reference lives in its registry.</summary>
        internal static IntPtr L;

        readonly int m_reference;

        public LUACALLBACKFUNC(int reference)
        {
            m_reference = reference;
        }

        /// <summary>Calls the function with args; an error in it goes to Debug.LogError.</summary>
        public void Call(params object[] args)
        {
            LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, m_reference);
            foreach (object a in args)
            {
                if (a == null) LuaDLL.lua_pushnil(L);
                else if (a is bool) LuaDLL.lua_pushboolean(L, (bool)a);
                else if (a is string) LuaDLL.lua_pushstring(L, (string)a);
                else if (a is IConvertible) LuaDLL.lua_pushnumber(L, Convert.ToDouble(a));
                else LuaStatic.addGameObject2Lua(L, a, a.GetType().Name);
            }
            if (LuaDLL.lua_pcall(L, args.Length, 0, 0) != 0)
            {
                Debug.LogError(LuaDLL.lua_tostring(L, -1));
                LuaDLL.lua_pop(L, 1);
            }
        }

        /// <summary>Frees the reference; the function may then be collected.</summary>
        public void Release()
        {
            LuaDLL.luaL_unref(L, LuaIndexes.LUA_REGISTRYINDEX, m_reference);
        }
    }
}
