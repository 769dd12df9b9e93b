namespace LuaInterface
{
    using System;

    /// <summary>
    /// Lua binding for UnityEngine.TrackedReference, the base of AnimationState; it has no base of
    /// its own. It adds no functions: it is the link that AnimationState's binding names in
    /// SetMtLink.
    /// </summary>
    public class LuaTrackedReference
    {
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtTrackedReference");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpTrackedReference");
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtTrackedReference");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "TrackedReference");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "TrackedReference");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
