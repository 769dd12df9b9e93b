/*
 * Exposes TweenTransform to Lua through two static factories and an isnil check, with no instance
 * property bindings of its own. Begin forwards to the TweenTransform.Begin overload that takes a
 * target transform, and BeginEx to the overload that also takes a starting transform. Each pushes
 * the created tween. Register publishes the table as mtTweenTransform and mtpTweenTransform, and
 * SetMtLink then chains it to mtpUITweener and creates the global TweenTransform.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
public class LuaTweenTransform
{

    
    public static readonly Dictionary<long, object> objs = LuaStatic.objs; 
    public LuaTweenTransform()
    {
        
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Begin(IntPtr L)
    {
		UnityEngine.GameObject go = null;
		// Arguments: 1 is the GameObject or nil, 2 the duration, 3 the target Transform or nil,
		// and 4 an optional type name; nil arguments pass through as null.
		if (!LuaDLL.lua_isnil(L, 1))
		{
			go = (UnityEngine.GameObject) Funcs.GetObj(L, 1);
		}
		else
		{
			go = null;
		}
        // lua_tonumber gives 0 when argument 2 is not a number, so an absent duration becomes 0.
        float duration = (float) LuaDLL.lua_tonumber(L, 2);
        UnityEngine.Transform toTransform = null;
		if (!LuaDLL.lua_isnil(L, 3))
		{
			toTransform = (UnityEngine.Transform) Funcs.GetObj(L, 3);
		}
		else
		{
			toTransform = null;
		}

        TweenTransform tween = TweenTransform.Begin(go, (float)duration, toTransform);
        string strTypeName = (tween == null ? string.Empty : tween.GetType().Name);
        // A string or number in argument 4 overrides the runtime type name used to tag the pushed
        // tween.
        if(LuaDLL.lua_isstring(L,4))
        {
            strTypeName = LuaDLL.lua_tostring(L, 4);
        }

        // A null tween still pushes a value with an empty type name, so one result is returned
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
    public static int BeginEx(IntPtr L)
    {
		UnityEngine.GameObject go = null;
		if (!LuaDLL.lua_isnil(L, 1))
		{
			go = (UnityEngine.GameObject) Funcs.GetObj(L, 1);
		}
		else
		{
			go = null;
		}
        float duration = (float) LuaDLL.lua_tonumber(L, 2);
        UnityEngine.Transform fromTransform = null;
		if (!LuaDLL.lua_isnil(L, 3))
		{
			fromTransform = (UnityEngine.Transform) Funcs.GetObj(L, 3);
		}
		else
		{
			fromTransform = null;
		}
        UnityEngine.Transform toTransform = null;
		if (!LuaDLL.lua_isnil(L, 4))
		{
			toTransform = (UnityEngine.Transform) Funcs.GetObj(L, 4);
		}
		else
		{
			toTransform = null;
		}
        // Either transform may be null here, because a nil argument maps to null.
        TweenTransform tween = TweenTransform.Begin(go, (float)duration, fromTransform, toTransform);
        string strTypeName = (tween == null ? string.Empty : tween.GetType().Name);
        if(LuaDLL.lua_isstring(L,5))
        {
            strTypeName = LuaDLL.lua_tostring(L, 5);
        }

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
    public static int get_isnil(IntPtr L)
    {
        IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
        TweenTransform obj = null;
        object o = null;
        // An unregistered address and a stored null both push true.
        if (objs.TryGetValue(ptr.ToInt64(), out o))
        {
            obj = (TweenTransform)o;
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
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushstdcallcfunction(L, Begin);
        LuaDLL.lua_setfield(L, -2, "Begin");
        LuaDLL.lua_pushstdcallcfunction(L, BeginEx);
        LuaDLL.lua_setfield(L, -2, "BeginEx");
        LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
        LuaDLL.lua_setfield(L, -2, "get_isnil");
        LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
        LuaDLL.lua_setfield(L, -2, "unbind");
        // Publishes the method table as mtTweenTransform and a table whose __index is that method
        // table as mtpTweenTransform; the pop leaves the stack as it was on entry.
        LuaDLL.lua_pushvalue(L, -1);
        LuaDLL.lua_setglobal(L, "mtTweenTransform");
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushvalue(L, -2);
        LuaDLL.lua_setfield(L, -2, "__index");
        LuaDLL.lua_setglobal(L, "mtpTweenTransform");
        LuaDLL.lua_pop(L, 1);
        
    }

    public static void SetMtLink(IntPtr L)
    {
        LuaDLL.lua_getglobal(L, "mtTweenTransform");
        // Chaining to mtpUITweener gives TweenTransform the UITweener members, so UITweener must
        // be registered first.
        LuaDLL.lua_getglobal(L, "mtpUITweener");
        LuaDLL.lua_setmetatable(L, -2);
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushstring(L, "TweenTransform");
        LuaDLL.lua_setfield(L, -2, "name");
        LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
        LuaDLL.lua_setfield(L, -2, "__gc");
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_getglobal(L, "createcstable");
        // Each pushvalue(-4) copies the next of the method table, class table and empty table,
        // which are passed to createcstable; the empty table then becomes the class table's
        // metatable.
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pcall(L, 3, 0, 0);
        LuaDLL.lua_setmetatable(L, -2);
        LuaDLL.lua_setglobal(L, "TweenTransform");
        LuaDLL.lua_pop(L, 1);

    }
}
}
