/*
 * Exposes a UIScaledSnap component to Lua as C callbacks that read and write its container and
 * runOnlyOnce values, call its Reposition, and check whether a Lua handle still maps to a live
 * entry. Register builds the callback table and stores it as mtUIScaledSnap, with mtpUIScaledSnap
 * using it as __index. SetMtLink depends on that global: it sets mtpMonoBehaviour as the table's
 * metatable and builds the UIScaledSnap global.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
public class LuaUIScaledSnap
{
    public LuaUIScaledSnap()
   {
   }

   /// <summary>
   /// This refers to the dictionary object held by LuaStatic.objs, with userdata addresses as long
   /// keys.
   /// </summary>
   public static readonly Dictionary<long, object> objs = LuaStatic.objs;

   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_container(IntPtr L)
   {
      // Both a missing object and one of another type yield null here, and either case raises a
      // Lua error with a traceback.
      UIScaledSnap obj = Funcs.GetObj(L, 1) as UIScaledSnap;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      // The null branch still pushes a value through addGameObject2Lua, with an empty type name,
      // so Lua always gets one result.
      if (obj.container == null)
      {
         LuaStatic.addGameObject2Lua(L, null, string.Empty);
      }
      else
      {
         LuaStatic.addGameObject2Lua(L, obj.container, "GameObject");
      }
      return 1;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int set_container(IntPtr L)
   {
      UIScaledSnap obj = Funcs.GetObj(L, 1) as UIScaledSnap;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      if (!LuaDLL.lua_isnil(L, 2))
      {
         // This hard cast throws for a non-GameObject argument; only nil takes the null branch.
         obj.container = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
      }
      else
      {
         obj.container = null;
      }

      return 0;
   }

   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_runOnlyOnce(IntPtr L)
   {
      UIScaledSnap obj = Funcs.GetObj(L, 1) as UIScaledSnap;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      LuaDLL.lua_pushboolean(L, obj.runOnlyOnce);
      return 1;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int set_runOnlyOnce(IntPtr L)
   {
      UIScaledSnap obj = Funcs.GetObj(L, 1) as UIScaledSnap;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      // Lua truthiness decides the stored flag: nil and false give false, and every other value
      // gives true.
      obj.runOnlyOnce = LuaDLL.lua_toboolean(L, 2);
      return 0;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int Reposition(IntPtr L)
   {
      UIScaledSnap obj = Funcs.GetObj(L, 1) as UIScaledSnap;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      // The call runs on the component immediately, and nothing is pushed back, hence the return
      // of 0.
      obj.Reposition();
      return 0;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_isnil(IntPtr L)
   {
      System.IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
      UIScaledSnap obj = null;
      object o = null;
      // If the userdata address has no entry in objs, the handle counts as nil and true is pushed.
      if (objs.TryGetValue(ptr.ToInt64(), out o))
      {
         obj = (UIScaledSnap)o;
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
      LuaDLL.lua_pushstdcallcfunction(L, get_container);
      LuaDLL.lua_setfield(L, -2, "get_container");
      LuaDLL.lua_pushstdcallcfunction(L, set_container);
      LuaDLL.lua_setfield(L, -2, "set_container");
      LuaDLL.lua_pushstdcallcfunction(L, get_runOnlyOnce);
      LuaDLL.lua_setfield(L, -2, "get_runOnlyOnce");
      LuaDLL.lua_pushstdcallcfunction(L, set_runOnlyOnce);
      LuaDLL.lua_setfield(L, -2, "set_runOnlyOnce");
      LuaDLL.lua_pushstdcallcfunction(L, Reposition);
      LuaDLL.lua_setfield(L, -2, "Reposition");
      LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
      LuaDLL.lua_setfield(L, -2, "get_isnil");
      LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
      LuaDLL.lua_setfield(L, -2, "unbind");
      // setglobal pops its value, so the table is duplicated first and then used as __index of
      // mtpUIScaledSnap. The final pop removes the remaining copy.
      LuaDLL.lua_pushvalue(L, -1);
      LuaDLL.lua_setglobal(L, "mtUIScaledSnap");
      LuaDLL.lua_newtable(L);
      LuaDLL.lua_pushvalue(L, -2);
      LuaDLL.lua_setfield(L, -2, "__index");
      LuaDLL.lua_setglobal(L, "mtpUIScaledSnap");
      LuaDLL.lua_pop(L, 1);
   }
   public static void SetMtLink(IntPtr L)
   {
      // mtUIScaledSnap must already exist from Register. After this, keys it lacks are resolved
      // through the __index of mtpMonoBehaviour.
      LuaDLL.lua_getglobal(L, "mtUIScaledSnap");
      LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
      LuaDLL.lua_setmetatable(L, -2);
      LuaDLL.lua_newtable(L);
      LuaDLL.lua_pushstring(L, "UIScaledSnap");
      LuaDLL.lua_setfield(L, -2, "name");
      LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
      LuaDLL.lua_setfield(L, -2, "__gc");
      LuaDLL.lua_newtable(L);
      LuaDLL.lua_getglobal(L, "createcstable");
      // Each pushvalue(-4) copies, in turn, mtUIScaledSnap, the name/__gc table and the empty
      // table as the three createcstable arguments.
      LuaDLL.lua_pushvalue(L, -4);
      LuaDLL.lua_pushvalue(L, -4);
      LuaDLL.lua_pushvalue(L, -4);
      LuaDLL.lua_pcall(L, 3, 0, 0);
      // The filled table becomes the metatable of the name/__gc table, which is stored as the
      // global UIScaledSnap. The final pop drops mtUIScaledSnap.
      LuaDLL.lua_setmetatable(L, -2);
      LuaDLL.lua_setglobal(L, "UIScaledSnap");
      LuaDLL.lua_pop(L, 1);
   }
}
}
