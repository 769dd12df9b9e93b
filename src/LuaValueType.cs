namespace LuaInterface
{
    using System;

    /// <summary>
    /// Lua binding for System.ValueType, the base of the bound structs (Bounds, Color,
    /// Quaternion, ...); it has no base of its own. It adds no functions: it is the link that the
    /// bindings of the derived types name in SetMtLink.
    /// </summary>
    public class LuaValueType
    {
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtValueType");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpValueType");
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtValueType");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ValueType");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "ValueType");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
