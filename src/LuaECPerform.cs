/*
 * Exposes ECPerform fields to Lua as C callbacks published through Lua globals. Register gathers
 * every accessor and helper into one table stored as the global mtECPerform, plus a global
 * mtpECPerform whose __index points at it; SetMtLink reads mtECPerform back, so it must run after
 * Register. The get_/set_ pairs resolve the object with Funcs.GetObj on argument 1 and raise a Lua
 * error when that yields no ECPerform. The lowercase helpers, GetHitGfxID and GetAttID instead
 * look the userdata pointer up directly in the shared objs dictionary. Setters read argument 2 and
 * return no values to Lua.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
namespace LuaInterface
{
    public class LuaECPerform
    {
        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs, because Dictionary is a reference
        /// type, so entries added through LuaStatic are the ones the pointer-keyed helpers below
        /// find; keys are userdata addresses widened to Int64.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Ignores its arguments and always returns the constant 4, the same count that
        /// get_skill_gfx_ids pushes.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_FxIDNum(IntPtr L)
        {
			LuaDLL.lua_pushinteger(L, 4);
			return 1;
		}

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Type(IntPtr luaState)
        {
            // Argument 1 is the object in every get_/set_ accessor; a missing argument, a null
            // result or an object of another type all fail the as-cast and fall into the branch
            // below.
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                // The "nullobj call" text is handed to LuaStatic.traceback and lua_error then
                // raises a Lua error, so self is never dereferenced when the lookup failed.
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // The enum is pushed as its underlying int, so Lua only ever sees a plain integer for
            // Type.
            LuaDLL.lua_pushinteger(luaState, (int)self.Type);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Type(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // Casting an integer to an enum in C# does no range check, so a Lua value such as 99
            // is stored even if e_Perform_Type names no member for it; a non-numeric argument
            // reads as 0 through lua_tointeger.
            self.Type = (e_Perform_Type)LuaDLL.lua_tointeger(luaState, 2);

            // Setters leave nothing on the stack for Lua, hence zero results.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Type2(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // Type2 is stored separately from Type; get_type further down returns both in one
            // call.
            LuaDLL.lua_pushinteger(luaState, (int)self.Type2);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Type2(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // Same unchecked enum cast as set_Type, here into e_Perform_Type2.
            self.Type2 = (e_Perform_Type2)LuaDLL.lua_tointeger(luaState, 2);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ID(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            LuaDLL.lua_pushinteger(luaState, self.ID);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ID(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // lua_tointeger yields 0 when argument 2 is nil or not a number, so a call with no
            // value sets ID to 0.
            self.ID = LuaDLL.lua_tointeger(luaState, 2);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_TTL(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // TTL is a Single widened to a Lua number on push, so a stored 0.1f reads back in Lua
            // as about 0.10000000149.
            LuaDLL.lua_pushnumber(luaState, self.TTL);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_TTL(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // Narrowing the Lua double to Single drops precision: 1/3 sent from Lua is stored as
            // 0.33333334f.
            self.TTL = (Single)LuaDLL.lua_tonumber(luaState, 2);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_AnmName(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            LuaDLL.lua_pushstring(luaState, self.AnmName);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_AnmName(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // lua_tostring converts a numeric argument to text, so passing 12 stores the string
            // "12" in AnmName.
            self.AnmName = LuaDLL.lua_tostring(luaState, 2);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_CtrlType(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // CtrlType goes out as its integer value, like the other enum getters.
            LuaDLL.lua_pushinteger(luaState, (int)self.CtrlType);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_CtrlType(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // Unchecked enum cast; any integer from Lua is accepted as an e_Ctrl_Type.
            self.CtrlType = (e_Ctrl_Type)LuaDLL.lua_tointeger(luaState, 2);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_CtrlArg(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // CtrlArg is cast to int before pushing, matching how set_CtrlArg reads it back.
            LuaDLL.lua_pushinteger(luaState, (int)self.CtrlArg);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_CtrlArg(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // Unchecked enum cast into e_Ctrl_Arg, with non-numbers reading as 0.
            self.CtrlArg = (e_Ctrl_Arg)LuaDLL.lua_tointeger(luaState, 2);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Grab(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // Grab is pushed as a Lua boolean, not as 0 or 1.
            LuaDLL.lua_pushboolean(luaState, self.Grab);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Grab(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // Lua truthiness applies: only nil, false or a missing argument give false, so passing
            // 0 sets Grab to true.
            self.Grab = LuaDLL.lua_toboolean(luaState, 2);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_SkillGfxIDs(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
			}
			// count becomes the 1-based Lua index of each element, so the array [7, 9] turns into
			// the table {[1]=7, [2]=9}; an empty array yields an empty table.
			var count = 0;
            LuaDLL.lua_newtable(luaState);
			foreach (var ele in self.SkillGfxIDs)
			{
				// The value is pushed before its index, which is why the index must be moved
				// beneath it next.
				LuaDLL.lua_pushinteger(luaState, ele);
				count++;
				{
					LuaDLL.lua_pushnumber(luaState, count);
					// lua_insert moves the index below the value, giving table, key, value;
					// lua_settable at -3 pops both and writes them into the new table, leaving
					// only the table.
					LuaDLL.lua_insert(luaState, -2);
					LuaDLL.lua_settable(luaState, -3);
				}
			}

            // Only the new table sits above the arguments, so returning 1 hands Lua that table.
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_SkillGfxIDs(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
				return 1;
			}
			// Builds a fresh Int32 array from the Lua sequence at argument 2 and replaces
			// SkillGfxIDs with it rather than writing into the old array.
			var collector = new List<Int32>();
			// lua_objlen gives the sequence length, so {3, 5, 8} yields len 3 and the array [3, 5,
			// 8]; an empty table leaves an empty array.
			var len = LuaDLL.lua_objlen(luaState, 2);
			for (var i = 0; i < len; i++)
			{
				Int32 item = 0;
				{
					LuaDLL.lua_pushinteger(luaState, i + 1);
					// -2 counts from the top after the key is pushed, so it names the table only
					// while the table is the last argument; a call with exactly (object, table)
					// keeps -2 equal to index 2.
					LuaDLL.lua_gettable(luaState, -2);
					
					// A non-numeric element becomes 0; the pop restores the stack so -2 points at
					// the table again on the next pass.
					item = LuaDLL.lua_tointeger(luaState, -1);
					LuaDLL.lua_pop(luaState, 1);
				}
				collector.Add(item);
			}
			self.SkillGfxIDs = collector.ToArray();

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_SkillSfxIDs(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
			}
			var count = 0;
            LuaDLL.lua_newtable(luaState);
			// Same table construction as get_SkillGfxIDs, applied to SkillSfxIDs, producing a
			// 1-based Lua sequence.
			foreach (var ele in self.SkillSfxIDs)
			{
				LuaDLL.lua_pushinteger(luaState, ele);
				count++;
				{
					LuaDLL.lua_pushnumber(luaState, count);
					LuaDLL.lua_insert(luaState, -2);
					LuaDLL.lua_settable(luaState, -3);
				}
			}

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_SkillSfxIDs(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
				return 1;
			}
			var collector = new List<Int32>();
			// Mirrors set_SkillGfxIDs, including its reliance on the table being the top argument
			// when indexing at -2.
			var len = LuaDLL.lua_objlen(luaState, 2);
			for (var i = 0; i < len; i++)
			{
				Int32 item = 0;
				{
					LuaDLL.lua_pushinteger(luaState, i + 1);
					LuaDLL.lua_gettable(luaState, -2);
					
					item = LuaDLL.lua_tointeger(luaState, -1);
					LuaDLL.lua_pop(luaState, 1);
				}
				collector.Add(item);
			}
			self.SkillSfxIDs = collector.ToArray();

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Weak(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // Weak is pushed as a Lua boolean.
            LuaDLL.lua_pushboolean(luaState, self.Weak);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Weak(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // Same truthiness rule as set_Grab: nil, false or a missing argument clear Weak, and
            // anything else, 0 included, sets it.
            self.Weak = LuaDLL.lua_toboolean(luaState, 2);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_AttackType(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // AttackType is exposed as its integer value.
            LuaDLL.lua_pushinteger(luaState, (int)self.AttackType);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_AttackType(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // Unchecked cast into EXP_ATTACK_TYPE; a non-numeric argument stores 0.
            self.AttackType = (EXP_ATTACK_TYPE)LuaDLL.lua_tointeger(luaState, 2);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Att(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // get_Att and GetAttID push the same Att field through different object lookups.
            LuaDLL.lua_pushinteger(luaState, self.Att);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Att(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            self.Att = LuaDLL.lua_tointeger(luaState, 2);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_HitGfxID(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // GetHitGfxID reads this same field through the pointer lookup instead of
            // Funcs.GetObj.
            LuaDLL.lua_pushinteger(luaState, self.HitGfxID);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_HitGfxID(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            self.HitGfxID = LuaDLL.lua_tointeger(luaState, 2);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_HitSfxID(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            LuaDLL.lua_pushinteger(luaState, self.HitSfxID);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_HitSfxID(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // A non-numeric argument sets HitSfxID to 0.
            self.HitSfxID = LuaDLL.lua_tointeger(luaState, 2);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ShoutOdds(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // ShoutOdds is a Single widened to a Lua number on push, like TTL.
            LuaDLL.lua_pushnumber(luaState, self.ShoutOdds);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ShoutOdds(IntPtr luaState)
        {
            ECPerform self = Funcs.GetObj(luaState, 1) as ECPerform;
            if (self == null)
            {
                LuaStatic.traceback(luaState, "nullobj call");
                LuaDLL.lua_error(luaState);
                return 1;
            }

            // Narrowed to Single, so a value like 0.1 from Lua is stored as the nearest float,
            // about 0.100000001.
            self.ShoutOdds = (Single)LuaDLL.lua_tonumber(luaState, 2);

            return 0;
        }

        public static void Register(IntPtr L)
		{
            // Every callback is stored in this new table; each lua_setfield at -2 pops the
            // function just pushed and files it under the given key, so the table stays alone on
            // the stack.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_FxIDNum));
            LuaDLL.lua_setfield(L, -2, "get_FxIDNum");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_Type));
            LuaDLL.lua_setfield(L, -2, "get_Type");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_Type));
            LuaDLL.lua_setfield(L, -2, "set_Type");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_Type2));
            LuaDLL.lua_setfield(L, -2, "get_Type2");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_Type2));
            LuaDLL.lua_setfield(L, -2, "set_Type2");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ID));
            LuaDLL.lua_setfield(L, -2, "get_ID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ID));
            LuaDLL.lua_setfield(L, -2, "set_ID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_TTL));
            LuaDLL.lua_setfield(L, -2, "get_TTL");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_TTL));
            LuaDLL.lua_setfield(L, -2, "set_TTL");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_AnmName));
            LuaDLL.lua_setfield(L, -2, "get_AnmName");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_AnmName));
            LuaDLL.lua_setfield(L, -2, "set_AnmName");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_CtrlType));
            LuaDLL.lua_setfield(L, -2, "get_CtrlType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_CtrlType));
            LuaDLL.lua_setfield(L, -2, "set_CtrlType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_CtrlArg));
            LuaDLL.lua_setfield(L, -2, "get_CtrlArg");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_CtrlArg));
            LuaDLL.lua_setfield(L, -2, "set_CtrlArg");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_Grab));
            LuaDLL.lua_setfield(L, -2, "get_Grab");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_Grab));
            LuaDLL.lua_setfield(L, -2, "set_Grab");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_SkillGfxIDs));
            LuaDLL.lua_setfield(L, -2, "get_SkillGfxIDs");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_SkillGfxIDs));
            LuaDLL.lua_setfield(L, -2, "set_SkillGfxIDs");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_SkillSfxIDs));
            LuaDLL.lua_setfield(L, -2, "get_SkillSfxIDs");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_SkillSfxIDs));
            LuaDLL.lua_setfield(L, -2, "set_SkillSfxIDs");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_Weak));
            LuaDLL.lua_setfield(L, -2, "get_Weak");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_Weak));
            LuaDLL.lua_setfield(L, -2, "set_Weak");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_AttackType));
            LuaDLL.lua_setfield(L, -2, "get_AttackType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_AttackType));
            LuaDLL.lua_setfield(L, -2, "set_AttackType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_Att));
            LuaDLL.lua_setfield(L, -2, "get_Att");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_Att));
            LuaDLL.lua_setfield(L, -2, "set_Att");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_HitGfxID));
            LuaDLL.lua_setfield(L, -2, "get_HitGfxID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_HitGfxID));
            LuaDLL.lua_setfield(L, -2, "set_HitGfxID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_HitSfxID));
            LuaDLL.lua_setfield(L, -2, "get_HitSfxID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_HitSfxID));
            LuaDLL.lua_setfield(L, -2, "set_HitSfxID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ShoutOdds));
            LuaDLL.lua_setfield(L, -2, "get_ShoutOdds");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ShoutOdds));
            LuaDLL.lua_setfield(L, -2, "set_ShoutOdds");
            // The "unbind" key maps to LuaStatic.removeGameObjectFrameCache rather than to a
            // method of this class.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The entries from here on use the pointer lookup into objs instead of Funcs.GetObj.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetHitGfxID));
            LuaDLL.lua_setfield(L, -2, "GetHitGfxID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_type));
            LuaDLL.lua_setfield(L, -2, "get_type");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_id));
            LuaDLL.lua_setfield(L, -2, "get_id");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ttl));
            LuaDLL.lua_setfield(L, -2, "get_ttl");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_anm_name));
            LuaDLL.lua_setfield(L, -2, "get_anm_name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_skill_gfx_ids));
            LuaDLL.lua_setfield(L, -2, "get_skill_gfx_ids");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetAttID));
            LuaDLL.lua_setfield(L, -2, "GetAttID");
            // The table is duplicated so that setglobal consumes one copy as mtECPerform while the
            // other stays on the stack for the __index link.
            LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtECPerform");
			// The second table gets __index set to the accessor table, so any table using
			// mtpECPerform as its metatable finds get_/set_ functions by key lookup falling
			// through to mtECPerform.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpECPerform");
            // Drops the remaining accessor table, leaving the stack as it was on entry.
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            // Fetches the table that Register stored; the table created next becomes the global
            // ECPerform, labelled "ECPerform" and given LuaStatic.GameObjectGC as __gc.
            LuaDLL.lua_getglobal(L, "mtECPerform");
			LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ECPerform");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            // A third table is created to serve as the metatable of the labelled table.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // Each pushvalue at -4 reaches one slot deeper because the stack grows by one each
            // time, so createcstable receives mtECPerform, the labelled table and the third table,
            // in that order.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Zero results are requested, so after the call the stack holds just those three
            // tables again.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // setmetatable pops the third table and attaches it to the labelled table, setglobal
            // then pops that table into the global ECPerform, and the final pop drops mtECPerform.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "ECPerform");
            LuaDLL.lua_pop(L, 1);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetHitGfxID(IntPtr L)
        {
            // lua_touserdata gives the block address, widened to Int64 to match the objs keys; a
            // non-userdata argument gives a null pointer and so key 0, an unknown key makes the
            // Dictionary indexer throw KeyNotFoundException, and a non-ECPerform entry makes the
            // cast throw InvalidCastException.
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
			ECPerform type = (ECPerform)objs[p.ToInt64()];

			LuaDLL.lua_pushinteger(L, type.HitGfxID);

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_type(IntPtr L)
		{
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			ECPerform type = (ECPerform)objs[p.ToInt64()];
			// Returns two results, Type then Type2, both as integers, so one call gives Lua both
			// enum values.
			LuaDLL.lua_pushinteger(L, (Int32)type.Type);
			LuaDLL.lua_pushinteger(L, (Int32)type.Type2);
			return 2;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_id(IntPtr L)
		{
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			ECPerform type = (ECPerform)objs[p.ToInt64()];

			// Pushes the same ID that get_ID returns, found through objs instead of Funcs.GetObj.
			LuaDLL.lua_pushinteger(L, type.ID);

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_ttl(IntPtr L)
		{
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			ECPerform type = (ECPerform)objs[p.ToInt64()];

			// TTL is widened from Single exactly as in get_TTL.
			LuaDLL.lua_pushnumber(L, type.TTL);

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_anm_name(IntPtr L)
		{
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			ECPerform type = (ECPerform)objs[p.ToInt64()];

			// Pushes the same AnmName string that get_AnmName returns.
			LuaDLL.lua_pushstring(L, type.AnmName);

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_skill_gfx_ids(IntPtr L)
		{
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			ECPerform type = (ECPerform)objs[p.ToInt64()];
			// Pushes the first four entries as separate results rather than a table; [10, 11, 12,
			// 13, 14] returns 10, 11, 12, 13, and an array shorter than four throws
			// IndexOutOfRangeException at the first missing index.
			var use = 0;
			for (var i = 0; i < 4; i++)
			{
				LuaDLL.lua_pushinteger(L, type.SkillGfxIDs[i]);
				use++;
			}

			// use always reaches 4 here, so Lua receives exactly four values.
			return use;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetAttID(IntPtr L)
		{
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			ECPerform type = (ECPerform)objs[p.ToInt64()];

			// Same Att value that get_Att pushes, reached through the pointer lookup.
			LuaDLL.lua_pushinteger(L, type.Att);

			return 1;
		}
    }
}
