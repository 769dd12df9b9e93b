/*
 * Exposes six ECSkillGfx properties to Lua as getter and setter pairs. Each accessor takes the
 * target object as Lua argument 1, and each setter also takes the new value as argument 2.
 * Register puts these functions and an unbind entry into one table and publishes it as the global
 * mtECSkillGfx, along with mtpECSkillGfx whose __index points at it. SetMtLink reads mtECSkillGfx
 * back to build the global ECSkillGfx table, so it has to run after Register.
 */
using System;
using System.Collections.Generic;
namespace LuaInterface
{
    public class LuaECSkillGfx
    {
        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs rather than a copy, so entries
        /// added under either name are visible through both.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_FilePath(IntPtr L)
        {
            // Funcs.GetObj resolves Lua argument 1 to a managed object, and the as-cast turns a
            // wrong type into null. A mismatched object and a missing one therefore take the same
            // error path.
            ECSkillGfx self = Funcs.GetObj(L, 1) as ECSkillGfx;
            if (self == null)
            {
                // Reports the null target with a traceback, then raises a Lua error; every
                // accessor in this file uses the same guard.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Returning 1 tells Lua that the result is one value, the pushed string.
            LuaDLL.lua_pushstring(L, self.FilePath);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_FilePath(IntPtr L)
        {
            ECSkillGfx self = Funcs.GetObj(L, 1) as ECSkillGfx;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Setters read the new value from argument 2 and return 0 because they push no
            // results.
            self.FilePath = LuaDLL.lua_tostring(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_BornTime(IntPtr L)
        {
            ECSkillGfx self = Funcs.GetObj(L, 1) as ECSkillGfx;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The float widens to a Lua number without loss.
            LuaDLL.lua_pushnumber(L, self.BornTime);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_BornTime(IntPtr L)
        {
            ECSkillGfx self = Funcs.GetObj(L, 1) as ECSkillGfx;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Lua numbers are doubles, so this cast narrows them. For example, 0.1 from Lua is
            // stored as the nearest float, 0.100000001490116, and get_BornTime later returns that
            // value.
            self.BornTime = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Pos(IntPtr L)
        {
            ECSkillGfx self = Funcs.GetObj(L, 1) as ECSkillGfx;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The vector is pushed by the shared LuaStatic helper, and the return value of 1
            // counts it as one result.
            LuaStatic.WriteVector3ToLua(L, self.Pos);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Pos(IntPtr L)
        {
            ECSkillGfx self = Funcs.GetObj(L, 1) as ECSkillGfx;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Uses the same read helper as set_Rot, so both properties accept one Lua-side vector
            // format.
            self.Pos = LuaStatic.ReadVector3FromLua(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Rot(IntPtr L)
        {
            ECSkillGfx self = Funcs.GetObj(L, 1) as ECSkillGfx;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector3ToLua(L, self.Rot);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Rot(IntPtr L)
        {
            ECSkillGfx self = Funcs.GetObj(L, 1) as ECSkillGfx;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            self.Rot = LuaStatic.ReadVector3FromLua(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_AsChild(IntPtr L)
        {
            ECSkillGfx self = Funcs.GetObj(L, 1) as ECSkillGfx;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushed as a real Lua boolean, not a number.
            LuaDLL.lua_pushboolean(L, self.AsChild);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_AsChild(IntPtr L)
        {
            ECSkillGfx self = Funcs.GetObj(L, 1) as ECSkillGfx;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_toboolean follows Lua truthiness: only nil and false give false. Passing 0 from
            // Lua sets AsChild to true, and leaving out argument 2 (nil) sets it to false.
            self.AsChild = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_RefBone(IntPtr L)
        {
            ECSkillGfx self = Funcs.GetObj(L, 1) as ECSkillGfx;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushstring(L, self.RefBone);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_RefBone(IntPtr L)
        {
            ECSkillGfx self = Funcs.GetObj(L, 1) as ECSkillGfx;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A Lua number at argument 2 is converted by lua_tostring to its string form, so 3
            // becomes "3".
            self.RefBone = LuaDLL.lua_tostring(L, 2);
            return 0;
        }

        /// <summary>
        /// Leaves the Lua stack as it found it. The method table is built at the top, copied into
        /// mtECSkillGfx, wrapped as the __index of mtpECSkillGfx, then popped.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L); //创建lua的表

            LuaDLL.lua_pushstdcallcfunction(L, get_FilePath);
            // Each lua_setfield with index -2 stores the function just pushed into the table below
            // it and pops the function, so the table is back at the top for the next push.
            LuaDLL.lua_setfield(L, -2, "get_FilePath");

            LuaDLL.lua_pushstdcallcfunction(L, set_FilePath);
            LuaDLL.lua_setfield(L, -2, "set_FilePath");

            LuaDLL.lua_pushstdcallcfunction(L, get_BornTime);
            LuaDLL.lua_setfield(L, -2, "get_BornTime");

            LuaDLL.lua_pushstdcallcfunction(L, set_BornTime);
            LuaDLL.lua_setfield(L, -2, "set_BornTime");

            LuaDLL.lua_pushstdcallcfunction(L, get_Pos);
            LuaDLL.lua_setfield(L, -2, "get_Pos");

            LuaDLL.lua_pushstdcallcfunction(L, set_Pos);
            LuaDLL.lua_setfield(L, -2, "set_Pos");

            LuaDLL.lua_pushstdcallcfunction(L, get_Rot);
            LuaDLL.lua_setfield(L, -2, "get_Rot");

            LuaDLL.lua_pushstdcallcfunction(L, set_Rot);
            LuaDLL.lua_setfield(L, -2, "set_Rot");

            LuaDLL.lua_pushstdcallcfunction(L, get_AsChild);
            LuaDLL.lua_setfield(L, -2, "get_AsChild");

            LuaDLL.lua_pushstdcallcfunction(L, set_AsChild);
            LuaDLL.lua_setfield(L, -2, "set_AsChild");

            LuaDLL.lua_pushstdcallcfunction(L, get_RefBone);
            LuaDLL.lua_setfield(L, -2, "get_RefBone");

            LuaDLL.lua_pushstdcallcfunction(L, set_RefBone);
            LuaDLL.lua_setfield(L, -2, "set_RefBone");

            // unbind maps to the shared LuaStatic.removeGameObjectFrameCache rather than to a
            // function of this class.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");



            // Duplicating the table first keeps one copy on the stack after lua_setglobal pops the
            // other.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtECSkillGfx");
            LuaDLL.lua_newtable(L);
            // The stack here is method table, new table, method table copy. Setting __index makes
            // the new table a metatable that forwards missing keys to the method table.
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpECSkillGfx");
            // Pops the remaining method table so the stack is balanced.
            LuaDLL.lua_pop(L, 1);
        }
        /// <summary>
        /// Requires Register to have run first; otherwise lua_getglobal pushes nil and
        /// createcstable receives nil as its first argument.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtECSkillGfx");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ECSkillGfx");
            LuaDLL.lua_setfield(L, -2, "name");
            // The name and __gc fields go into a new table, which becomes the global ECSkillGfx.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // Each push shifts the stack by one, so each pushvalue(-4) copies a different table.
            // Together they pass the method table, the named table and then the empty table, in
            // that order, as arguments to createcstable.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Three arguments and no results kept, so on success the stack returns to method
            // table, named table, empty table.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops the empty table and makes it the metatable of the named table. lua_setglobal
            // then pops the named table as ECSkillGfx, and the final pop removes the method table.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "ECSkillGfx");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
