/*
 * Lets Lua read and write UIPlayAnimation's fields, its static current value and its onFinished
 * list, and call its two Play overloads, with enums crossing as integers, flags as booleans and
 * objects through addGameObject2Lua and Funcs.GetObj. Instance callbacks take the object from
 * stack slot 1 and raise a Lua error when it is missing or of another type. Register collects
 * every callback into a method table published as mtUIPlayAnimation and wraps it in
 * mtpUIPlayAnimation through __index. SetMtLink, run after Register once mtpMonoBehaviour is
 * defined, chains the method table to mtpMonoBehaviour and builds the global UIPlayAnimation table
 * through createcstable.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaUIPlayAnimation
    {
        /// <summary>
        /// Holds the dictionary LuaStatic.objs referred to when this class initialized; only
        /// get_isnil reads it here, keyed by userdata address.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_current(IntPtr L)
        {
            // current is static, so this getter reads no arguments and does no instance check;
            // either branch pushes one value, a null one with an empty type name.
            if (UIPlayAnimation.current == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, UIPlayAnimation.current, "UIPlayAnimation");
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_current(IntPtr L)
        {
            // With no instance argument the new value sits at index 1; nil clears current, and a
            // non-nil value that is not a UIPlayAnimation makes the cast throw
            // InvalidCastException.
            if (!LuaDLL.lua_isnil(L, 1))
            {
                UIPlayAnimation.current = (UIPlayAnimation)Funcs.GetObj(L, 1);
            }
            else
            {
                UIPlayAnimation.current = null;
            }
            return 0;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_target(IntPtr L)
        {
            // The as cast turns a wrong-typed or unknown first argument into null, so it is
            // reported as a nullobj call and raised as a Lua error; every instance callback below
            // starts the same way.
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (self.target == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                // Each object field is tagged with the type name its setter casts to: Animation
                // here, Animator for animator.
                LuaStatic.addGameObject2Lua(L, self.target, "Animation");
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_target(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Nil clears the field; any other value must already be an Animation or the cast
            // throws.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                self.target = (UnityEngine.Animation)Funcs.GetObj(L, 2);
            }
            else
            {
                self.target = null;
            }
            return 0;
        }


        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_animator(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (self.animator == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, self.animator, "Animator");
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_animator(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                self.animator = (UnityEngine.Animator)Funcs.GetObj(L, 2);
            }
            else
            {
                self.animator = null;
            }
            return 0;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_clipName(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushed as a plain string; set_clipName has no nil branch and stores whatever
            // lua_tostring returns for slot 2.
            LuaDLL.lua_pushstring(L, self.clipName);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_clipName(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            self.clipName = LuaDLL.lua_tostring(L, 2);
            return 0;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_trigger(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Enum fields cross as integers: the getter pushes the underlying value and the
            // matching setter casts an integer back.
            LuaDLL.lua_pushinteger(L, (int)self.trigger);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_trigger(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_tointeger yields 0 for a value that is not a number, and the enum cast accepts
            // any integer, so 7 is stored as a Trigger even if no member has that value.
            self.trigger = (AnimationOrTween.Trigger)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_playDirection(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, (int)self.playDirection);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_playDirection(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Same integer-to-enum rule as set_trigger; ifDisabledOnPlay and disableWhenFinished
            // follow it too.
            self.playDirection = (AnimationOrTween.Direction)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_resetOnPlay(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, self.resetOnPlay);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_resetOnPlay(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_toboolean is false only for nil and false, so an omitted argument clears the
            // flag while 0 or an empty string sets it; set_clearSelection behaves the same.
            self.resetOnPlay = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_clearSelection(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, self.clearSelection);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_clearSelection(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            self.clearSelection = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_ifDisabledOnPlay(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, (int)self.ifDisabledOnPlay);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_ifDisabledOnPlay(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            self.ifDisabledOnPlay = (AnimationOrTween.EnableCondition)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_disableWhenFinished(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, (int)self.disableWhenFinished);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_disableWhenFinished(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            self.disableWhenFinished = (AnimationOrTween.DisableCondition)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_onFinished(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Builds a 1-based Lua array: after each element is pushed, count becomes its key,
            // lua_insert moves the key below the value, and settable(-3) stores the pair and pops
            // both, leaving the new table on top again.
            int count = 0;
            LuaDLL.lua_newtable(L);
            foreach (EventDelegate item in self.onFinished)
            {
                if (item == null)
                {
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                }
                else
                {
                    LuaStatic.addGameObject2Lua(L, item, "EventDelegate");
                }
                // Three delegates give keys 1, 2 and 3; an empty list gives an empty table. Null
                // entries are still counted, so positions match the C# list.
                count++;
                LuaDLL.lua_pushnumber(L, count);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);

            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_onFinished(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The previous list is replaced rather than cleared, so code holding it keeps its
            // contents; a nil or empty table argument leaves an empty list.
            self.onFinished = new List<EventDelegate>();
            int len = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < len; i++)
            {
                EventDelegate elem = null;
                LuaDLL.lua_pushinteger(L, i + 1);
                // gettable(-2) expects the table just under the pushed key, so the argument table
                // must be the top value when the loop starts, which holds when exactly two
                // arguments are passed; the pop after each element restores that layout.
                LuaDLL.lua_gettable(L, -2);
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    elem = (EventDelegate)Funcs.GetObj(L, -1);
                }
                else
                {
                    elem = null;
                }
                LuaDLL.lua_pop(L, 1);
                // Nil entries add null, so the list always gets len entries; a length of 3 reads
                // keys 1, 2 and 3 and adds three items.
                self.onFinished.Add(elem);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int Play(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            System.Boolean _forward = false;
            // A missing second argument reads as false, so calling Play with only the object
            // passes forward as false.
            _forward = LuaDLL.lua_toboolean(L, 2);
            self.Play(_forward);
            return 0;
        }
        /// <summary>
        /// Lua reaches the two-argument Play overload through this separate name; both booleans
        /// read as false when omitted.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int Play_2(IntPtr L)
        {
            UIPlayAnimation self = Funcs.GetObj(L, 1) as UIPlayAnimation;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            System.Boolean _forward = false;
            _forward = LuaDLL.lua_toboolean(L, 2);
            System.Boolean _advanceFrame = false;
            _advanceFrame = LuaDLL.lua_toboolean(L, 3);
            self.Play(_forward, _advanceFrame);
            return 0;
        }


        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // lua_touserdata gives a null pointer for a value that is not userdata, so such an
            // argument is looked up under key 0.
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIPlayAnimation o = null;
            object obj = null;
            // Pushes true when the address has no entry or the stored object compares equal to
            // null under UIPlayAnimation's == operator; an entry of another type makes the cast
            // throw.
            if (objs.TryGetValue(p.ToInt64(), out obj))
            {
                o = (UIPlayAnimation)obj;
                LuaDLL.lua_pushboolean(L, o == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }




        public static void Register(IntPtr L)
        {
            // The method table stays on top while each callback is stored with setfield(-2), which
            // pops only the function; the static current accessors share this table with the
            // instance ones.
            LuaDLL.lua_newtable(L);

            //property
            LuaDLL.lua_pushstdcallcfunction(L, get_current);
            LuaDLL.lua_setfield(L, -2, "get_current");
            LuaDLL.lua_pushstdcallcfunction(L, set_current);
            LuaDLL.lua_setfield(L, -2, "set_current");
            LuaDLL.lua_pushstdcallcfunction(L, get_target);
            LuaDLL.lua_setfield(L, -2, "get_target");
            LuaDLL.lua_pushstdcallcfunction(L, set_target);
            LuaDLL.lua_setfield(L, -2, "set_target");
            LuaDLL.lua_pushstdcallcfunction(L, get_animator);
            LuaDLL.lua_setfield(L, -2, "get_animator");
            LuaDLL.lua_pushstdcallcfunction(L, set_animator);
            LuaDLL.lua_setfield(L, -2, "set_animator");
            LuaDLL.lua_pushstdcallcfunction(L, get_clipName);
            LuaDLL.lua_setfield(L, -2, "get_clipName");
            LuaDLL.lua_pushstdcallcfunction(L, set_clipName);
            LuaDLL.lua_setfield(L, -2, "set_clipName");
            LuaDLL.lua_pushstdcallcfunction(L, get_trigger);
            LuaDLL.lua_setfield(L, -2, "get_trigger");
            LuaDLL.lua_pushstdcallcfunction(L, set_trigger);
            LuaDLL.lua_setfield(L, -2, "set_trigger");
            LuaDLL.lua_pushstdcallcfunction(L, get_playDirection);
            LuaDLL.lua_setfield(L, -2, "get_playDirection");
            LuaDLL.lua_pushstdcallcfunction(L, set_playDirection);
            LuaDLL.lua_setfield(L, -2, "set_playDirection");
            LuaDLL.lua_pushstdcallcfunction(L, get_resetOnPlay);
            LuaDLL.lua_setfield(L, -2, "get_resetOnPlay");
            LuaDLL.lua_pushstdcallcfunction(L, set_resetOnPlay);
            LuaDLL.lua_setfield(L, -2, "set_resetOnPlay");
            LuaDLL.lua_pushstdcallcfunction(L, get_clearSelection);
            LuaDLL.lua_setfield(L, -2, "get_clearSelection");
            LuaDLL.lua_pushstdcallcfunction(L, set_clearSelection);
            LuaDLL.lua_setfield(L, -2, "set_clearSelection");
            LuaDLL.lua_pushstdcallcfunction(L, get_ifDisabledOnPlay);
            LuaDLL.lua_setfield(L, -2, "get_ifDisabledOnPlay");
            LuaDLL.lua_pushstdcallcfunction(L, set_ifDisabledOnPlay);
            LuaDLL.lua_setfield(L, -2, "set_ifDisabledOnPlay");
            LuaDLL.lua_pushstdcallcfunction(L, get_disableWhenFinished);
            LuaDLL.lua_setfield(L, -2, "get_disableWhenFinished");
            LuaDLL.lua_pushstdcallcfunction(L, set_disableWhenFinished);
            LuaDLL.lua_setfield(L, -2, "set_disableWhenFinished");
            // onFinished crosses as a table copy in both directions, so editing the returned table
            // does not change the component's list until it is passed to set_onFinished.
            LuaDLL.lua_pushstdcallcfunction(L, get_onFinished);
            LuaDLL.lua_setfield(L, -2, "get_onFinished");
            LuaDLL.lua_pushstdcallcfunction(L, set_onFinished);
            LuaDLL.lua_setfield(L, -2, "set_onFinished");

            //func
            LuaDLL.lua_pushstdcallcfunction(L, Play);
            // Play maps to the one-argument overload and Play_2 to the two-argument one.
            LuaDLL.lua_setfield(L, -2, "Play");
            LuaDLL.lua_pushstdcallcfunction(L, Play_2);
            LuaDLL.lua_setfield(L, -2, "Play_2");

            //extend func
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // unbind is the shared LuaStatic.removeGameObjectFrameCache, not a callback of this
            // class.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            // The copy becomes global mtUIPlayAnimation; the new table gets __index pointing at
            // the method table and becomes mtpUIPlayAnimation, and the final pop leaves the stack
            // as it was.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIPlayAnimation");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");

            LuaDLL.lua_setglobal(L, "mtpUIPlayAnimation");

            LuaDLL.lua_pop(L, 1);
        }
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIPlayAnimation");
            // Chains the method table to mtpMonoBehaviour, so names missing here are looked up
            // through it; that global must already be set, since setting a nil metatable leaves
            // the table without one.
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            // This metadata table carries the Lua-visible name and LuaStatic.GameObjectGC as __gc.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIPlayAnimation");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");

            LuaDLL.lua_newtable(L);

            LuaDLL.lua_getglobal(L, "createcstable");
            // With method, metadata and class tables below the function, each pushvalue(-4) copies
            // the next one, so createcstable receives them in that order and pcall pops all four
            // values.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);

            // Index -2 is now the metadata table, which takes the class table as its metatable and
            // becomes global UIPlayAnimation; the pop removes the method table.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIPlayAnimation");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
