/*
 * Exposes a UIResizedSnap component to Lua as C callbacks that read and write its container and
 * runOnlyOnce values, run its Reposition, and report whether a Lua handle still maps to a
 * component. Each instance callback takes the component from Lua stack slot 1. Register publishes
 * the callbacks as the globals mtUIResizedSnap and mtpUIResizedSnap. SetMtLink must run after it:
 * it chains that table under mtpMonoBehaviour and creates the UIResizedSnap global.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
public class LuaUIResizedSnap
{
    public LuaUIResizedSnap()
   {
   }

   /// <summary>
   /// This is the same dictionary instance as LuaStatic.objs, keyed by a userdata address stored as
   /// a long; get_isnil reads it directly.
   /// </summary>
   public static readonly Dictionary<long, object> objs = LuaStatic.objs;

   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_container(IntPtr L)
   {
      // The as cast turns any object that is not a UIResizedSnap into null, so a wrong type and a
      // missing object both take the error path below.
      UIResizedSnap obj = Funcs.GetObj(L, 1) as UIResizedSnap;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         // lua_error raises the traceback message as a Lua error, so the return after it is not
         // meant to be reached.
         LuaDLL.lua_error(L);
         return 1;
      }
      if (obj.container == null)
      {
         // A null container is still passed to addGameObject2Lua, with an empty type name, so the
         // getter pushes one value in both branches to match its return of 1.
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
      UIResizedSnap obj = Funcs.GetObj(L, 1) as UIResizedSnap;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      // Lua nil clears the field. Any other value goes through a hard cast, which throws if GetObj
      // yields something other than a GameObject.
      if (!LuaDLL.lua_isnil(L, 2))
      {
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
      UIResizedSnap obj = Funcs.GetObj(L, 1) as UIResizedSnap;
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
      UIResizedSnap obj = Funcs.GetObj(L, 1) as UIResizedSnap;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      // Lua truthiness applies: only nil and false store false, while 0 or an empty string store
      // true.
      obj.runOnlyOnce = LuaDLL.lua_toboolean(L, 2);
      return 0;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int Reposition(IntPtr L)
   {
      UIResizedSnap obj = Funcs.GetObj(L, 1) as UIResizedSnap;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      obj.Reposition();
      return 0;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_isnil(IntPtr L)
   {
      System.IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
      UIResizedSnap obj = null;
      object o = null;
      // A userdata whose address is not in objs counts as nil, so an unknown handle reports true
      // rather than raising an error.
      if (objs.TryGetValue(ptr.ToInt64(), out o))
      {
         obj = (UIResizedSnap)o;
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
      // setglobal pops the value it stores, so the table is duplicated first. The original stays
      // on the stack as the __index of mtpUIResizedSnap until the final pop removes it.
      LuaDLL.lua_pushvalue(L, -1);
      LuaDLL.lua_setglobal(L, "mtUIResizedSnap");
      LuaDLL.lua_newtable(L);
      LuaDLL.lua_pushvalue(L, -2);
      LuaDLL.lua_setfield(L, -2, "__index");
      LuaDLL.lua_setglobal(L, "mtpUIResizedSnap");
      LuaDLL.lua_pop(L, 1);
   }
   public static void SetMtLink(IntPtr L)
   {
      // This needs Register to have run and mtpMonoBehaviour to exist. Keys missing from
      // mtUIResizedSnap are then looked up through the __index of mtpMonoBehaviour.
      LuaDLL.lua_getglobal(L, "mtUIResizedSnap");
      LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
      LuaDLL.lua_setmetatable(L, -2);
      LuaDLL.lua_newtable(L);
      LuaDLL.lua_pushstring(L, "UIResizedSnap");
      LuaDLL.lua_setfield(L, -2, "name");
      LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
      LuaDLL.lua_setfield(L, -2, "__gc");
      // The stack now holds mtUIResizedSnap, the name/__gc table and this new table. Each
      // pushvalue(-4) copies the next of those three, so createcstable receives them in that
      // order.
      LuaDLL.lua_newtable(L);
      LuaDLL.lua_getglobal(L, "createcstable");
      LuaDLL.lua_pushvalue(L, -4);
      LuaDLL.lua_pushvalue(L, -4);
      LuaDLL.lua_pushvalue(L, -4);
      LuaDLL.lua_pcall(L, 3, 0, 0);
      // The new table becomes the metatable of the name/__gc table, which is stored as the global
      // UIResizedSnap. The last pop drops mtUIResizedSnap and leaves the stack balanced.
      LuaDLL.lua_setmetatable(L, -2);
      LuaDLL.lua_setglobal(L, "UIResizedSnap");
      LuaDLL.lua_pop(L, 1);
   }
}
}
