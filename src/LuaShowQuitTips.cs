/*
 * Binds the ShowQuitHint method of ShowQuitTips instances and a get_isnil check for Lua. Instances
 * are found through Funcs.GetObj or directly in the shared objs dictionary by userdata address.
 * Register publishes mtShowQuitTips and its proxy mtpShowQuitTips. SetMtLink runs afterwards,
 * chains mtShowQuitTips to mtpMonoBehaviour and creates the global ShowQuitTips table.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaShowQuitTips
    {
        public LuaShowQuitTips()
        {
        }

        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        // 导出给Lua向lua添加新方法ShowQuitHint
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ShowQuitHint(IntPtr L)
        {
            // The as cast yields null both for a missing object and for one of another type, so
            // either case raises a Lua error through LuaStatic.traceback and lua_error instead of
            // throwing a C# exception.
            ShowQuitTips obj = Funcs.GetObj(L, 1) as ShowQuitTips;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Returns 0, so the hint call gives Lua no result.
            obj.ShowQuitHint();
            return 0;
        }

        //get is nil
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr ptr6 = LuaDLL.lua_touserdata(L, 1);
            ShowQuitTips o = null;
            object oo = null;
            // An address missing from objs pushes true; a found entry pushes true only when the
            // stored reference compares equal to null, and a value of another type makes the cast
            // throw.
            if (objs.TryGetValue(ptr6.ToInt64(), out oo))
            {
                o = (ShowQuitTips)oo;
                LuaDLL.lua_pushboolean(L, o == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        // 向Lua注册
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ShowQuitHint));
            LuaDLL.lua_setfield(L, -2, "ShowQuitHint");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtShowQuitTips");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpShowQuitTips");
            LuaDLL.lua_pop(L, 1);
        }

        // 向lua添加metatable
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtShowQuitTips"); // Create metatable
            // mtpMonoBehaviour must already be set; keys missing from mtShowQuitTips are then
            // looked up through its __index.
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour"); // Create metatable
            LuaDLL.lua_setmetatable(L, -2); // add metatable			
            LuaDLL.lua_newtable(L); // metatable
            LuaDLL.lua_pushstring(L, "ShowQuitTips");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);// create new table
            LuaDLL.lua_getglobal(L, "createcstable");// get createcstable func
            // The arguments pushed are mtShowQuitTips, the new metatable and the new table.
            LuaDLL.lua_pushvalue(L, -4);// get mtpObject
            LuaDLL.lua_pushvalue(L, -4);// get metatable
            LuaDLL.lua_pushvalue(L, -4);// get table
            LuaDLL.lua_pcall(L, 3, 0, 0);// createcstable(table,metatable,mtpObject)
            LuaDLL.lua_setmetatable(L, -2);// set MetaTable
            LuaDLL.lua_setglobal(L, "ShowQuitTips");// set _G.ShowQuitTips
            // Pops mtShowQuitTips so the stack ends as it began.
            LuaDLL.lua_pop(L, 1);// 弹出mtShowQuitTips
        }
    }
}
