/*
 * Exposes a UISprite component to Lua as a set of C functions. Each getter, setter or method
 * wrapper reads the target from stack slot 1 through Funcs.GetObj and raises a Lua error if it is
 * not a UISprite. Getters push one value and return 1; setters read slot 2 and return 0. Register
 * builds the method table and its __index proxy as globals, and SetMtLink must run after Register,
 * because it reads the global mtUISprite. SetMtLink chains that table to mtpUIBasicSprite and
 * publishes the UISprite class table.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using LuaInterface;

namespace LuaInterface
{
public class LuaUISprite
{
/// <summary>
/// This is the same dictionary instance as LuaStatic.objs, not a copy. get_isnil looks up Lua
/// userdata pointers in it.
/// </summary>
public static readonly Dictionary<long, object> objs = LuaStatic.objs;
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_material(IntPtr L)
{
// The "as" cast yields null both for an unresolved object and for one of another type, so both
// cases take the error path below.
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
// Reached only if the Lua error call returns. The guard keeps the wrapper from dereferencing a
// missing sprite.
return 1;
}
if(DestObj.material == null)
{
// A missing material is pushed as a null object with an empty type name rather than being skipped,
// so the getter still yields exactly one value.
LuaStatic.addGameObject2Lua(L, null, string.Empty);
}
else
{
LuaStatic.addGameObject2Lua(L, DestObj.material, @"Material");
}
// Lua C functions return how many values they pushed, and here that is the one material entry.
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_atlas(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
if(DestObj.atlas == null)
{
LuaStatic.addGameObject2Lua(L, null, string.Empty);
}
else
{
LuaStatic.addGameObject2Lua(L, DestObj.atlas, @"UIAtlas");
}
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_atlas(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// An explicit Lua nil clears the atlas, and any other value is resolved as an object.
if (LuaDLL.lua_isnil(L, 2) == false)
{
// The explicit cast fails for a resolved object that is not a UIAtlas. A null result passes
// through and clears the atlas.
DestObj.atlas = (UIAtlas)(Funcs.GetObj(L, 2));
}
else
{
DestObj.atlas = null;
}
// Setters push nothing, so they report zero results to Lua.
return 0;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_spriteName(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushstring(L, DestObj.spriteName);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_spriteName(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// A Lua number in slot 2 is converted to its string form by the standard tostring rules.
DestObj.spriteName = LuaDLL.lua_tostring(L, 2);
return 0;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_isValid(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushboolean(L, DestObj.isValid);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_border(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// The four border components go to Lua through the shared Vector4 writer rather than as separate
// numbers.
LuaStatic.WriteVector4ToLua(L, DestObj.border);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_pixelSize(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// The float is widened to a Lua number, so 0.5 arrives exactly as 0.5.
LuaDLL.lua_pushnumber(L, DestObj.pixelSize);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_minWidth(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// The integer minimum size is pushed as a Lua integer, with no rounding.
LuaDLL.lua_pushinteger(L, DestObj.minWidth);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_minHeight(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushinteger(L, DestObj.minHeight);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_drawingDimensions(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaStatic.WriteVector4ToLua(L, DestObj.drawingDimensions);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_premultipliedAlpha(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushboolean(L, DestObj.premultipliedAlpha);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_isCustomUV(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushboolean(L, DestObj.isCustomUV);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_isCustomUV(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// Lua truthiness applies here: only nil and false give false, so a 0 in slot 2 turns custom UVs
// on.
DestObj.isCustomUV = LuaDLL.lua_toboolean(L, 2);
return 0;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_customUScale(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushnumber(L, DestObj.customUScale);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_customUScale(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// The Lua number is a double, and it is narrowed to float. For example, 0.1 is stored as the
// nearest float value.
DestObj.customUScale = (float)LuaDLL.lua_tonumber(L, 2);
return 0;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_customVScale(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushnumber(L, DestObj.customVScale);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_customVScale(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
DestObj.customVScale = (float)LuaDLL.lua_tonumber(L, 2);
return 0;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_customUOffset(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushnumber(L, DestObj.customUOffset);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_customUOffset(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
DestObj.customUOffset = (float)LuaDLL.lua_tonumber(L, 2);
return 0;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_customVOffset(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
LuaDLL.lua_pushnumber(L, DestObj.customVOffset);
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_customVOffset(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
DestObj.customVOffset = (float)LuaDLL.lua_tonumber(L, 2);
return 0;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int GetAtlasSprite(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
var ret = DestObj.GetAtlasSprite();
// By default the result is tagged with its runtime class name, so an object of class X is pushed
// as "X".
string type = ret == null ? string.Empty : ret.GetType().Name;
// lua_isstring is also true for numbers, so passing 5 as the second argument tags the result "5"
// instead of its class name.
if (LuaDLL.lua_isstring(L, 2))
{
type = LuaDLL.lua_tostring(L, 2);
}
if(ret == null)
{
// A null sprite entry is pushed as a null object, so the caller still receives one value.
LuaStatic.addGameObject2Lua(L, null, string.Empty);
}
else
{
LuaStatic.addGameObject2Lua(L, ret, type);
}
return 1;}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int MakePixelPerfect(IntPtr L)
{
UISprite DestObj = Funcs.GetObj(L,1) as UISprite;
if (DestObj==null)
{
LuaStatic.traceback(L, "nullobj call");
LuaDLL.lua_error(L);
return 1;
}
// The call works only on the C# side, so nothing is pushed and the wrapper returns 0.
DestObj.MakePixelPerfect();
return 0;}


[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_isnil(IntPtr L)
{
    // The raw userdata pointer in slot 1 is the key under which the wrapped object is stored in
    // objs.
    IntPtr td = LuaDLL.lua_touserdata(L, 1);
    UISprite DestObj = null;
    object o = null;
    // A pointer with no entry counts as nil, which covers userdata that was never bound or was
    // removed.
    if (objs.TryGetValue(td.ToInt64(), out o))
    {
        DestObj = (UISprite)o;
        // The comparison uses the static type UISprite, so Unity's overloaded null check also
        // reports a destroyed component as nil.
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
    // Each pair pushes a function and stores it in the new table at -2 under the same name Lua
    // scripts call.
    LuaDLL.lua_pushstdcallcfunction(L, get_material);
    LuaDLL.lua_setfield(L, -2, "get_material");
LuaDLL.lua_pushstdcallcfunction(L, get_atlas);
    LuaDLL.lua_setfield(L, -2, "get_atlas");
LuaDLL.lua_pushstdcallcfunction(L, set_atlas);
    LuaDLL.lua_setfield(L, -2, "set_atlas");
LuaDLL.lua_pushstdcallcfunction(L, get_spriteName);
    LuaDLL.lua_setfield(L, -2, "get_spriteName");
LuaDLL.lua_pushstdcallcfunction(L, set_spriteName);
    LuaDLL.lua_setfield(L, -2, "set_spriteName");
LuaDLL.lua_pushstdcallcfunction(L, get_isValid);
    LuaDLL.lua_setfield(L, -2, "get_isValid");
LuaDLL.lua_pushstdcallcfunction(L, get_border);
    LuaDLL.lua_setfield(L, -2, "get_border");
LuaDLL.lua_pushstdcallcfunction(L, get_pixelSize);
    LuaDLL.lua_setfield(L, -2, "get_pixelSize");
LuaDLL.lua_pushstdcallcfunction(L, get_minWidth);
    LuaDLL.lua_setfield(L, -2, "get_minWidth");
LuaDLL.lua_pushstdcallcfunction(L, get_minHeight);
    LuaDLL.lua_setfield(L, -2, "get_minHeight");
LuaDLL.lua_pushstdcallcfunction(L, get_drawingDimensions);
    LuaDLL.lua_setfield(L, -2, "get_drawingDimensions");
LuaDLL.lua_pushstdcallcfunction(L, get_premultipliedAlpha);
    LuaDLL.lua_setfield(L, -2, "get_premultipliedAlpha");
LuaDLL.lua_pushstdcallcfunction(L, get_isCustomUV);
    LuaDLL.lua_setfield(L, -2, "get_isCustomUV");
LuaDLL.lua_pushstdcallcfunction(L, set_isCustomUV);
    LuaDLL.lua_setfield(L, -2, "set_isCustomUV");
LuaDLL.lua_pushstdcallcfunction(L, get_customUScale);
    LuaDLL.lua_setfield(L, -2, "get_customUScale");
LuaDLL.lua_pushstdcallcfunction(L, set_customUScale);
    LuaDLL.lua_setfield(L, -2, "set_customUScale");
LuaDLL.lua_pushstdcallcfunction(L, get_customVScale);
    LuaDLL.lua_setfield(L, -2, "get_customVScale");
LuaDLL.lua_pushstdcallcfunction(L, set_customVScale);
    LuaDLL.lua_setfield(L, -2, "set_customVScale");
LuaDLL.lua_pushstdcallcfunction(L, get_customUOffset);
    LuaDLL.lua_setfield(L, -2, "get_customUOffset");
LuaDLL.lua_pushstdcallcfunction(L, set_customUOffset);
    LuaDLL.lua_setfield(L, -2, "set_customUOffset");
LuaDLL.lua_pushstdcallcfunction(L, get_customVOffset);
    LuaDLL.lua_setfield(L, -2, "get_customVOffset");
LuaDLL.lua_pushstdcallcfunction(L, set_customVOffset);
    LuaDLL.lua_setfield(L, -2, "set_customVOffset");
LuaDLL.lua_pushstdcallcfunction(L, GetAtlasSprite);
    LuaDLL.lua_setfield(L, -2, "GetAtlasSprite");
LuaDLL.lua_pushstdcallcfunction(L, MakePixelPerfect);
    LuaDLL.lua_setfield(L, -2, "MakePixelPerfect");
    LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
    LuaDLL.lua_setfield(L, -2, "get_isnil");
    // The name "unbind" maps to the shared frame-cache removal routine rather than to a
    // UISprite-specific function.
    LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
    LuaDLL.lua_setfield(L, -2, "unbind");
    // The duplicate is consumed by setglobal, which leaves the method table on the stack for the
    // proxy below.
    LuaDLL.lua_pushvalue(L, -1);
    LuaDLL.lua_setglobal(L, "mtUISprite");

    // The proxy table gets __index pointing at the method table, so objects whose metatable is
    // mtpUISprite find these functions.
    LuaDLL.lua_newtable(L);
    LuaDLL.lua_pushvalue(L, -2);
    LuaDLL.lua_setfield(L, -2, "__index");
    LuaDLL.lua_setglobal(L, "mtpUISprite");
    // This pops the method table and leaves the stack as it was on entry.
    LuaDLL.lua_pop(L, 1);
}

public static void SetMtLink(IntPtr L)
{
    // Stack after these two calls: [mtUISprite, mtpUIBasicSprite].
    LuaDLL.lua_getglobal(L, "mtUISprite");
    LuaDLL.lua_getglobal(L, "mtpUIBasicSprite");
    // Names missing from the UISprite method table are now looked up through mtpUIBasicSprite,
    // which provides the inherited members.
    LuaDLL.lua_setmetatable(L, -2);

    // This is the class table that becomes the global UISprite. It carries the type name and the
    // __gc hook.
    LuaDLL.lua_newtable(L);
    LuaDLL.lua_pushstring(L, "UISprite");
    LuaDLL.lua_setfield(L, -2, "name");
    LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
    LuaDLL.lua_setfield(L, -2, "__gc");
    LuaDLL.lua_newtable(L);
    // The stack is [methods, class, meta, createcstable]. Each pushvalue -4 shifts by one slot, so
    // the three copies are methods, class and meta, in that order.
    LuaDLL.lua_getglobal(L, "createcstable");
    LuaDLL.lua_pushvalue(L, -4);
    LuaDLL.lua_pushvalue(L, -4);
    LuaDLL.lua_pushvalue(L, -4);
    // The three arguments and the function are consumed with no results kept, which leaves
    // [methods, class, meta].
    LuaDLL.lua_pcall(L, 3, 0, 0);
    // This sets meta as the metatable of the class table and pops it. setglobal then takes the
    // class table, and the final pop removes the method table.
    LuaDLL.lua_setmetatable(L, -2);
    LuaDLL.lua_setglobal(L, "UISprite");
    LuaDLL.lua_pop(L, 1);    
}
}
}
