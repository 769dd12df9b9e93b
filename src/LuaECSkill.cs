/*
 * Exposes ECSkill objects to Lua through static callbacks that take the skill as Lua argument 1
 * and push their results onto the Lua stack. Most of them read or write one ECSkill member; the
 * rest answer queries over the skill's perform and move-jump lists. Register collects every
 * callback into one table, stores it as the global mtECSkill, and creates a global mtpECSkill
 * whose __index points back at it. SetMtLink reads mtECSkill, so it must run after Register. The
 * accessors find the skill through Funcs.GetObj, while the query methods look up the userdata
 * address in the shared objs dictionary.
 */
namespace LuaInterface {
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using System.Collections.Generic;
    using LuaInterface;


    /// <summary>
    /// Holder of Lua callbacks only; each callback returns the count of values it left on the Lua
    /// stack, which Lua takes as the number of results.
    /// </summary>
    public class LuaECSkill {

        /// <summary>
        /// The same dictionary instance as LuaStatic.objs, not a copy, keyed by a userdata address
        /// converted to Int64, so entries added through LuaStatic.objs are visible to the query
        /// methods here.
        /// </summary>
        public static readonly Dictionary<Int64, System.Object> objs = LuaInterface.LuaStatic.objs;

        /// <summary>
        /// Pushes StartByClient as a Lua boolean; Register binds no setter for it, so Lua can only
        /// read it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_StartByClient(System.IntPtr L) {
            // The as-cast turns both a missing object and an object of another type into null, and
            // either case raises a Lua error after a traceback instead of throwing in C#. Every
            // get_ and set_ callback below begins with this same guard.
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, o.StartByClient);
            return 1;
        }

        /// <summary>
        /// Read-only boolean accessor, like get_StartByClient.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_UpdateByClient(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, o.UpdateByClient);
            return 1;
        }

        /// <summary>
        /// Read-only boolean accessor, like get_StartByClient.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_StopByClient(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, o.StopByClient);
            return 1;
        }

        /// <summary>
        /// Pushes the enum through its underlying integer, so Lua code compares Type against
        /// numbers rather than names.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Type(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, (int)o.Type);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Type(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The integer is cast straight to e_Skill_Type with no range check, so any number is
            // stored, including one that names no member; lua_tointeger yields 0 for an argument
            // it cannot convert.
            o.Type = ((e_Skill_Type)LuaDLL.lua_tointeger(L, 2));
            // Setters return 0, so the Lua call yields no result.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ID(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, o.ID);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ID(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Stored as given; nothing in this class keeps IDs unique across skills.
            o.ID = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Name(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes Name as a Lua string.
            LuaDLL.lua_pushstring(L, o.Name);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Name(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Whatever LuaDLL.lua_tostring returns for argument 2 is stored as is, with no
            // trimming or validation.
            o.Name = (LuaDLL.lua_tostring(L, 2));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Rank(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes Rank as a Lua integer.
            LuaDLL.lua_pushinteger(L, o.Rank);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Rank(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Stored as given, with no range check.
            o.Rank = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_CtrlRank(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes CtrlRank as a Lua integer.
            LuaDLL.lua_pushinteger(L, o.CtrlRank);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_CtrlRank(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Stored as given, with no range check.
            o.CtrlRank = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_CastInCtrl(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes CastInCtrl as a Lua boolean.
            LuaDLL.lua_pushboolean(L, o.CastInCtrl);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_CastInCtrl(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_toboolean follows Lua truth: only nil and false give false, so passing 0 or an
            // empty string stores true.
            o.CastInCtrl = (LuaDLL.lua_toboolean(L, 2));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_CanPushMove(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes CanPushMove as a Lua boolean.
            LuaDLL.lua_pushboolean(L, o.CanPushMove);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_CanPushMove(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Same Lua truth rule as set_CastInCtrl.
            o.CanPushMove = (LuaDLL.lua_toboolean(L, 2));
            return 0;
        }

        /// <summary>
        /// Returns a fresh 1-based Lua array of the performs. Changing that table in Lua does not
        /// change PerformList; set_PerformList has to be called for that.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_PerformList(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int index = 0;
            // The new table stays at index -1 between passes. Each pass pushes one element, then
            // its key. lua_insert moves the key below the value, and lua_settable at -3 stores
            // t[key] = value and pops both, leaving only the table.
            LuaDLL.lua_newtable(L);
            foreach (ECPerform val in o.PerformList) {
                // A null entry is still pushed, through addGameObject2Lua with an empty type name,
                // so the index advances and later keys do not shift.
                if ((val == null)) {
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                }
                else {
                    LuaStatic.addGameObject2Lua(L, val, "ECPerform");
                }
                index++;
                // Example: a list [A, null, B] produces keys 1, 2 and 3, with key 2 holding
                // whatever addGameObject2Lua pushes for null.
                LuaDLL.lua_pushnumber(L, index);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_PerformList(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The list is replaced, not cleared, so any other holder of the previous list keeps
            // its old contents.
            o.PerformList = new List<ECPerform>();
            // lua_objlen measures argument 2 by Lua's length rule; for a table with holes that can
            // be any border, so entries past a hole may not be read.
            int maxLength = LuaDLL.lua_objlen(L, 2);
            for (int index = 0; index < maxLength; index++) {
                ECPerform val = null;
                LuaDLL.lua_pushinteger(L, (index + 1));
                // Index -2 reaches the argument table only while the table is the topmost
                // argument: with the key pushed, the stack is [skill, table, key]. An extra
                // argument after the table would shift it, so callers must pass exactly two.
                LuaDLL.lua_gettable(L, -2);
                if (!LuaDLL.lua_isnil(L, -1)) {
                    // A non-nil entry goes through a direct cast, so an object that is not an
                    // ECPerform throws InvalidCastException. A nil entry keeps its slot as null.
                    val = ((ECPerform)(Funcs.GetObj(L, -1)));
                }
                else {
                    val = null;
                }
                // Popping the fetched value restores [skill, table], so the next gettable at -2
                // still reaches the table.
                LuaDLL.lua_pop(L, 1);
                o.PerformList.Add(val);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_PerformCount(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes the stored PerformCount field. set_PerformList does not update this field,
            // while GetPerformCount reports PerformList.Count instead.
            LuaDLL.lua_pushinteger(L, o.PerformCount);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_PerformCount(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Stored as given; nothing here ties it to the length of PerformList.
            o.PerformCount = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// Same snapshot pattern as get_PerformList, for the ECSkillMoveJumpInfo entries, with null
        /// entries kept in place.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_SkillMoveJumpInfoList(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int index = 0;
            LuaDLL.lua_newtable(L);
            foreach (ECSkillMoveJumpInfo val in o.SkillMoveJumpInfoList) {
                if ((val == null)) {
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                }
                else {
                    LuaStatic.addGameObject2Lua(L, val, "ECSkillMoveJumpInfo");
                }
                index++;
                LuaDLL.lua_pushnumber(L, index);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_SkillMoveJumpInfoList(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Same rebuild as set_PerformList. The table must again be the last argument, and an
            // entry of another type throws InvalidCastException.
            o.SkillMoveJumpInfoList = new List<ECSkillMoveJumpInfo>();
            int maxLength = LuaDLL.lua_objlen(L, 2);
            for (int index = 0; index < maxLength; index++) {
                ECSkillMoveJumpInfo val = null;
                LuaDLL.lua_pushinteger(L, (index + 1));
                LuaDLL.lua_gettable(L, -2);
                if (!LuaDLL.lua_isnil(L, -1)) {
                    val = ((ECSkillMoveJumpInfo)(Funcs.GetObj(L, -1)));
                }
                else {
                    val = null;
                }
                LuaDLL.lua_pop(L, 1);
                o.SkillMoveJumpInfoList.Add(val);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ChangeSelfPos(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes ChangeSelfPos as a Lua boolean.
            LuaDLL.lua_pushboolean(L, o.ChangeSelfPos);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ChangeSelfPos(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Same Lua truth rule as set_CastInCtrl.
            o.ChangeSelfPos = (LuaDLL.lua_toboolean(L, 2));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ChangeSelfPosPerformIdx(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes ChangeSelfPosPerformIdx as a Lua integer.
            LuaDLL.lua_pushinteger(L, o.ChangeSelfPosPerformIdx);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ChangeSelfPosPerformIdx(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Stored as given, with no check against the length of PerformList.
            o.ChangeSelfPosPerformIdx = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ChangeSelfPosType(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Enum pushed as its underlying integer, as in get_Type.
            LuaDLL.lua_pushinteger(L, (int)o.ChangeSelfPosType);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ChangeSelfPosType(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // No range check on the enum cast, as in set_Type.
            o.ChangeSelfPosType = ((e_ChangeSelfPos_Type)LuaDLL.lua_tointeger(L, 2));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_DistToDestRatio(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes DistToDestRatio as a Lua number.
            LuaDLL.lua_pushnumber(L, o.DistToDestRatio);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_DistToDestRatio(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_tonumber returns a double, and the explicit cast narrows it to float. Precision
            // beyond float is lost, and a value past the float range becomes infinity.
            o.DistToDestRatio = ((float)LuaDLL.lua_tonumber(L, 2));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_MinDisplace(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Lower end of the displacement range, which GetDistanceRange also returns as its
            // first result.
            LuaDLL.lua_pushnumber(L, o.MinDisplace);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_MinDisplace(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Narrowed to float as in set_DistToDestRatio.
            o.MinDisplace = ((float)LuaDLL.lua_tonumber(L, 2));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_MaxDisplace(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Upper end of the displacement range, which GetDistanceRange returns as its second
            // result.
            LuaDLL.lua_pushnumber(L, o.MaxDisplace);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_MaxDisplace(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Nothing here keeps MaxDisplace at or above MinDisplace.
            o.MaxDisplace = ((float)LuaDLL.lua_tonumber(L, 2));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_CooldownID(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes CooldownID as a Lua integer.
            LuaDLL.lua_pushinteger(L, o.CooldownID);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_CooldownID(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Stored as given.
            o.CooldownID = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_CooldownTime(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes CooldownTime as a Lua number.
            LuaDLL.lua_pushnumber(L, o.CooldownTime);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_CooldownTime(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Narrowed to float as in set_DistToDestRatio.
            o.CooldownTime = ((float)LuaDLL.lua_tonumber(L, 2));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Passable(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes Passable as a Lua boolean.
            LuaDLL.lua_pushboolean(L, o.Passable);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Passable(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Same Lua truth rule as set_CastInCtrl.
            o.Passable = (LuaDLL.lua_toboolean(L, 2));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ServerMove(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes ServerMove as a Lua boolean.
            LuaDLL.lua_pushboolean(L, o.ServerMove);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ServerMove(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Same Lua truth rule as set_CastInCtrl.
            o.ServerMove = (LuaDLL.lua_toboolean(L, 2));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_MultiMove(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes MultiMove as a Lua boolean.
            LuaDLL.lua_pushboolean(L, o.MultiMove);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_MultiMove(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Same Lua truth rule as set_CastInCtrl.
            o.MultiMove = (LuaDLL.lua_toboolean(L, 2));
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_TTL(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes TTL as a Lua number.
            LuaDLL.lua_pushnumber(L, o.TTL);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_TTL(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Narrowed to float as in set_DistToDestRatio.
            o.TTL = ((float)LuaDLL.lua_tonumber(L, 2));
            return 0;
        }

        /// <summary>
        /// Returns a fresh 1-based Lua array of the strings, built with the same push, key, insert
        /// and settable sequence as get_PerformList.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ForceParams(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int index = 0;
            LuaDLL.lua_newtable(L);
            foreach (string val in o.ForceParams) {
                LuaDLL.lua_pushstring(L, val);
                index++;
                LuaDLL.lua_pushnumber(L, index);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ForceParams(System.IntPtr L) {
            ECSkill o = Funcs.GetObj(L, 1) as ECSkill;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Rebuilds the list from argument 2 by position. As in set_PerformList, the table must
            // be the last argument so that -2 reaches it.
            o.ForceParams = new List<string>();
            int maxLength = LuaDLL.lua_objlen(L, 2);
            for (int index = 0; index < maxLength; index++) {
                string val = null;
                LuaDLL.lua_pushinteger(L, (index + 1));
                LuaDLL.lua_gettable(L, -2);
                // Every slot is converted with lua_tostring and added, nil slots included, so the
                // new list holds exactly as many items as lua_objlen reported.
                val = (LuaDLL.lua_tostring(L, -1));
                LuaDLL.lua_pop(L, 1);
                o.ForceParams.Add(val);
            }
            return 0;
        }

        /// <summary>
        /// Builds the method table that Lua code uses for ECSkill values and publishes it as
        /// mtECSkill, along with mtpECSkill for use as a metatable. It must run before SetMtLink.
        /// </summary>
        public static void Register(System.IntPtr L) {
            // This table stays at -1 throughout. Each callback is pushed and stored under its name
            // with setfield, which pops the function again.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_StartByClient));
            LuaDLL.lua_setfield(L, -2, "get_StartByClient");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_UpdateByClient));
            LuaDLL.lua_setfield(L, -2, "get_UpdateByClient");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_StopByClient));
            LuaDLL.lua_setfield(L, -2, "get_StopByClient");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_Type));
            LuaDLL.lua_setfield(L, -2, "get_Type");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_Type));
            LuaDLL.lua_setfield(L, -2, "set_Type");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ID));
            LuaDLL.lua_setfield(L, -2, "get_ID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ID));
            LuaDLL.lua_setfield(L, -2, "set_ID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_Name));
            LuaDLL.lua_setfield(L, -2, "get_Name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_Name));
            LuaDLL.lua_setfield(L, -2, "set_Name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_Rank));
            LuaDLL.lua_setfield(L, -2, "get_Rank");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_Rank));
            LuaDLL.lua_setfield(L, -2, "set_Rank");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_CtrlRank));
            LuaDLL.lua_setfield(L, -2, "get_CtrlRank");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_CtrlRank));
            LuaDLL.lua_setfield(L, -2, "set_CtrlRank");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_CastInCtrl));
            LuaDLL.lua_setfield(L, -2, "get_CastInCtrl");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_CastInCtrl));
            LuaDLL.lua_setfield(L, -2, "set_CastInCtrl");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_CanPushMove));
            LuaDLL.lua_setfield(L, -2, "get_CanPushMove");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_CanPushMove));
            LuaDLL.lua_setfield(L, -2, "set_CanPushMove");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_PerformList));
            LuaDLL.lua_setfield(L, -2, "get_PerformList");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_PerformList));
            LuaDLL.lua_setfield(L, -2, "set_PerformList");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_PerformCount));
            LuaDLL.lua_setfield(L, -2, "get_PerformCount");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_PerformCount));
            LuaDLL.lua_setfield(L, -2, "set_PerformCount");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_SkillMoveJumpInfoList));
            LuaDLL.lua_setfield(L, -2, "get_SkillMoveJumpInfoList");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_SkillMoveJumpInfoList));
            LuaDLL.lua_setfield(L, -2, "set_SkillMoveJumpInfoList");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ChangeSelfPos));
            LuaDLL.lua_setfield(L, -2, "get_ChangeSelfPos");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ChangeSelfPos));
            LuaDLL.lua_setfield(L, -2, "set_ChangeSelfPos");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ChangeSelfPosPerformIdx));
            LuaDLL.lua_setfield(L, -2, "get_ChangeSelfPosPerformIdx");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ChangeSelfPosPerformIdx));
            LuaDLL.lua_setfield(L, -2, "set_ChangeSelfPosPerformIdx");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ChangeSelfPosType));
            LuaDLL.lua_setfield(L, -2, "get_ChangeSelfPosType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ChangeSelfPosType));
            LuaDLL.lua_setfield(L, -2, "set_ChangeSelfPosType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_DistToDestRatio));
            LuaDLL.lua_setfield(L, -2, "get_DistToDestRatio");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_DistToDestRatio));
            LuaDLL.lua_setfield(L, -2, "set_DistToDestRatio");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_MinDisplace));
            LuaDLL.lua_setfield(L, -2, "get_MinDisplace");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_MinDisplace));
            LuaDLL.lua_setfield(L, -2, "set_MinDisplace");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_MaxDisplace));
            LuaDLL.lua_setfield(L, -2, "get_MaxDisplace");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_MaxDisplace));
            LuaDLL.lua_setfield(L, -2, "set_MaxDisplace");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_CooldownID));
            LuaDLL.lua_setfield(L, -2, "get_CooldownID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_CooldownID));
            LuaDLL.lua_setfield(L, -2, "set_CooldownID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_CooldownTime));
            LuaDLL.lua_setfield(L, -2, "get_CooldownTime");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_CooldownTime));
            LuaDLL.lua_setfield(L, -2, "set_CooldownTime");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_Passable));
            LuaDLL.lua_setfield(L, -2, "get_Passable");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_Passable));
            LuaDLL.lua_setfield(L, -2, "set_Passable");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ServerMove));
            LuaDLL.lua_setfield(L, -2, "get_ServerMove");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ServerMove));
            LuaDLL.lua_setfield(L, -2, "set_ServerMove");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_MultiMove));
            LuaDLL.lua_setfield(L, -2, "get_MultiMove");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_MultiMove));
            LuaDLL.lua_setfield(L, -2, "set_MultiMove");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_TTL));
            LuaDLL.lua_setfield(L, -2, "get_TTL");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_TTL));
            LuaDLL.lua_setfield(L, -2, "set_TTL");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ForceParams));
            LuaDLL.lua_setfield(L, -2, "get_ForceParams");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ForceParams));
            LuaDLL.lua_setfield(L, -2, "set_ForceParams");
            // unbind is bound to LuaStatic.removeGameObjectFrameCache rather than to a callback of
            // this class.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaInterface.LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // From here on the entries are the query methods, which find the skill through objs
            // instead of Funcs.GetObj.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetSkillType));
            LuaDLL.lua_setfield(L, -2, "GetSkillType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetID));
            LuaDLL.lua_setfield(L, -2, "GetID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetName));
            LuaDLL.lua_setfield(L, -2, "GetName");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetRank));
            LuaDLL.lua_setfield(L, -2, "GetRank");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ContainsPerform));
            LuaDLL.lua_setfield(L, -2, "ContainsPerform");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetPerform));
            LuaDLL.lua_setfield(L, -2, "GetPerform");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetLifeTime));
            LuaDLL.lua_setfield(L, -2, "GetLifeTime");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetPerformCount));
            LuaDLL.lua_setfield(L, -2, "GetPerformCount");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetNextPerform));
            LuaDLL.lua_setfield(L, -2, "GetNextPerform");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetDistanceRange));
            LuaDLL.lua_setfield(L, -2, "GetDistanceRange");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetForceParams));
            LuaDLL.lua_setfield(L, -2, "GetForceParams");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetMoveJumpInfo));
            LuaDLL.lua_setfield(L, -2, "GetMoveJumpInfo");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetGfxAddonDelayTime));
            LuaDLL.lua_setfield(L, -2, "GetGfxAddonDelayTime");

            // The stack changes as follows: [t], then pushvalue gives [t, t], and setglobal leaves
            // [t] with mtECSkill = t. newtable gives [t, p], p.__index is set to t, and setglobal
            // leaves [t] with mtpECSkill = p. The final pop empties the stack. A value whose
            // metatable is mtpECSkill therefore finds every callback through __index.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtECSkill");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpECSkill");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Creates the global ECSkill. It reads mtECSkill, so Register must have run first, and it
        /// calls the Lua global createcstable, which must already be defined.
        /// </summary>
        public static void SetMtLink(System.IntPtr L) {
            LuaDLL.lua_getglobal(L, "mtECSkill");
            // This new table receives name = "ECSkill" and a __gc entry bound to
            // LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ECSkill");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaInterface.LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            // The stack is now [mt, meta, cls, createcstable]. Each pushvalue at -4 reaches one
            // slot further down as the stack grows, so the three arguments are mt, meta and cls,
            // in that order.
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // With 0 results requested, a successful pcall pops the function and its three
            // arguments and leaves [mt, meta, cls].
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // lua_setmetatable pops the top table, cls, and makes it the metatable of meta at -2,
            // which leaves [mt, meta].
            LuaDLL.lua_setmetatable(L, -2);
            // The global ECSkill is therefore the table that carries name and __gc, with cls as
            // its metatable.
            LuaDLL.lua_setglobal(L, "ECSkill");
            // Pops mt, so the stack ends as it was on entry.
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Takes the raw userdata address from argument 1 and indexes objs directly. An address
        /// with no entry throws KeyNotFoundException in C#, whereas GetPerform and the other
        /// TryGetValue callers raise a Lua error. GetID, GetName, GetRank, GetPerformCount,
        /// GetLifeTime and GetDistanceRange look the skill up the same direct way.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetSkillType(System.IntPtr L) {
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = (ECSkill)(objs[ip.ToInt64()]);
            LuaDLL.lua_pushinteger(L, (int)self.Type);
            return 1;
        }

        /// <summary>
        /// Returns the same value as get_ID, but through the objs lookup.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetID(System.IntPtr L) {
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = (ECSkill)(objs[ip.ToInt64()]);
            LuaDLL.lua_pushinteger(L, self.ID);
            return 1;
        }

        /// <summary>
        /// Returns the same value as get_Name, but through the objs lookup.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetName(System.IntPtr L) {
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = (ECSkill)(objs[ip.ToInt64()]);
            LuaDLL.lua_pushstring(L, self.Name);
            return 1;
        }

        /// <summary>
        /// Returns the same value as get_Rank, but through the objs lookup.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetRank(System.IntPtr L) {
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = (ECSkill)(objs[ip.ToInt64()]);
            LuaDLL.lua_pushinteger(L, self.Rank);
            return 1;
        }

        /// <summary>
        /// Counts PerformList itself rather than reading the PerformCount field, and pushes the
        /// count as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetPerformCount(System.IntPtr L) {
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = (ECSkill)(objs[ip.ToInt64()]);
            int count = self.PerformList.Count;
            LuaDLL.lua_pushnumber(L, count);
            return 1;
        }

        /// <summary>
        /// Forwards to ECSkill.GetLifeTime and pushes the float result as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetLifeTime(System.IntPtr L) {
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = (ECSkill)(objs[ip.ToInt64()]);
            float val = self.GetLifeTime();
            LuaDLL.lua_pushnumber(L, val);
            return 1;
        }

        /// <summary>
        /// Uses TryGetValue, so an unknown userdata raises a Lua error with a traceback instead of
        /// a C# exception.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetPerform(IntPtr L) {
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = null;
            object tempObj = null;
            if (objs.TryGetValue(ip.ToInt64(), out tempObj)) {
                self = (ECSkill)(tempObj);
            }
            else {
                LuaInterface.LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
            }


            // idx ends as 0 whether argument 2 is nil or absent: nil skips the read, and
            // lua_tointeger of an absent or non-number value also gives 0.
            int idx = 0;
            if (!LuaDLL.lua_isnil(L, 2)) {
                idx = LuaDLL.lua_tointeger(L, 2);
            }
            // Whatever ECSkill.GetPerform returns, null included, goes to addGameObject2Lua with
            // the ECPerform type name. get_PerformList, by contrast, routes null through an empty
            // type name.
            ECPerform val = self.GetPerform(idx);

            LuaInterface.LuaStatic.addGameObject2Lua(L, val, "ECPerform");
            return 1;
        }

        /// <summary>
        /// 是否包含某个招式
        /// </summary>
        /// <param name="L"></param>
        /// <returns></returns>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ContainsPerform(IntPtr L) {
            // Answers whether any perform in PerformList has the ID given as argument 2. It
            // compares IDs, not list positions.
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = null;
            object tempObj = null;
            if (objs.TryGetValue(ip.ToInt64(), out tempObj)) {
                self = (ECSkill)(tempObj);
            }
            else {
                LuaInterface.LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Defaults to 0 as in GetPerform, so a call without an ID asks whether some perform
            // has ID 0.
            int Idx = 0;
            if (!LuaDLL.lua_isnil(L, 2)) {
                Idx = LuaDLL.lua_tointeger(L, 2);
            }
            int cnt = self.PerformList.Count;
            // Linear scan that returns true at the first match and false for an empty list. Every
            // entry must be non-null, because ID is read from each one.
            for (int i = 0; i < cnt; ++i) {
                if (self.PerformList[i].ID == Idx) {
                    LuaDLL.lua_pushboolean(L, true);
                    return 1;
                }
            }
            LuaDLL.lua_pushboolean(L, false);
            return 1;
        }

        /// <summary>
        /// Finds the perform whose ID equals argument 2, then returns the one at the next list
        /// position.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetNextPerform(IntPtr L) {
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = null;
            object tempObj = null;
            if (objs.TryGetValue(ip.ToInt64(), out tempObj)) {
                self = (ECSkill)(tempObj);
            }
            else {
                LuaInterface.LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
            }


            // Defaults to 0 in the same way as GetPerform.
            int curPerformIdx = 0;
            if (!LuaDLL.lua_isnil(L, 2)) {
                curPerformIdx = LuaDLL.lua_tointeger(L, 2);
            }

            // -2 marks that no perform matched. idx + 1 then asks GetPerform for position -1, and
            // what comes back in that case depends on ECSkill.GetPerform.
            int idx = -2;
            int cnt = self.PerformList.Count;
            // The loop has no break, so with duplicate IDs the last match wins. Example: IDs [10,
            // 20, 30] and argument 20 give idx 1, so GetPerform(2) is asked for; argument 30 gives
            // idx 2 and asks for 3, one past the list.
            for (int i = 0; i < cnt; ++i) {
                if (self.PerformList[i].ID == curPerformIdx) {
                    idx = i;
                }
            }


            ECPerform val = self.GetPerform(idx + 1);
            LuaInterface.LuaStatic.addGameObject2Lua(L, val, "ECPerform");
            return 1;
        }

        /// <summary>
        /// Returns two results, MinDisplace first and MaxDisplace second.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetDistanceRange(System.IntPtr L) {
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = (ECSkill)(objs[ip.ToInt64()]);
            LuaDLL.lua_pushnumber(L, self.MinDisplace);
            LuaDLL.lua_pushnumber(L, self.MaxDisplace);
            return 2;
        }

        /// <summary>
        /// Unlike get_ForceParams, this pushes each string as a separate Lua result rather than
        /// building a table.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetForceParams(IntPtr L) {
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = null;
            object tempObj = null;
            if (objs.TryGetValue(ip.ToInt64(), out tempObj)) {
                self = (ECSkill)(tempObj);
            }
            else {
                LuaInterface.LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
            }


            // The return value is the list count, so an empty list yields no results at all.
            int count = self.ForceParams.Count;
            for (int i = 0; i < count; ++i) {
                LuaDLL.lua_pushstring(L, self.ForceParams[i]);
            }
            return count;
        }

        /// <summary>
        /// Looks up the move-jump entry for one perform and returns its fields as separate results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetMoveJumpInfo(IntPtr L) {
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = null;
            object tempObj = null;
            if (objs.TryGetValue(ip.ToInt64(), out tempObj)) {
                self = (ECSkill)(tempObj);
            }
            else {
                LuaInterface.LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Defaults to 0 in the same way as GetPerform.
            int PerformCurIdx = 0;
            if (!LuaDLL.lua_isnil(L, 2)) {
                PerformCurIdx = LuaDLL.lua_tointeger(L, 2);
            }
            ECSkillMoveJumpInfo ret = null;

            int count = self.SkillMoveJumpInfoList.Count;
            // The first entry whose PerformIdx equals the argument wins, and the break ends the
            // scan there. Entries must be non-null, because PerformIdx is read from each one.
            for (int i = 0; i < count; ++i) {
                if (self.SkillMoveJumpInfoList[i].PerformIdx == PerformCurIdx) {
                    ret = self.SkillMoveJumpInfoList[i];
                    break;
                }
            }

            // On a match, five results come back in fixed order: Type as an integer, BeginTime,
            // EndTime, UpTimeRatio and UpDisplace. With no match only a single nil is returned, so
            // callers must test the first result before using the rest.
            if (ret != null) {
                LuaDLL.lua_pushinteger(L, (int)ret.Type);
                LuaDLL.lua_pushnumber(L, ret.BeginTime);
                LuaDLL.lua_pushnumber(L, ret.EndTime);
                LuaDLL.lua_pushnumber(L, ret.UpTimeRatio);
                LuaDLL.lua_pushnumber(L, ret.UpDisplace);
                return 5;
            }
            else {
                LuaDLL.lua_pushnil(L);
                return 1;
            }
        }

        /// <summary>
        /// Computes how long add-on effects for the perform at position argument 2 should wait,
        /// from the TTLs of earlier performs.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetGfxAddonDelayTime(IntPtr L) {
            IntPtr ip = LuaDLL.lua_touserdata(L, 1);
            ECSkill self = null;
            object tempObj = null;
            if (objs.TryGetValue(ip.ToInt64(), out tempObj)) {
                self = (ECSkill)(tempObj);
            }
            else {
                LuaInterface.LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
            }

            int PerformCurIdx = 0;
            if (!LuaDLL.lua_isnil(L, 2)) {
                PerformCurIdx = LuaDLL.lua_tointeger(L, 2);
            }

            // A null AnmName also passes the != string.Empty test, so it counts as having an
            // animation and gives 0. A null perform falls through to the backward search.
            ECPerform perform = self.GetPerform(PerformCurIdx);
            //本招式有动画，附加特效不延迟
            if (perform != null && perform.AnmName != string.Empty) {
                LuaDLL.lua_pushnumber(L, 0);
                return 1;
            }
            else {
                //往前找包含定格（有动作）的招式，并累加时间
                float DelayTime = 0;
                // Walks positions PerformCurIdx-1 down to 0, adding each perform's TTL, and stops
                // after the first one whose AnmName is not empty, so that perform's own TTL is
                // included. Example: TTLs 0.5, 0.3 and 0.2 at positions 0 to 2, with an animation
                // only at 0 and argument 3, give 0.2 + 0.3 + 0.5 = 1.0. With argument 0 the loop
                // does not run and the result is 0.
                for (int i = PerformCurIdx - 1; i >= 0; --i) {
                    perform = self.GetPerform(i);
                    if (perform == null) {
                        // A missing perform is logged and skipped, and the walk continues with the
                        // next lower position.
                        Debug.LogWarning("Can not find perform of index " + i + " in Skill " + self.ID);
                    }
                    else {
                        DelayTime += perform.TTL;
                        if (perform.AnmName != string.Empty)
                            break;
                    }
                }

                // If no earlier perform has an animation, this is the sum of the TTLs of all
                // earlier performs that were found.
                LuaDLL.lua_pushnumber(L, DelayTime);
                return 1;
            }
        }
    }

}
