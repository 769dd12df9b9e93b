/*
 * Lets Lua read and write the tween target, two Vector3 fields and the duration of a
 * UIButtonOffset component. The get_/set_ functions take the component as the first stack argument
 * and, for setters, the new value as the second. Register builds the function table, stores it as
 * mtUIButtonOffset, and wraps it in mtpUIButtonOffset through __index. SetMtLink must follow, once
 * mtpMonoBehaviour exists, to chain the table to MonoBehaviour's and publish a UIButtonOffset
 * global. get_isnil checks liveness against the object dictionary shared with LuaStatic.
 */
namespace LuaInterface  {
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LuaUIButtonOffset
    {
        /// <summary>
        /// This holds a reference to LuaStatic.objs itself, so every wrapper class reads and writes
        /// one shared map from userdata address to C# object.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /*
         * get_tweenTarget to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_tweenTarget(IntPtr L)
        {
            // The as-cast yields null both when index 1 holds nothing and when it holds some other
            // type. Either case raises a Lua error with a traceback instead of touching a field.
            UIButtonOffset obj = Funcs.GetObj(L, 1) as UIButtonOffset;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A null tweenTarget is handed to addGameObject2Lua as a null object with an empty
            // type name. The Lua value produced for it is up to that helper.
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
            UIButtonOffset obj = Funcs.GetObj(L, 1) as UIButtonOffset;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Nil clears tweenTarget. Any other argument is resolved by Funcs.GetObj and hard-cast
            // to Transform, which throws InvalidCastException for any other type; a null lookup
            // result also clears the field.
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
            UIButtonOffset obj = Funcs.GetObj(L, 1) as UIButtonOffset;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Vector3 is a struct, so a copy is pushed. Changing the returned vector in Lua leaves
            // the component unchanged until set_hover writes it back.
            LuaStatic.WriteVector3ToLua(L, obj.hover);
            return 1;
        }
        
        /*
         * set_hover to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_hover(IntPtr L)
        {
            UIButtonOffset obj = Funcs.GetObj(L, 1) as UIButtonOffset;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector3 _ret_val, def = default(Vector3);
            _ret_val=def;
            // The value actually stored is whatever ReadVector3FromLua reads at index 2; the
            // default assigned just before is replaced.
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
            UIButtonOffset obj = Funcs.GetObj(L, 1) as UIButtonOffset;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector3ToLua(L, obj.pressed);
            return 1;
        }
        
        /*
         * set_pressed to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_pressed(IntPtr L)
        {
            UIButtonOffset obj = Funcs.GetObj(L, 1) as UIButtonOffset;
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
            UIButtonOffset obj = Funcs.GetObj(L, 1) as UIButtonOffset;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The float field is widened to a Lua number. A duration set from 0.1 therefore reads
            // back as about 0.100000001490116, because the float nearest 0.1 is slightly larger.
            LuaDLL.lua_pushnumber(L, obj.duration);
            return 1;
        }
        
        /*
         * set_duration to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_duration(IntPtr L)
        {
            UIButtonOffset obj = Funcs.GetObj(L, 1) as UIButtonOffset;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The Lua number is a double and is narrowed to float here, so precision beyond about
            // seven significant digits is lost.
            obj.duration = ((float)(LuaDLL.lua_tonumber(L, 2)));
            return 0;
        }
        
        /*
         * check whether it has been destroyed to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // The userdata pointer at index 1, converted to a long, is the key into the shared
            // dictionary.
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIButtonOffset cs = null;
            object temp;
            // An unknown key reports true, meaning nil. A known key is cast to UIButtonOffset,
            // which throws for another type. For a component deriving from UnityEngine.Object,
            // Unity's == overload makes a destroyed one compare equal to null as well.
            if (LuaUIButtonOffset.objs.TryGetValue(p.ToInt64(), out temp))
            {
                cs = (UIButtonOffset)temp;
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
            // Each pushed function is stored in the new table under its name by setfield(-2, ...),
            // which pops the function and keeps the table on top.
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
            
            // unbind reuses LuaStatic.removeGameObjectFrameCache, shared with the other wrapper
            // classes.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache)); 
            LuaDLL.lua_setfield(L, -2,  "unbind");
            
            // The table is duplicated so that setglobal can consume one copy. A second table whose
            // __index is the first becomes mtpUIButtonOffset. The final pop removes the original,
            // so Register leaves the stack as it found it.
            LuaDLL.lua_pushvalue(L,-1);
            LuaDLL.lua_setglobal(L,"mtUIButtonOffset");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L,-2);
            LuaDLL.lua_setfield(L,-2,"__index");
            LuaDLL.lua_setglobal(L,"mtpUIButtonOffset");
            LuaDLL.lua_pop(L,1);
        }

        public static void SetMtLink(IntPtr L)
        {	
            // If mtpMonoBehaviour is not yet set, nil is pushed and setting it as metatable
            // removes any fallback. That is why Register for MonoBehaviour must already have run.
            LuaDLL.lua_getglobal(L, "mtUIButtonOffset");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            // With [t] on the stack, table m gets a name field and a __gc handler,
            // LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L,"UIButtonOffset");
            LuaDLL.lua_setfield(L,-2,"name");
            
            LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L,-2,"__gc");
            
            // The stack is [t, m, c, f]. Repeating pushvalue(-4) copies t, then m, then c, because
            // each push shifts the slot that -4 refers to, so createcstable runs as f(t, m, c). On
            // success pcall leaves [t, m, c].
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4); 
            LuaDLL.lua_pcall(L, 3, 0, 0); 
            // c has just become m's metatable, leaving [t, m]. m is stored as the global
            // UIButtonOffset, and the final pop drops t.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L,"UIButtonOffset");
            LuaDLL.lua_pop(L,1);
        }
    }
}
