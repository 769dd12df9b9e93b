namespace LuaInterface
{
    using System;

    /// <summary>
    /// Lua binding for UnityEngine.MonoBehaviour, the base of the game's behaviours; its handles
    /// reach the Behaviour methods. It adds no functions: it is the link that the bindings of the
    /// derived types name in SetMtLink.
    /// </summary>
    public class LuaMonoBehaviour
    {
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtMonoBehaviour");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtMonoBehaviour");
            // MonoBehaviour handles fall back to the Behaviour methods.
            LuaDLL.lua_getglobal(L, "mtpBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "MonoBehaviour");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "MonoBehaviour");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
