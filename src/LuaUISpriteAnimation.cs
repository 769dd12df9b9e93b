/*
 * Exposes a UISpriteAnimation component to Lua with the same binding layout used for UISprite.
 * Wrappers resolve stack slot 1 through Funcs.GetObj and raise a Lua error on a non-match. Getters
 * push one value and return 1, while setters and methods return 0. Register must run before
 * SetMtLink, which links the method table to mtpMonoBehaviour and publishes the UISpriteAnimation
 * class table.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using LuaInterface;

namespace LuaInterface
{
public class LuaUISpriteAnimation
{
/// <summary>
/// This shares the LuaStatic.objs instance that get_isnil uses to look up userdata pointers.
/// </summary>
public static readonly Dictionary<long, object> objs = LuaStatic.objs;
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_frames(IntPtr L)
{
// A null result covers both an unresolved handle and an object of another type, and both raise the
// error.
UISpriteAnimation DestObj = Funcs.GetObj(L,1) as UISpriteAnimation;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushinteger(L, DestObj.frames);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_framesPerSecond(IntPtr L)
{
UISpriteAnimation DestObj = Funcs.GetObj(L,1) as UISpriteAnimation;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// The frame rate is an int, so it is pushed as a Lua integer.
LuaDLL.lua_pushinteger(L, DestObj.framesPerSecond);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_framesPerSecond(IntPtr L)
{
UISpriteAnimation DestObj = Funcs.GetObj(L,1) as UISpriteAnimation;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// The Lua value in slot 2 is converted with the integer conversion, so a fractional rate does not
// keep its fraction.
DestObj.framesPerSecond = LuaDLL.lua_tointeger(L, 2);
return 0;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_namePrefix(IntPtr L)
{
UISpriteAnimation DestObj = Funcs.GetObj(L,1) as UISpriteAnimation;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushstring(L, DestObj.namePrefix);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_namePrefix(IntPtr L)
{
UISpriteAnimation DestObj = Funcs.GetObj(L,1) as UISpriteAnimation;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// A numeric argument is stored as its string form, following Lua's tostring conversion.
DestObj.namePrefix = LuaDLL.lua_tostring(L, 2);
return 0;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_loop(IntPtr L)
{
UISpriteAnimation DestObj = Funcs.GetObj(L,1) as UISpriteAnimation;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushboolean(L, DestObj.loop);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_loop(IntPtr L)
{
UISpriteAnimation DestObj = Funcs.GetObj(L,1) as UISpriteAnimation;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// Only nil and false stop looping. Any other value, including 0, sets loop to true.
DestObj.loop = LuaDLL.lua_toboolean(L, 2);
return 0;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_isPlaying(IntPtr L)
{
UISpriteAnimation DestObj = Funcs.GetObj(L,1) as UISpriteAnimation;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushboolean(L, DestObj.isPlaying);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int RebuildSpriteList(IntPtr L)
{
UISpriteAnimation DestObj = Funcs.GetObj(L,1) as UISpriteAnimation;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// The rebuild happens on the C# side only, so no values are returned to Lua.
DestObj.RebuildSpriteList();
return 0;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int Reset(IntPtr L)
{
UISpriteAnimation DestObj = Funcs.GetObj(L,1) as UISpriteAnimation;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
DestObj.Reset();
return 0;}


[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_isnil(IntPtr L)
{
    // The userdata pointer is the objs key. A missing entry reports nil, and a stored entry
    // reports whether Unity considers the component null.
    IntPtr td = LuaDLL.lua_touserdata(L, 1);
    UISpriteAnimation DestObj = null;
    object o = null;
    if (objs.TryGetValue(td.ToInt64(), out o))
    {
        DestObj = (UISpriteAnimation)o;
        LuaDLL.lua_pushboolean(L, DestObj == null);
    }
    else
    {
        LuaDLL.lua_pushboolean(L, true);
    }
    return 1;
}

public static void Register(IntPtr L)
{
    //push data to lua stack which has like class name in c#
    LuaDLL.lua_newtable(L);
    // The layout matches LuaUISprite.Register: functions are stored by name, the table is
    // published as mtUISpriteAnimation, and an __index proxy is published as mtpUISpriteAnimation.
    LuaDLL.lua_pushstdcallcfunction(L, get_frames);
    LuaDLL.lua_setfield(L, -2, "get_frames");
LuaDLL.lua_pushstdcallcfunction(L, get_framesPerSecond);
    LuaDLL.lua_setfield(L, -2, "get_framesPerSecond");
LuaDLL.lua_pushstdcallcfunction(L, set_framesPerSecond);
    LuaDLL.lua_setfield(L, -2, "set_framesPerSecond");
LuaDLL.lua_pushstdcallcfunction(L, get_namePrefix);
    LuaDLL.lua_setfield(L, -2, "get_namePrefix");
LuaDLL.lua_pushstdcallcfunction(L, set_namePrefix);
    LuaDLL.lua_setfield(L, -2, "set_namePrefix");
LuaDLL.lua_pushstdcallcfunction(L, get_loop);
    LuaDLL.lua_setfield(L, -2, "get_loop");
LuaDLL.lua_pushstdcallcfunction(L, set_loop);
    LuaDLL.lua_setfield(L, -2, "set_loop");
LuaDLL.lua_pushstdcallcfunction(L, get_isPlaying);
    LuaDLL.lua_setfield(L, -2, "get_isPlaying");
LuaDLL.lua_pushstdcallcfunction(L, RebuildSpriteList);
    LuaDLL.lua_setfield(L, -2, "RebuildSpriteList");
LuaDLL.lua_pushstdcallcfunction(L, Reset);
    LuaDLL.lua_setfield(L, -2, "Reset");
    LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
    LuaDLL.lua_setfield(L, -2, "get_isnil");
    LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
    LuaDLL.lua_setfield(L, -2, "unbind");
    // The copy goes to the global, and the original stays on the stack to serve as the proxy's
    // __index.
    LuaDLL.lua_pushvalue(L, -1);
    LuaDLL.lua_setglobal(L, "mtUISpriteAnimation");

    LuaDLL.lua_newtable(L);
    LuaDLL.lua_pushvalue(L, -2);
    LuaDLL.lua_setfield(L, -2, "__index");
    LuaDLL.lua_setglobal(L, "mtpUISpriteAnimation");
    // This pops the method table, leaving the stack balanced.
    LuaDLL.lua_pop(L, 1);
}

public static void SetMtLink(IntPtr L)
{
    LuaDLL.lua_getglobal(L, "mtUISpriteAnimation");
    // The parent here is mtpMonoBehaviour, so lookups this table misses fall through to the
    // MonoBehaviour bindings.
    LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
    LuaDLL.lua_setmetatable(L, -2);

    LuaDLL.lua_newtable(L);
    LuaDLL.lua_pushstring(L, "UISpriteAnimation");
    LuaDLL.lua_setfield(L, -2, "name");
    LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
    LuaDLL.lua_setfield(L, -2, "__gc");
    LuaDLL.lua_newtable(L);
    LuaDLL.lua_getglobal(L, "createcstable");
    // With [methods, class, meta, createcstable] on the stack, the three pushvalue -4 calls copy
    // methods, class and meta as the arguments.
    LuaDLL.lua_pushvalue(L, -4);
    LuaDLL.lua_pushvalue(L, -4);
    LuaDLL.lua_pushvalue(L, -4);
    LuaDLL.lua_pcall(L, 3, 0, 0);
    // meta becomes the class table's metatable, the class table is published as UISpriteAnimation,
    // and the final pop removes the method table.
    LuaDLL.lua_setmetatable(L, -2);
    LuaDLL.lua_setglobal(L, "UISpriteAnimation");
    LuaDLL.lua_pop(L, 1);    
}
}
}
