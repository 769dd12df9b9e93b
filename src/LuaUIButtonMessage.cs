/*
 * Exposes four fields of a UIButtonMessage component to Lua as get_/set_ functions. Each function
 * takes the component at stack index 1 and, for setters, the new value at index 2. Register must
 * run first: it collects these functions, get_isnil and unbind into one table, stores it as the
 * global mtUIButtonMessage, and wraps it in mtpUIButtonMessage through __index. SetMtLink then
 * chains that table to mtpMonoBehaviour and publishes the global UIButtonMessage table, which the
 * Lua function createcstable prepares. Liveness checks use the object dictionary shared with
 * LuaStatic, keyed by userdata address.
 */
namespace LuaInterface  {
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LuaUIButtonMessage
    {
        /// <summary>
        /// This is the same dictionary instance as LuaStatic.objs, not a copy, so entries added or
        /// removed anywhere else are seen here at once.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /*
         * get_target to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_target(IntPtr L)
        {
            // Funcs.GetObj may return nothing, or an object of another type, and the as-cast turns
            // both cases into null. Either one ends in the traceback and Lua error below rather
            // than a field access.
            UIButtonMessage obj = Funcs.GetObj(L, 1) as UIButtonMessage;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // An absent target goes through the same helper, with a null object and an empty type
            // name, rather than through a direct nil push. What Lua receives is therefore whatever
            // addGameObject2Lua makes of null.
            if (obj.target == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                // The type name given matches the field's declared type, GameObject.
                LuaStatic.addGameObject2Lua(L, obj.target, "GameObject");
            }
            return 1;
        }
        
        /*
         * set_target to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_target(IntPtr L)
        {
            UIButtonMessage obj = Funcs.GetObj(L, 1) as UIButtonMessage;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Nil at index 2 clears the target. Any other value must resolve through Funcs.GetObj
            // to a GameObject, because the hard cast throws InvalidCastException otherwise. A null
            // result from GetObj passes the cast and also clears the field.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.target = (GameObject)Funcs.GetObj(L, 2);
            } else {
                obj.target = null;
            }
            // Setters push nothing, so they report zero results.
            return 0;
        }
        
        /*
         * get_functionName to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_functionName(IntPtr L)
        {
            UIButtonMessage obj = Funcs.GetObj(L, 1) as UIButtonMessage;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushstring(L, obj.functionName);
            return 1;
        }
        
        /*
         * set_functionName to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_functionName(IntPtr L)
        {
            UIButtonMessage obj = Funcs.GetObj(L, 1) as UIButtonMessage;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The name is taken from index 2 by lua_tostring, with no type test beforehand.
            obj.functionName = LuaDLL.lua_tostring(L, 2);
            return 0;
        }
        
        /*
         * get_trigger to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_trigger(IntPtr L)
        {
            UIButtonMessage obj = Funcs.GetObj(L, 1) as UIButtonMessage;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The enum crosses to Lua as its underlying integer. For example, a trigger whose
            // underlying value is 2 reads as the number 2.
            LuaDLL.lua_pushinteger(L, ((int)(obj.trigger)));
            return 1;
        }
        
        /*
         * set_trigger to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_trigger(IntPtr L)
        {
            UIButtonMessage obj = Funcs.GetObj(L, 1) as UIButtonMessage;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // C# enum casts do not check range, so an integer that matches no named Trigger member
            // is still stored unchanged.
            obj.trigger = (UIButtonMessage.Trigger)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        
        /*
         * get_includeChildren to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_includeChildren(IntPtr L)
        {
            UIButtonMessage obj = Funcs.GetObj(L, 1) as UIButtonMessage;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, obj.includeChildren);
            return 1;
        }
        
        /*
         * set_includeChildren to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_includeChildren(IntPtr L)
        {
            UIButtonMessage obj = Funcs.GetObj(L, 1) as UIButtonMessage;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Lua truthiness applies here: only nil and false give false. Passing 0 from Lua
            // therefore sets includeChildren to true.
            obj.includeChildren = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        
        /*
         * check whether it has been destroyed to lua stack
        */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // The lookup key is the address of the userdata at index 1, widened to long to match
            // the dictionary's key type.
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIButtonMessage cs = null;
            object temp;
            // A missing key means no registered object, so the function reports true. When an
            // entry is found, the cast throws if it holds another type. For a component deriving
            // from UnityEngine.Object, Unity's == overload also makes a destroyed component
            // compare equal to null.
            if (LuaUIButtonMessage.objs.TryGetValue(p.ToInt64(), out temp))
            {
                cs = (UIButtonMessage)temp;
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
            // Each push-and-setfield pair below stores one function in this table under its Lua
            // name and pops it, so only the table stays on the stack.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_target)); 
            LuaDLL.lua_setfield(L, -2,  "get_target");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_target)); 
            LuaDLL.lua_setfield(L, -2,  "set_target");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_functionName)); 
            LuaDLL.lua_setfield(L, -2,  "get_functionName");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_functionName)); 
            LuaDLL.lua_setfield(L, -2,  "set_functionName");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_trigger)); 
            LuaDLL.lua_setfield(L, -2,  "get_trigger");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_trigger)); 
            LuaDLL.lua_setfield(L, -2,  "set_trigger");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_includeChildren)); 
            LuaDLL.lua_setfield(L, -2,  "get_includeChildren");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_includeChildren)); 
            LuaDLL.lua_setfield(L, -2,  "set_includeChildren");
            
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil)); 
            LuaDLL.lua_setfield(L, -2,  "get_isnil");
            
            // unbind is mapped to the shared LuaStatic.removeGameObjectFrameCache, not to a
            // function of this type.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache)); 
            LuaDLL.lua_setfield(L, -2,  "unbind");
            
            // Stack trace: [t] becomes [t, t], and setglobal leaves [t]. A new table p then
            // receives p.__index = t and becomes mtpUIButtonMessage, leaving [t], which the final
            // pop removes so the stack ends as it began. Any table whose metatable is
            // mtpUIButtonMessage falls back to these functions.
            LuaDLL.lua_pushvalue(L,-1);
            LuaDLL.lua_setglobal(L,"mtUIButtonMessage");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L,-2);
            LuaDLL.lua_setfield(L,-2,"__index");
            LuaDLL.lua_setglobal(L,"mtpUIButtonMessage");
            LuaDLL.lua_pop(L,1);
        }

        public static void SetMtLink(IntPtr L)
        {	
            // This needs Register to have run and mtpMonoBehaviour to exist already. If that
            // global is nil, lua_setmetatable with nil removes t's metatable instead of chaining
            // it. Once chained, names missing from mtUIButtonMessage are looked up through the
            // MonoBehaviour table.
            LuaDLL.lua_getglobal(L, "mtUIButtonMessage");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            // With [t] on the stack, a new table m receives the type name and, as __gc,
            // LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L,"UIButtonMessage");
            LuaDLL.lua_setfield(L,-2,"name");
            
            LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L,-2,"__gc");
            
            // With [t, m, c, f] on the stack, each pushvalue(-4) copies the slot four below the
            // top, and that slot shifts up by one after each push. The three pushes copy t, then
            // m, then c, so createcstable is called as f(t, m, c) and leaves [t, m, c] when it
            // succeeds.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4); 
            LuaDLL.lua_pcall(L, 3, 0, 0); 
            // This pops c and makes it m's metatable, leaving [t, m]. m then becomes the global
            // UIButtonMessage, and the final pop removes t.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L,"UIButtonMessage");
            LuaDLL.lua_pop(L,1);
        }
    }
}
