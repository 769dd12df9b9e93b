/*
 * Lets Lua drive an ECSkillManager. Five lookups take an integer index at argument 2, call the
 * manager method of the same name and hand the result back through LuaStatic.addGameObject2Lua,
 * while HasSkillGfx returns a plain boolean. Create builds a new manager and Init calls its Init;
 * both are placed on the method table that Register stores in mtECSkillManager. SetMtLink reads
 * that global back to produce the global ECSkillManager table, so it has to run after Register.
 */
using System;
using System.Collections.Generic;
namespace LuaInterface
{
    public class LuaECSkillManager
    {
        /// <summary>
        /// Same dictionary instance as LuaStatic.objs; Init looks objects up in it by the address
        /// of their Lua userdata.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetSkill(IntPtr L)
        {
            // Argument 1 must resolve to an ECSkillManager; anything else, including nothing,
            // fails the cast and takes the error path below.
            ECSkillManager self = Funcs.GetObj(L, 1) as ECSkillManager;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int idx = 0;
            // lua_tointeger yields 0 when argument 2 is missing or not a number, so leaving out
            // the index asks for index 0.
            idx = LuaDLL.lua_tointeger(L, 2);

            var ret = self.GetSkill(idx);
            // The wrapper type name defaults to the runtime type of the result, so a subclass
            // instance is named by its own class rather than the declared return type.
            var tmptype = ret == null ? string.Empty : ret.GetType().Name;
            // An optional string at argument 3 overrides that name. lua_isstring is also true for
            // numbers, so a numeric third argument is used as a type name in its string form.
            if (LuaDLL.lua_isstring(L, 3))
            {
                tmptype = LuaDLL.lua_tostring(L, 3);
            }
            // A null result is still passed on with an empty type name, and any override from
            // argument 3 is ignored. The function returns one value whether or not anything was
            // found.
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, tmptype);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetPerform(IntPtr L)
        {
            ECSkillManager self = Funcs.GetObj(L, 1) as ECSkillManager;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int idx = 0;
            idx = LuaDLL.lua_tointeger(L, 2);

            // Same pattern as GetSkill: index at argument 2, optional type name at argument 3.
            var ret = self.GetPerform(idx);
            var tmptype = ret == null ? string.Empty : ret.GetType().Name;
            if (LuaDLL.lua_isstring(L, 3))
            {
                tmptype = LuaDLL.lua_tostring(L, 3);
            }
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, tmptype);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetSubObjectSkill(IntPtr L)
        {
            ECSkillManager self = Funcs.GetObj(L, 1) as ECSkillManager;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int idx = 0;
            idx = LuaDLL.lua_tointeger(L, 2);

            // Delegates to the manager's sub-object skill lookup; conversion and wrapping match
            // GetSkill.
            var ret = self.GetSubObjectSkill(idx);
            var tmptype = ret == null ? string.Empty : ret.GetType().Name;
            if (LuaDLL.lua_isstring(L, 3))
            {
                tmptype = LuaDLL.lua_tostring(L, 3);
            }
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, tmptype);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetSubObjectPerform(IntPtr L)
        {
            ECSkillManager self = Funcs.GetObj(L, 1) as ECSkillManager;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int idx = 0;
            idx = LuaDLL.lua_tointeger(L, 2);

            // Delegates to the sub-object perform lookup, with the same null and type-name
            // handling as the other lookups.
            var ret = self.GetSubObjectPerform(idx);
            var tmptype = ret == null ? string.Empty : ret.GetType().Name;
            if (LuaDLL.lua_isstring(L, 3))
            {
                tmptype = LuaDLL.lua_tostring(L, 3);
            }
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, tmptype);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetSkillGfx(IntPtr L)
        {
            ECSkillManager self = Funcs.GetObj(L, 1) as ECSkillManager;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int idx = 0;
            idx = LuaDLL.lua_tointeger(L, 2);

            // If the result's runtime type is ECSkillGfx itself, the default type name is
            // "ECSkillGfx", the same name LuaECSkillGfx registers.
            var ret = self.GetSkillGfx(idx);
            var tmptype = ret == null ? string.Empty : ret.GetType().Name;
            if (LuaDLL.lua_isstring(L, 3))
            {
                tmptype = LuaDLL.lua_tostring(L, 3);
            }
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, tmptype);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int HasSkillGfx(IntPtr L)
        {
            ECSkillManager self = Funcs.GetObj(L, 1) as ECSkillManager;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int idx = 0;
            idx = LuaDLL.lua_tointeger(L, 2);

            // Returns the manager's answer directly as a Lua boolean, with no object wrapping.
            var ret = self.HasSkillGfx(idx);
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }

        /// <summary>
        /// Builds the method table as the other bindings do, plus Init and Create. It publishes the
        /// table as mtECSkillManager and wraps it as the __index of mtpECSkillManager, and the
        /// stack ends balanced.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L); //创建lua的表

            LuaDLL.lua_pushstdcallcfunction(L, GetSkill);
            LuaDLL.lua_setfield(L, -2,"GetSkill");

            LuaDLL.lua_pushstdcallcfunction(L, GetPerform);
            LuaDLL.lua_setfield(L, -2,"GetPerform");

            LuaDLL.lua_pushstdcallcfunction(L, GetSubObjectSkill);
            LuaDLL.lua_setfield(L, -2,"GetSubObjectSkill");

            LuaDLL.lua_pushstdcallcfunction(L, GetSubObjectPerform);
            LuaDLL.lua_setfield(L, -2,"GetSubObjectPerform");

            LuaDLL.lua_pushstdcallcfunction(L, GetSkillGfx);
            LuaDLL.lua_setfield(L, -2,"GetSkillGfx");

            LuaDLL.lua_pushstdcallcfunction(L, HasSkillGfx);
            LuaDLL.lua_setfield(L, -2,"HasSkillGfx");

            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            // Init and Create sit in the same table as the instance methods, so Lua reaches them
            // under the same kind of keys.
            LuaDLL.lua_pushstdcallcfunction(L, Init);
            LuaDLL.lua_setfield(L, -2, "Init");

            LuaDLL.lua_pushstdcallcfunction(L, Create);
            LuaDLL.lua_setfield(L, -2, "Create");



            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtECSkillManager");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpECSkillManager");
            LuaDLL.lua_pop(L, 1);
        }
        /// <summary>
        /// Must follow Register. The three tables pushed by the pushvalue(-4) calls are, in order,
        /// the method table, the table holding name and __gc, and a fresh table that becomes the
        /// latter's metatable after createcstable returns.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtECSkillManager");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ECSkillManager");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Three arguments and no results kept, so on success the stack is back to the three
            // tables.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "ECSkillManager");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Unlike the other functions, Init reads argument 1 as raw userdata and looks up its
        /// address, widened to a 64-bit key, directly in objs with no null check. Argument 1 must
        /// be userdata already registered there as an ECSkillManager; otherwise the dictionary
        /// lookup or the cast throws a .NET exception.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Init(IntPtr L)
        {
            IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
            ECSkillManager cls = (ECSkillManager)objs[ptr.ToInt64()];
            var ret = cls.Init();
            // Init's bool result goes back as a Lua boolean.
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Create(IntPtr L)
        {
            // Each call constructs a new manager and wraps it under the fixed type name, reading
            // no arguments from Lua.
            ECSkillManager obj = new ECSkillManager();
            LuaStatic.addGameObject2Lua(L, obj, "ECSkillManager");
            return 1;
        }
    }
}
