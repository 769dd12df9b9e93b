/*
 * Exposes a TweenScale component to Lua: cachedTransform and value accessors, the static Begin
 * factory, the SetStart/SetEndToCurrentValue calls and an isnil check. Instance functions take the
 * component as argument 1 and raise a Lua error with a traceback when it is missing or of another
 * type. value is a Vector3 and moves through LuaStatic.ReadVector3FromLua and WriteVector3ToLua.
 * Register publishes the method table as mtTweenScale and mtpTweenScale, and SetMtLink then chains
 * it to mtpUITweener and creates the global TweenScale.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
public class LuaTweenScale
{

    
    /// <summary>
    /// Same dictionary instance as LuaStatic.objs, shared with every other binding class.
    /// </summary>
    public static readonly Dictionary<long, object> objs = LuaStatic.objs; 
    public LuaTweenScale()
    {
        
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_cachedTransform(IntPtr L)
    {
        // A missing object and an object of another type both fail the as cast and take the same
        // error path.
        TweenScale obj = Funcs.GetObj(L, 1) as TweenScale;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        // A null transform still pushes a value with an empty type name, so one result is returned
        // either way.
        if (obj.cachedTransform == null)
        {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else
        {
            LuaStatic.addGameObject2Lua(L, obj.cachedTransform, "Transform");
        }
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_cachedTransform(IntPtr L)
    {
        TweenScale obj = Funcs.GetObj(L, 1) as TweenScale;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
		// Nil clears the field; anything else is cast directly and throws InvalidCastException if
		// it is not a Transform.
		if (!LuaDLL.lua_isnil(L, 2))
		{
			obj.cachedTransform = (UnityEngine.Transform) Funcs.GetObj(L, 2);
		}
		else
		{
			obj.cachedTransform = null;
		}
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_value(IntPtr L)
    {
        TweenScale obj = Funcs.GetObj(L, 1) as TweenScale;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        // The scale goes out through the Vector3 helper, not as a tagged object.
        LuaStatic.WriteVector3ToLua(L, obj.value);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_value(IntPtr L)
    {
        TweenScale obj = Funcs.GetObj(L, 1) as TweenScale;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        UnityEngine.Vector3 value = new UnityEngine.Vector3();
		// Argument 2 goes straight to ReadVector3FromLua; there is no nil branch, unlike
		// set_cachedTransform.
		value = LuaStatic.ReadVector3FromLua(L, 2);
		obj.value = value;
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Begin(IntPtr L)
    {
		// Static factory: argument 1 is the GameObject or nil, 2 the duration, 3 the target scale
		// and 4 an optional type name.
		UnityEngine.GameObject go = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			go = (UnityEngine.GameObject) Funcs.GetObj(L, 1);
		}
		else
		{
			go = null;
		}
        // lua_tonumber yields 0 for a value that cannot be read as a number, so an absent duration
        // becomes 0.
        float duration = (float) LuaDLL.lua_tonumber(L, 2);
        UnityEngine.Vector3 scale; 
        // Argument 3 is always read as a Vector3.
        scale = LuaStatic.ReadVector3FromLua(L, 3);
        TweenScale tween = TweenScale.Begin(go, (float)duration, scale);
        // A string or number in argument 4 replaces the runtime type name used to tag the pushed
        // tween.
        string strTypeName = (tween == null ? string.Empty : tween.GetType().Name);
        if(LuaDLL.lua_isstring(L,4))
        {
            strTypeName = LuaDLL.lua_tostring(L, 4);
        }

        // A null tween still pushes a value with an empty type name, so Begin returns one result
        // either way.
        if(tween == null)
        {
            LuaStatic.addGameObject2Lua(L,null,string.Empty);
        }
        else
        {
            LuaStatic.addGameObject2Lua(L, tween, strTypeName);
        }
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetStartToCurrentValue(IntPtr L)
    {
        TweenScale obj = Funcs.GetObj(L, 1) as TweenScale;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        // Delegates to the component and reports zero results.
        obj.SetStartToCurrentValue();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetEndToCurrentValue(IntPtr L)
    {
        TweenScale obj = Funcs.GetObj(L, 1) as TweenScale;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        obj.SetEndToCurrentValue();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_isnil(IntPtr L)
    {
        IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
        TweenScale obj = null;
        object o = null;
        // An address missing from objs and a stored null both push true; no error is raised.
        if (objs.TryGetValue(ptr.ToInt64(), out o))
        {
            obj = (TweenScale)o;
            LuaDLL.lua_pushboolean(L, obj == null);
        }
        else
        {
            LuaDLL.lua_pushboolean(L, true);
        }
        return 1;
    }

    public static void Register(IntPtr L)
    {
        // Every binding is keyed by its Lua-side name; unbind maps to
        // LuaStatic.removeGameObjectFrameCache.
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushstdcallcfunction(L, get_cachedTransform);
        LuaDLL.lua_setfield(L, -2, "get_cachedTransform");
        LuaDLL.lua_pushstdcallcfunction(L, set_cachedTransform);
        LuaDLL.lua_setfield(L, -2, "set_cachedTransform");
        LuaDLL.lua_pushstdcallcfunction(L, get_value);
        LuaDLL.lua_setfield(L, -2, "get_value");
        LuaDLL.lua_pushstdcallcfunction(L, set_value);
        LuaDLL.lua_setfield(L, -2, "set_value");
        LuaDLL.lua_pushstdcallcfunction(L, Begin);
        LuaDLL.lua_setfield(L, -2, "Begin");
        LuaDLL.lua_pushstdcallcfunction(L, SetStartToCurrentValue);
        LuaDLL.lua_setfield(L, -2, "SetStartToCurrentValue");
        LuaDLL.lua_pushstdcallcfunction(L, SetEndToCurrentValue);
        LuaDLL.lua_setfield(L, -2, "SetEndToCurrentValue");
        LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
        LuaDLL.lua_setfield(L, -2, "get_isnil");
        LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
        LuaDLL.lua_setfield(L, -2, "unbind");
        // Publishes the method table as mtTweenScale and a table whose __index is that method
        // table as mtpTweenScale, then pops to restore the stack.
        LuaDLL.lua_pushvalue(L, -1);
        LuaDLL.lua_setglobal(L, "mtTweenScale");
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushvalue(L, -2);
        LuaDLL.lua_setfield(L, -2, "__index");
        LuaDLL.lua_setglobal(L, "mtpTweenScale");
        LuaDLL.lua_pop(L, 1);
        
    }

    public static void SetMtLink(IntPtr L)
    {
        LuaDLL.lua_getglobal(L, "mtTweenScale");
        // Names not found in mtTweenScale fall through to the UITweener bindings, so UITweener
        // must be registered first.
        LuaDLL.lua_getglobal(L, "mtpUITweener");
        LuaDLL.lua_setmetatable(L, -2);
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushstring(L, "TweenScale");
        LuaDLL.lua_setfield(L, -2, "name");
        LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
        LuaDLL.lua_setfield(L, -2, "__gc");
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_getglobal(L, "createcstable");
        // The three pushvalue(-4) calls copy the method table, class table and empty table in turn
        // as arguments for createcstable.
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pcall(L, 3, 0, 0);
        // The empty table becomes the class table's metatable, and the class table is published as
        // the global TweenScale.
        LuaDLL.lua_setmetatable(L, -2);
        LuaDLL.lua_setglobal(L, "TweenScale");
        LuaDLL.lua_pop(L, 1);

    }
}
}
