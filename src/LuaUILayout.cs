/*
 * Exposes UILayout to Lua as a table of native callbacks: a repositionNow setter, Reposition, a
 * nil check and unbind. Register publishes that table as mtUILayout, plus mtpUILayout, a proxy
 * whose __index is mtUILayout. SetMtLink chains lookups to mtpUIWidgetContainer and publishes the
 * global UILayout table, so every class's Register must run before it.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace LuaInterface
{
 public class LuaUILayout
 {
  public LuaUILayout() { }

  /// <summary>
  /// This is the same dictionary instance as LuaStatic.objs, keyed by userdata address, so entries
  /// added there are visible here.
  /// </summary>
  public static readonly Dictionary<long, object> objs = LuaStatic.objs;

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_repositionNow(IntPtr L)
  {
   UILayout self = Funcs.GetObj(L, 1) as UILayout;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   self.repositionNow = LuaDLL.lua_toboolean(L, 2);
   return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int Reposition(IntPtr L)
  {
   UILayout self = Funcs.GetObj(L, 1) as UILayout;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   self.Reposition();
   return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_isnil(IntPtr L)
  {
   IntPtr p = LuaDLL.lua_touserdata(L, 1);
   UILayout self = null;
   object o = null;
   // An address absent from objs counts as nil, as does a stored null entry.
   if (objs.TryGetValue(p.ToInt64(), out o))
   {
    self = (UILayout)o;
    LuaDLL.lua_pushboolean(L, self == null);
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
   LuaDLL.lua_pushstdcallcfunction(L, set_repositionNow);
   LuaDLL.lua_setfield(L, -2, "set_repositionNow");
   LuaDLL.lua_pushstdcallcfunction(L, Reposition);
   LuaDLL.lua_setfield(L, -2, "Reposition");
   LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
   LuaDLL.lua_setfield(L, -2, "get_isnil");
   LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
   LuaDLL.lua_setfield(L, -2, "unbind");
   LuaDLL.lua_pushvalue(L, -1);
   LuaDLL.lua_setglobal(L, "mtUILayout");

   LuaDLL.lua_newtable(L);
   LuaDLL.lua_pushvalue(L, -2);
   LuaDLL.lua_setfield(L, -2, "__index");
   LuaDLL.lua_setglobal(L, "mtpUILayout");
   LuaDLL.lua_pop(L, 1);
  }

  public static void SetMtLink(IntPtr L)
  {
   LuaDLL.lua_getglobal(L, "mtUILayout");
   LuaDLL.lua_getglobal(L, "mtpUIWidgetContainer");
   LuaDLL.lua_setmetatable(L, -2);

   LuaDLL.lua_newtable(L);
   LuaDLL.lua_pushstring(L, "UILayout");
   LuaDLL.lua_setfield(L, -2, "name");

   LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
   LuaDLL.lua_setfield(L, -2, "__gc");

   // build static table
   LuaDLL.lua_newtable(L);
   LuaDLL.lua_getglobal(L, "createcstable");
   LuaDLL.lua_pushvalue(L, -4);
   LuaDLL.lua_pushvalue(L, -4);
   LuaDLL.lua_pushvalue(L, -4);
   // createcstable receives mtUILayout, the table holding name and __gc, and the empty static
   // table, and its results are discarded; the static table then becomes the metatable of the
   // table published as UILayout.
   LuaDLL.lua_pcall(L, 3, 0, 0);
   LuaDLL.lua_setmetatable(L, -2);

   LuaDLL.lua_setglobal(L, "UILayout");
   LuaDLL.lua_pop(L, 1);
  }
 }
}
