/*
 * Exposes six ECSkillMoveJumpInfo fields to Lua as getter and setter pairs, each taking the object
 * as argument 1 and, for setters, the new value as argument 2. The enum Type and PerformIdx travel
 * as integers. The four timing and displacement values travel as Lua numbers and are narrowed to
 * float on the way in. Register puts these functions and unbind into a table published as
 * mtECSkillMoveJumpInfo and mtpECSkillMoveJumpInfo, and SetMtLink, which must run afterward, uses
 * it to build the global ECSkillMoveJumpInfo.
 */
using System;
using System.Collections.Generic;
namespace LuaInterface
{
    public class LuaECSkillMoveJumpInfo
    {
        /// <summary>
        /// Shares the LuaStatic.objs instance rather than holding its own dictionary.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Type(IntPtr L)
        {
            // A missing object and one of another type both become null here and raise a Lua error
            // with a traceback.
            ECSkillMoveJumpInfo self = Funcs.GetObj(L, 1) as ECSkillMoveJumpInfo;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The enum is pushed as its underlying number, so Lua sees and compares Type as an
            // integer, not as a name.
            LuaDLL.lua_pushinteger(L, (Int32)self.Type);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Type(IntPtr L)
        {
            ECSkillMoveJumpInfo self = Funcs.GetObj(L, 1) as ECSkillMoveJumpInfo;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // C# enum casts do not check range, so any integer from Lua is stored, including
            // values with no named member. A non-numeric argument gives 0 through lua_tointeger.
            self.Type = (e_SkillMoveJumpInfo_Type)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_PerformIdx(IntPtr L)
        {
            ECSkillMoveJumpInfo self = Funcs.GetObj(L, 1) as ECSkillMoveJumpInfo;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, self.PerformIdx);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_PerformIdx(IntPtr L)
        {
            ECSkillMoveJumpInfo self = Funcs.GetObj(L, 1) as ECSkillMoveJumpInfo;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A missing or non-numeric argument 2 sets PerformIdx to 0, since lua_tointeger
            // returns 0 for such values.
            self.PerformIdx = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_BeginTime(IntPtr L)
        {
            ECSkillMoveJumpInfo self = Funcs.GetObj(L, 1) as ECSkillMoveJumpInfo;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The float widens exactly to a Lua number, so a value stored by the setter reads back
            // unchanged.
            LuaDLL.lua_pushnumber(L, self.BeginTime);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_BeginTime(IntPtr L)
        {
            ECSkillMoveJumpInfo self = Funcs.GetObj(L, 1) as ECSkillMoveJumpInfo;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Narrowed to float, so a Lua value of 1.1 is stored as 1.10000002384186. A missing
            // argument stores 0.
            self.BeginTime = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_EndTime(IntPtr L)
        {
            ECSkillMoveJumpInfo self = Funcs.GetObj(L, 1) as ECSkillMoveJumpInfo;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushnumber(L, self.EndTime);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_EndTime(IntPtr L)
        {
            ECSkillMoveJumpInfo self = Funcs.GetObj(L, 1) as ECSkillMoveJumpInfo;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // BeginTime and EndTime are stored independently, with no check that one precedes the
            // other.
            self.EndTime = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_UpTimeRatio(IntPtr L)
        {
            ECSkillMoveJumpInfo self = Funcs.GetObj(L, 1) as ECSkillMoveJumpInfo;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushnumber(L, self.UpTimeRatio);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_UpTimeRatio(IntPtr L)
        {
            ECSkillMoveJumpInfo self = Funcs.GetObj(L, 1) as ECSkillMoveJumpInfo;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Stored as given with no clamping, so 1.5 or -1 pass through unchanged apart from
            // float narrowing.
            self.UpTimeRatio = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_UpDisplace(IntPtr L)
        {
            ECSkillMoveJumpInfo self = Funcs.GetObj(L, 1) as ECSkillMoveJumpInfo;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushnumber(L, self.UpDisplace);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_UpDisplace(IntPtr L)
        {
            ECSkillMoveJumpInfo self = Funcs.GetObj(L, 1) as ECSkillMoveJumpInfo;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Same float narrowing and zero-on-missing behaviour as the other numeric setters.
            self.UpDisplace = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        /// <summary>
        /// Registers all twelve accessors plus unbind in one table, and leaves the Lua stack
        /// balanced when it returns.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L); //创建lua的表

            LuaDLL.lua_pushstdcallcfunction(L, get_Type);
            // Each Lua key matches the C# method name, so Lua calls this getter as get_Type.
            LuaDLL.lua_setfield(L, -2, "get_Type");

            LuaDLL.lua_pushstdcallcfunction(L, set_Type);
            LuaDLL.lua_setfield(L, -2, "set_Type");

            LuaDLL.lua_pushstdcallcfunction(L, get_PerformIdx);
            LuaDLL.lua_setfield(L, -2, "get_PerformIdx");

            LuaDLL.lua_pushstdcallcfunction(L, set_PerformIdx);
            LuaDLL.lua_setfield(L, -2, "set_PerformIdx");

            LuaDLL.lua_pushstdcallcfunction(L, get_BeginTime);
            LuaDLL.lua_setfield(L, -2, "get_BeginTime");

            LuaDLL.lua_pushstdcallcfunction(L, set_BeginTime);
            LuaDLL.lua_setfield(L, -2, "set_BeginTime");

            LuaDLL.lua_pushstdcallcfunction(L, get_EndTime);
            LuaDLL.lua_setfield(L, -2, "get_EndTime");

            LuaDLL.lua_pushstdcallcfunction(L, set_EndTime);
            LuaDLL.lua_setfield(L, -2, "set_EndTime");

            LuaDLL.lua_pushstdcallcfunction(L, get_UpTimeRatio);
            LuaDLL.lua_setfield(L, -2, "get_UpTimeRatio");

            LuaDLL.lua_pushstdcallcfunction(L, set_UpTimeRatio);
            LuaDLL.lua_setfield(L, -2, "set_UpTimeRatio");

            LuaDLL.lua_pushstdcallcfunction(L, get_UpDisplace);
            LuaDLL.lua_setfield(L, -2, "get_UpDisplace");

            LuaDLL.lua_pushstdcallcfunction(L, set_UpDisplace);
            LuaDLL.lua_setfield(L, -2, "set_UpDisplace");

            // unbind is the shared LuaStatic.removeGameObjectFrameCache, the same function the
            // other bindings register.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");



            // Keeps a copy on the stack so the table can still become the __index of
            // mtpECSkillMoveJumpInfo after this global assignment pops one.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtECSkillMoveJumpInfo");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpECSkillMoveJumpInfo");
            // Removes the method table, returning the stack to its starting height.
            LuaDLL.lua_pop(L, 1);
        }
        /// <summary>
        /// Depends on Register having set mtECSkillMoveJumpInfo. The result is a global table
        /// carrying the type name, with GameObjectGC as __gc.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtECSkillMoveJumpInfo");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ECSkillMoveJumpInfo");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // The stack holds method table, named table, empty table and function, and each push
            // shifts them by one. Index -4 therefore picks a different table each time, and the
            // three copies reach createcstable in that order.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            // setmetatable has already popped the empty table and attached it to the named table.
            // This line stores the named table as a global, and the pop clears the method table.
            LuaDLL.lua_setglobal(L, "ECSkillMoveJumpInfo");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
