/*
 * Exposes a TweenRotation component to Lua as C functions: property getters and setters, the
 * static Begin factory, the two SetXToCurrentValue calls and an isnil check. Each instance
 * function takes the wrapped object as Lua argument 1 and raises a Lua error with a traceback when
 * that argument is not a TweenRotation. Each function returns how many values it leaves for Lua.
 * Register builds the method table and publishes it as mtTweenRotation and mtpTweenRotation.
 * SetMtLink, run after Register, chains lookups to mtpUITweener and creates the global
 * TweenRotation table. Quaternions go through the generic object path, while Vector3 values use
 * the LuaStatic vector helpers.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
public class LuaTweenRotation
{

    
    /// <summary>
    /// Refers to the same dictionary as LuaStatic.objs, so get_isnil sees every object any binding
    /// has handed to Lua, keyed by its userdata address as a long.
    /// </summary>
    public static readonly Dictionary<long, object> objs = LuaStatic.objs; 
    public LuaTweenRotation()
    {
        
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_cachedTransform(IntPtr L)
    {
        // Argument 1 is the self object; the as cast yields null both for a missing object and for
        // one of another type, and both take the error path.
        TweenRotation obj = Funcs.GetObj(L, 1) as TweenRotation;
        if (obj == null)
        {
            // Every instance function in this class repeats this check with the same message, so
            // the error text does not say which accessor failed.
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if (obj.cachedTransform == null)
        {
            // A missing transform still pushes a value, built from null with an empty type name,
            // and the getter returns one result either way.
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
        TweenRotation obj = Funcs.GetObj(L, 1) as TweenRotation;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
		// Lua nil clears the field; any other value is cast directly, so a non-Transform argument
		// throws InvalidCastException rather than being ignored.
		if (!LuaDLL.lua_isnil(L, 2))
		{
			obj.cachedTransform = (UnityEngine.Transform) Funcs.GetObj(L, 2);
		}
		else
		{
			obj.cachedTransform = null;
		}
        // Setters push nothing, so they report zero results to Lua.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_rotation(IntPtr L)
    {
        TweenRotation obj = Funcs.GetObj(L, 1) as TweenRotation;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        // The Quaternion goes through the generic object path tagged "Quaternion", unlike from and
        // to, which use the Vector3 helpers.
        LuaStatic.addGameObject2Lua(L, obj.rotation, "Quaternion");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_rotation(IntPtr L)
    {
        TweenRotation obj = Funcs.GetObj(L, 1) as TweenRotation;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
		if (!LuaDLL.lua_isnil(L, 2))
		{
			obj.rotation = (UnityEngine.Quaternion) Funcs.GetObj(L, 2);
		}
		else
		{
			// Nil gives Quaternion.identity (0,0,0,1).
			obj.rotation = UnityEngine.Quaternion.identity;
		}
        return 0;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_value(IntPtr L)
    {
        TweenRotation obj = Funcs.GetObj(L, 1) as TweenRotation;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaStatic.addGameObject2Lua(L, obj.value, "Quaternion");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_value(IntPtr L)
    {
        TweenRotation obj = Funcs.GetObj(L, 1) as TweenRotation;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
		if (!LuaDLL.lua_isnil(L, 2))
		{
			obj.value = (UnityEngine.Quaternion) Funcs.GetObj(L, 2);
		}
		else
		{
			// As in set_rotation, nil stores the identity.
			obj.value = UnityEngine.Quaternion.identity;
		}
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_from(IntPtr L)
    {
        TweenRotation obj = Funcs.GetObj(L, 1) as TweenRotation;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        // from and to are Vector3 values and cross to Lua through WriteVector3ToLua and
        // ReadVector3FromLua rather than as tagged objects.
        LuaStatic.WriteVector3ToLua(L, obj.from);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_from(IntPtr L)
    {
        TweenRotation obj = Funcs.GetObj(L, 1) as TweenRotation;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        UnityEngine.Vector3 value = new UnityEngine.Vector3();
		// Handling of a nil argument 2 is left to ReadVector3FromLua; unlike the quaternion
		// setters, there is no nil branch here.
		value = LuaStatic.ReadVector3FromLua(L, 2);
		obj.from = value;
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_to(IntPtr L)
    {
        TweenRotation obj = Funcs.GetObj(L, 1) as TweenRotation;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaStatic.WriteVector3ToLua(L, obj.to);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_to(IntPtr L)
    {
        TweenRotation obj = Funcs.GetObj(L, 1) as TweenRotation;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        UnityEngine.Vector3 value = new UnityEngine.Vector3();
		value = LuaStatic.ReadVector3FromLua(L, 2);
		obj.to = value;
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Begin(IntPtr L)
    {
		// Static factory with no self argument: 1 is the GameObject or nil, 2 the duration, 3 the
		// target rotation or nil, and 4 an optional type name.
		UnityEngine.GameObject go = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			go = (UnityEngine.GameObject) Funcs.GetObj(L, 1);
		}
		else
		{
			go = null;
		}
        // lua_tonumber gives 0 for a value that is neither a number nor a numeric string, so a
        // missing duration becomes 0.
        float duration = (float) LuaDLL.lua_tonumber(L, 2);
        UnityEngine.Quaternion rot = new UnityEngine.Quaternion();
		if (!LuaDLL.lua_isnil(L, 3))
		{
			rot = (UnityEngine.Quaternion) Funcs.GetObj(L, 3);
		}
		else
		{
			// A nil target rotation becomes Quaternion.identity, the same rule as set_rotation.
			rot = UnityEngine.Quaternion.identity;
		}
        TweenRotation tween = TweenRotation.Begin(go, (float)duration, rot);
        // The pushed object's type name defaults to the tween's runtime type name. A string in
        // argument 4 overrides it, and because lua_isstring also accepts numbers, a number there
        // is converted and used as the name. Example: Begin(go, 0.5, q, "TweenRotation360") tags
        // the result with that name.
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
        TweenRotation obj = Funcs.GetObj(L, 1) as TweenRotation;
        if (obj == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        // Delegates straight to the component and pushes nothing back.
        obj.SetStartToCurrentValue();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetEndToCurrentValue(IntPtr L)
    {
        TweenRotation obj = Funcs.GetObj(L, 1) as TweenRotation;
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
        // Looks up the userdata address of argument 1 in objs; an unregistered address and a
        // stored null both push true. Unlike the accessors, this never raises an error for a
        // missing object.
        IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
        TweenRotation obj = null;
        object o = null;
        if (objs.TryGetValue(ptr.ToInt64(), out o))
        {
            obj = (TweenRotation)o;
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
        // Fills a fresh table with every binding, keyed by its Lua-side name; unbind maps to
        // LuaStatic.removeGameObjectFrameCache.
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushstdcallcfunction(L, get_cachedTransform);
        LuaDLL.lua_setfield(L, -2, "get_cachedTransform");
        LuaDLL.lua_pushstdcallcfunction(L, set_cachedTransform);
        LuaDLL.lua_setfield(L, -2, "set_cachedTransform");
        LuaDLL.lua_pushstdcallcfunction(L, get_rotation);
        LuaDLL.lua_setfield(L, -2, "get_rotation");
        LuaDLL.lua_pushstdcallcfunction(L, set_rotation);
        LuaDLL.lua_setfield(L, -2, "set_rotation");
        LuaDLL.lua_pushstdcallcfunction(L, get_value);
        LuaDLL.lua_setfield(L, -2, "get_value");
        LuaDLL.lua_pushstdcallcfunction(L, set_value);
        LuaDLL.lua_setfield(L, -2, "set_value");
        LuaDLL.lua_pushstdcallcfunction(L, get_from);
        LuaDLL.lua_setfield(L, -2, "get_from");
        LuaDLL.lua_pushstdcallcfunction(L, set_from);
        LuaDLL.lua_setfield(L, -2, "set_from");
        LuaDLL.lua_pushstdcallcfunction(L, get_to);
        LuaDLL.lua_setfield(L, -2, "get_to");
        LuaDLL.lua_pushstdcallcfunction(L, set_to);
        LuaDLL.lua_setfield(L, -2, "set_to");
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
        // Stores the method table as global mtTweenRotation, then stores a second table whose
        // __index is that method table as mtpTweenRotation. The final pop leaves the Lua stack as
        // it was on entry. TweenRotation360 chains to mtpTweenRotation, so this must run before
        // its SetMtLink.
        LuaDLL.lua_pushvalue(L, -1);
        LuaDLL.lua_setglobal(L, "mtTweenRotation");
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushvalue(L, -2);
        LuaDLL.lua_setfield(L, -2, "__index");
        LuaDLL.lua_setglobal(L, "mtpTweenRotation");
        LuaDLL.lua_pop(L, 1);
        
    }

    public static void SetMtLink(IntPtr L)
    {
        // Making mtpUITweener the metatable of mtTweenRotation sends names not found here on to
        // the UITweener bindings, so the UITweener Register must have run first.
        LuaDLL.lua_getglobal(L, "mtTweenRotation");
        LuaDLL.lua_getglobal(L, "mtpUITweener");
        LuaDLL.lua_setmetatable(L, -2);
        // Builds the table that becomes the global TweenRotation, holding the class name and
        // LuaStatic.GameObjectGC as __gc.
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushstring(L, "TweenRotation");
        LuaDLL.lua_setfield(L, -2, "name");
        LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
        LuaDLL.lua_setfield(L, -2, "__gc");
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_getglobal(L, "createcstable");
        // Each pushvalue(-4) copies the next of the three tables (method table, class table, new
        // empty table), because the stack grows by one each time. createcstable is then called
        // with those three, and its results are discarded.
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pcall(L, 3, 0, 0);
        // Makes the empty table the metatable of the class table, publishes the class table as
        // TweenRotation, and pops the method table so the stack ends balanced.
        LuaDLL.lua_setmetatable(L, -2);
        LuaDLL.lua_setglobal(L, "TweenRotation");
        LuaDLL.lua_pop(L, 1);

    }
}
}
