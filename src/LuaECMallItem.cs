/*
 * Binds the ECMallItem type to Lua: each get_ function reads argument 1 as the bound object and
 * pushes one of its properties as a single result, and each set_ function writes argument 2 into
 * that property and returns no results. Register must run first. It gathers all the functions plus
 * an unbind entry into a method table, publishes that table as the global mtECMallItem, and wraps
 * it in mtpECMallItem, whose __index resolves to it. SetMtLink then reads mtECMallItem back from
 * the global, builds the ECMallItem global table and hands the pieces to the Lua function
 * createcstable. Both registration methods leave the Lua stack at the height they found it.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;
    using GameEvent;

    public class LuaECMallItem
    {
        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs rather than a copy, because
        /// Dictionary is a reference type and only the reference is assigned.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Every getter here follows this pattern. Funcs.GetObj fetches argument 1, and the as-cast
        /// turns anything that is not an ECMallItem into null, so a wrong-typed self argument takes
        /// the same error path as a null one. MonoPInvokeCallback marks the static method as
        /// callable back from native code, which ahead-of-time compiled runtimes need for delegates
        /// handed to the Lua library.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_BuyType(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                // When the object is missing, the message goes to LuaStatic.traceback and
                // lua_error then raises a Lua error; the return 1 after it only satisfies C#'s
                // rule that every path yields an int.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Returning 1 tells Lua that exactly one result, the value just pushed, is on the
            // stack for the caller.
            LuaDLL.lua_pushinteger(L, item.BuyType);
            return 1;
        }

        /// <summary>
        /// The odd casing is kept on purpose, because Register publishes this function under the
        /// exact key get_cmn_uselimit_to_buy and Lua code must use that string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cmn_uselimit_to_buy(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, item.cmn_uselimit_to_buy);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Count(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, item.Count);
            return 1;
        }

        /// <summary>
        /// CurrentPrice and OriginalPrice are exposed as separate integers, and this binding
        /// enforces no relation between them; each can be changed on its own through its setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_CurrentPrice(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, item.CurrentPrice);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ID(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, item.ID);
            return 1;
        }

        /// <summary>
        /// Boolean getters push through lua_pushboolean rather than as 1 or 0. In Lua the number 0
        /// counts as true, so an if test on an integer flag would always pass.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_IsHot(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, item.IsHot);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_IsNew(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, item.IsNew);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_IsPromote(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, item.IsPromote);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_IsTimeLimit(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, item.IsTimeLimit);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Name(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushstring(L, item.Name);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_OriginalPrice(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, item.OriginalPrice);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_PaymentType(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, item.PaymentType);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_RestrictGender(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Unlike most numeric getters here, this one uses lua_pushnumber, which pairs with
            // set_RestrictGender reading the value back through lua_tonumber and a uint cast.
            LuaDLL.lua_pushnumber(L, item.RestrictGender);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_RestrictLevelMax(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // No check in this binding keeps RestrictLevelMin at or below RestrictLevelMax; each
            // setter writes its own value independently.
            LuaDLL.lua_pushinteger(L, item.RestrictLevelMax);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_RestrictLevelMin(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, item.RestrictLevelMin);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_RestrictProf(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Uses the same number-typed pairing as RestrictGender: the value is pushed with
            // lua_pushnumber and read back by set_RestrictProf through lua_tonumber.
            LuaDLL.lua_pushnumber(L, item.RestrictProf);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_RestrictVIPLevel(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, item.RestrictVIPLevel);
            return 1;
        }

        /// <summary>
        /// SellBeginTime and SellEndTime go across as plain integers. Nothing in this binding
        /// requires the begin value to come before the end value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_SellBeginTime(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, item.SellBeginTime);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_SellEndTime(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, item.SellEndTime);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_TemplID(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, item.TemplID);
            return 1;
        }

        /// <summary>
        /// Builds the method table and publishes it under two globals. The key strings here are the
        /// names Lua code calls, so renaming a C# method does not change its Lua name, but editing
        /// a key string does.
        /// </summary>
        public static void Register(System.IntPtr L)
        {
            // The method table T stays on the stack throughout. Each pair below pushes a function,
            // putting T at -2, and then lua_setfield(L, -2, key) pops that function into T, so T
            // is back on top after every pair.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_ID));
            LuaDLL.lua_setfield(L, -2, "get_ID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_ID));
            LuaDLL.lua_setfield(L, -2, "set_ID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_Name));
            LuaDLL.lua_setfield(L, -2, "get_Name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_Name));
            LuaDLL.lua_setfield(L, -2, "set_Name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_TemplID));
            LuaDLL.lua_setfield(L, -2, "get_TemplID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_TemplID));
            LuaDLL.lua_setfield(L, -2, "set_TemplID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_Count));
            LuaDLL.lua_setfield(L, -2, "get_Count");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_Count));
            LuaDLL.lua_setfield(L, -2, "set_Count");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_IsNew));
            LuaDLL.lua_setfield(L, -2, "get_IsNew");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_IsNew));
            LuaDLL.lua_setfield(L, -2, "set_IsNew");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_IsPromote));
            LuaDLL.lua_setfield(L, -2, "get_IsPromote");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_IsPromote));
            LuaDLL.lua_setfield(L, -2, "set_IsPromote");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_IsHot));
            LuaDLL.lua_setfield(L, -2, "get_IsHot");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_IsHot));
            LuaDLL.lua_setfield(L, -2, "set_IsHot");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_IsTimeLimit));
            LuaDLL.lua_setfield(L, -2, "get_IsTimeLimit");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_IsTimeLimit));
            LuaDLL.lua_setfield(L, -2, "set_IsTimeLimit");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_OriginalPrice));
            LuaDLL.lua_setfield(L, -2, "get_OriginalPrice");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_OriginalPrice));
            LuaDLL.lua_setfield(L, -2, "set_OriginalPrice");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_RestrictLevelMin));
            LuaDLL.lua_setfield(L, -2, "get_RestrictLevelMin");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_RestrictLevelMin));
            LuaDLL.lua_setfield(L, -2, "set_RestrictLevelMin");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_RestrictLevelMax));
            LuaDLL.lua_setfield(L, -2, "get_RestrictLevelMax");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_RestrictLevelMax));
            LuaDLL.lua_setfield(L, -2, "set_RestrictLevelMax");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_RestrictVIPLevel));
            LuaDLL.lua_setfield(L, -2, "get_RestrictVIPLevel");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_RestrictVIPLevel));
            LuaDLL.lua_setfield(L, -2, "set_RestrictVIPLevel");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_RestrictProf));
            LuaDLL.lua_setfield(L, -2, "get_RestrictProf");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_RestrictProf));
            LuaDLL.lua_setfield(L, -2, "set_RestrictProf");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_RestrictGender));
            LuaDLL.lua_setfield(L, -2, "get_RestrictGender");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_RestrictGender));
            LuaDLL.lua_setfield(L, -2, "set_RestrictGender");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_SellBeginTime));
            LuaDLL.lua_setfield(L, -2, "get_SellBeginTime");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_SellBeginTime));
            LuaDLL.lua_setfield(L, -2, "set_SellBeginTime");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_SellEndTime));
            LuaDLL.lua_setfield(L, -2, "get_SellEndTime");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_SellEndTime));
            LuaDLL.lua_setfield(L, -2, "set_SellEndTime");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_cmn_uselimit_to_buy));
            LuaDLL.lua_setfield(L, -2, "get_cmn_uselimit_to_buy");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_cmn_uselimit_to_buy));
            LuaDLL.lua_setfield(L, -2, "set_cmn_uselimit_to_buy");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_BuyType));
            LuaDLL.lua_setfield(L, -2, "get_BuyType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_BuyType));
            LuaDLL.lua_setfield(L, -2, "set_BuyType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_PaymentType));
            LuaDLL.lua_setfield(L, -2, "get_PaymentType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_PaymentType));
            LuaDLL.lua_setfield(L, -2, "set_PaymentType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.get_CurrentPrice));
            LuaDLL.lua_setfield(L, -2, "get_CurrentPrice");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMallItem.set_CurrentPrice));
            LuaDLL.lua_setfield(L, -2, "set_CurrentPrice");
            // The unbind key maps to LuaStatic.removeGameObjectFrameCache, the same handler the
            // ECMonoEventBehavor binding registers, rather than to a function specific to
            // ECMallItem.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // lua_setglobal pops its value, so T is duplicated first to keep a copy on the stack
            // for the __index step below.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtECMallItem");
            // With the stack at T, P, pushing T again and setting P.__index means that any key
            // lookup that misses on a value using P as its metatable falls through to the
            // functions in T.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            // This pops P into the global mtpECMallItem, and the final lua_pop removes T,
            // returning the stack to its height on entry.
            LuaDLL.lua_setglobal(L, "mtpECMallItem");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Setters share the getters' null check but return 0, telling Lua that no results were
        /// pushed. Argument 2 goes through lua_tointeger, which in the Lua C API yields 0 for a
        /// value that is neither a number nor a numeric string, so omitting it writes 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_BuyType(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.BuyType = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// Count is converted exactly like the other integer fields, so a missing or non-numeric
        /// argument 2 sets Count to 0 rather than leaving it unchanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Count(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.Count = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_CurrentPrice(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.CurrentPrice = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// lua_toboolean follows Lua's truth rules: only nil and false give false. Passing 0
        /// therefore sets IsHot to true, and omitting argument 2 sets it to false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_IsHot(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.IsHot = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_IsNew(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.IsNew = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_IsPromote(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.IsPromote = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_IsTimeLimit(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.IsTimeLimit = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        /// <summary>
        /// ID and TemplID are separate fields; writing one through its setter leaves the other as
        /// it was.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ID(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.ID = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_cmn_uselimit_to_buy(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.cmn_uselimit_to_buy = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// lua_tostring also accepts a number and converts it to its text form, so a numeric
        /// argument 42 stores the string 42 in Name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Name(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.Name = LuaDLL.lua_tostring(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_OriginalPrice(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.OriginalPrice = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_PaymentType(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.PaymentType = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_RestrictGender(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Reads a double and casts it to uint, which truncates any fraction toward zero: 2.9
            // becomes 2.
            item.RestrictGender = (uint)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_RestrictLevelMax(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.RestrictLevelMax = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_RestrictLevelMin(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.RestrictLevelMin = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_RestrictProf(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Uses the same double-to-uint truncation as set_RestrictGender: 5.7 stores 5.
            item.RestrictProf = (uint)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_RestrictVIPLevel(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.RestrictVIPLevel = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_SellBeginTime(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.SellBeginTime = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_SellEndTime(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.SellEndTime = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_TemplID(System.IntPtr L)
        {
            ECMallItem item = Funcs.GetObj(L, 1) as ECMallItem;
            if (item == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            item.TemplID = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// Must run after Register, because it reads back the global mtECMallItem that Register
        /// set; otherwise createcstable would receive nil as its first argument.
        /// </summary>
        public static void SetMtLink(System.IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtECMallItem");
            // The new table M gets a name field and a __gc entry pointing at
            // LuaStatic.GameObjectGC before it is passed on.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ECMallItem");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            // Before the copies the stack is T, M, C, createcstable. Each push shifts every index
            // by one, so the three lua_pushvalue(L, -4) calls copy T, then M, then C, and
            // createcstable is called with (T, M, C).
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // lua_pcall with 3 arguments and 0 results pops the function and its arguments,
            // leaving T, M, C on the stack.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // This pops C and installs it as the metatable of M, which sits at -2. M is then
            // published as the global ECMallItem, and the final pop removes T, so the stack height
            // matches entry.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "ECMallItem");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
