/*
 * Binds the tween target, hover, pressed and duration fields of a UIButtonRotation component to
 * Lua as get_/set_ functions. Each function reads the component from stack index 1 and, for
 * setters, the value from index 2. The call order matters: Register publishes the function table
 * as mtUIButtonRotation and an __index wrapper as mtpUIButtonRotation. SetMtLink, which needs
 * mtpMonoBehaviour, then links the table to the MonoBehaviour functions and exposes a
 * UIButtonRotation global prepared by createcstable. Object lookups go through LuaStatic's shared
 * dictionary.
 */
namespace LuaInterface  {
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LuaUIButtonRotation
    {
        /// <summary>
        /// This aliases the dictionary owned by LuaStatic, the same instance and not a copy, so
        /// this class sees registrations made anywhere.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /*
         * get_tweenTarget to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_tweenTarget(IntPtr L)
        {
            // Both a failed lookup and a wrong type leave obj null after the as-cast. That path
            // emits a traceback and a Lua error instead of reading a field.
            UIButtonRotation obj = Funcs.GetObj(L, 1) as UIButtonRotation;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // No nil push is made directly. A null tweenTarget is passed to addGameObject2Lua with
            // an empty type name, and that helper decides what Lua sees.
            if (obj.tweenTarget == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.tweenTarget, "Transform");
            }
            return 1;
        }
        
        /*
         * set_tweenTarget to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_tweenTarget(IntPtr L)
        {
            UIButtonRotation obj = Funcs.GetObj(L, 1) as UIButtonRotation;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A nil argument clears the target. Otherwise the object found by Funcs.GetObj must be
            // a Transform, because the hard cast throws InvalidCastException on other types; null
            // passes the cast and clears the field too.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.tweenTarget = (Transform)Funcs.GetObj(L, 2);
            } else {
                obj.tweenTarget = null;
            }
            return 0;
        }
        
        /*
         * get_hover to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_hover(IntPtr L)
        {
            UIButtonRotation obj = Funcs.GetObj(L, 1) as UIButtonRotation;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Because Vector3 is a value type, Lua gets a copy. Edits to it in Lua have no effect
            // on the component until set_hover is called.
            LuaStatic.WriteVector3ToLua(L, obj.hover);
            return 1;
        }
        
        /*
         * set_hover to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_hover(IntPtr L)
        {
            UIButtonRotation obj = Funcs.GetObj(L, 1) as UIButtonRotation;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector3 _ret_val, def = default(Vector3);
            _ret_val=def;
            // Index 2 is read as a Vector3 and stored; the default value set just above does not
            // survive.
            _ret_val = LuaStatic.ReadVector3FromLua(L, 2);
            obj.hover = _ret_val;
            return 0;
        }
        
        /*
         * get_pressed to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_pressed(IntPtr L)
        {
            UIButtonRotation obj = Funcs.GetObj(L, 1) as UIButtonRotation;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // pressed is pushed the same way as hover, as a copy.
            LuaStatic.WriteVector3ToLua(L, obj.pressed);
            return 1;
        }
        
        /*
         * set_pressed to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_pressed(IntPtr L)
        {
            UIButtonRotation obj = Funcs.GetObj(L, 1) as UIButtonRotation;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector3 _ret_val, def = default(Vector3);
            _ret_val=def;
            _ret_val = LuaStatic.ReadVector3FromLua(L, 2);
            obj.pressed = _ret_val;
            return 0;
        }
        
        /*
         * get_duration to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_duration(IntPtr L)
        {
            UIButtonRotation obj = Funcs.GetObj(L, 1) as UIButtonRotation;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The float widens to a Lua number. For example, a duration written as 0.25 reads back
            // exactly, while 0.1 reads back as about 0.100000001490116.
            LuaDLL.lua_pushnumber(L, obj.duration);
            return 1;
        }
        
        /*
         * set_duration to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_duration(IntPtr L)
        {
            UIButtonRotation obj = Funcs.GetObj(L, 1) as UIButtonRotation;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Narrowing the Lua double to float keeps about seven significant digits. Values
            // beyond the float range become infinity.
            obj.duration = ((float)(LuaDLL.lua_tonumber(L, 2)));
            return 0;
        }
        
        /*
         * check whether it has been destroyed to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // The address of the userdata at index 1 is the dictionary key, widened to long.
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIButtonRotation cs = null;
            object temp;
            // When no entry exists, true is pushed. An existing entry is cast to UIButtonRotation,
            // which throws for another type. For a component deriving from UnityEngine.Object,
            // Unity's overloaded == also treats a destroyed one as null.
            if (LuaUIButtonRotation.objs.TryGetValue(p.ToInt64(), out temp))
            {
                cs = (UIButtonRotation)temp;
                LuaDLL.lua_pushboolean(L, cs == null);
            } else {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }
        
        /*
         * register this type to lua
        */
        public static void Register(IntPtr L)
        {
            // setfield(-2, name) stores the pushed function in the table beneath it and pops it.
            // After every pair, the table alone remains on top.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_tweenTarget)); 
            LuaDLL.lua_setfield(L, -2,  "get_tweenTarget");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_tweenTarget)); 
            LuaDLL.lua_setfield(L, -2,  "set_tweenTarget");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hover)); 
            LuaDLL.lua_setfield(L, -2,  "get_hover");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_hover)); 
            LuaDLL.lua_setfield(L, -2,  "set_hover");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_pressed)); 
            LuaDLL.lua_setfield(L, -2,  "get_pressed");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_pressed)); 
            LuaDLL.lua_setfield(L, -2,  "set_pressed");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_duration)); 
            LuaDLL.lua_setfield(L, -2,  "get_duration");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_duration)); 
            LuaDLL.lua_setfield(L, -2,  "set_duration");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil)); 
            LuaDLL.lua_setfield(L, -2,  "get_isnil");
            
            // The unbind entry points at LuaStatic.removeGameObjectFrameCache, not at a member of
            // this class.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache)); 
            LuaDLL.lua_setfield(L, -2,  "unbind");
            
            // A copy of the table is consumed by setglobal as mtUIButtonRotation. A new table with
            // __index set to it is stored as mtpUIButtonRotation, and the closing pop leaves the
            // stack balanced.
            LuaDLL.lua_pushvalue(L,-1);
            LuaDLL.lua_setglobal(L,"mtUIButtonRotation");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L,-2);
            LuaDLL.lua_setfield(L,-2,"__index");
            LuaDLL.lua_setglobal(L,"mtpUIButtonRotation");
            LuaDLL.lua_pop(L,1);
        }

        public static void SetMtLink(IntPtr L)
        {	
            // This links mtUIButtonRotation to mtpMonoBehaviour so that missing names fall through
            // to MonoBehaviour's functions. A nil global here would clear the metatable instead.
            LuaDLL.lua_getglobal(L, "mtUIButtonRotation");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            // A new table m, pushed above t, is given the type name and LuaStatic.GameObjectGC as
            // __gc.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L,"UIButtonRotation");
            LuaDLL.lua_setfield(L,-2,"name");
            
            LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L,-2,"__gc");
            
            // After table c and createcstable are pushed, the stack is [t, m, c, f]. The three
            // pushvalue(-4) calls copy t, m and c in that order, since each push moves the target
            // slot up. The call is f(t, m, c), and on success it leaves [t, m, c].
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4); 
            LuaDLL.lua_pcall(L, 3, 0, 0); 
            // Setting c as m's metatable pops c. m is then stored as the global UIButtonRotation,
            // and the last pop discards t.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L,"UIButtonRotation");
            LuaDLL.lua_pop(L,1);
        }
    }
}
