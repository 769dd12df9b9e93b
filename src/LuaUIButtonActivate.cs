/*
 * Exposes the target and state members of UIButtonActivate to Lua as C callbacks that read the
 * object from stack slot 1 and the new value from slot 2. Register builds a table of these
 * accessors and publishes it as global mtUIButtonActivate. It also publishes mtpUIButtonActivate,
 * whose __index points at that table. SetMtLink must run afterwards, since it reads
 * mtUIButtonActivate back, chains it to mtpMonoBehaviour and publishes the global
 * UIButtonActivate.
 */
namespace LuaInterface
{
   using System;
   using System.Collections.Generic;
   public class LuaUIButtonActivate
   {
      /// <summary>
      /// This is the same dictionary instance as LuaStatic.objs, keyed by a userdata address as a
      /// long; get_isnil looks objects up here.
      /// </summary>
      public static readonly Dictionary<long, object> objs = LuaStatic.objs;
      [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
      public static int get_target(IntPtr L)
      {
         // A missing object or one of another type both yield null and raise a Lua error.
         UIButtonActivate o = Funcs.GetObj(L, 1) as UIButtonActivate;
         if (o == null)
         {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
         }
         if (o.target == null)
         {
            // With no target, an empty type name is passed.
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
         }
         else
         {
            LuaStatic.addGameObject2Lua(L, o.target, "GameObject");
         }

         return 1;
      }

      [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
      public static int set_target(IntPtr L)
      {
         UIButtonActivate o = Funcs.GetObj(L, 1) as UIButtonActivate;
         if (o == null)
         {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
         }

         // Passing nil clears the target; any other value is cast to GameObject, so a
         // non-GameObject throws InvalidCastException.
         if (!LuaDLL.lua_isnil(L, 2))
         {
            o.target = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
         }
         else
         {
            o.target = null;
         }

         return 0;
      }

      [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
      public static int get_state(IntPtr L)
      {
         UIButtonActivate o = Funcs.GetObj(L, 1) as UIButtonActivate;
         if (o == null)
         {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
         }

         LuaDLL.lua_pushboolean(L, o.state);
         return 1;
      }

      [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
      public static int set_state(IntPtr L)
      {
         UIButtonActivate o = Funcs.GetObj(L, 1) as UIButtonActivate;
         if (o == null)
         {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
         }

         // This uses Lua truthiness: only nil and false give false, so passing 0 sets state to
         // true.
         o.state = LuaDLL.lua_toboolean(L, 2);
         return 0;
      }

      [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
      public static int get_isnil(IntPtr L)
      {
         IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
         UIButtonActivate o = null;
         object obj = null;
         // An address not present in objs is reported as nil (true).
         if (objs.TryGetValue(ptr.ToInt64(), out obj))
         {
            o = (UIButtonActivate)obj;
            LuaDLL.lua_pushboolean(L, o == null);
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
         LuaDLL.lua_pushstdcallcfunction(L, get_target);
         LuaDLL.lua_setfield(L, -2, "get_target");

         LuaDLL.lua_pushstdcallcfunction(L, set_target);
         LuaDLL.lua_setfield(L, -2, "set_target");

         LuaDLL.lua_pushstdcallcfunction(L, get_state);
         LuaDLL.lua_setfield(L, -2, "get_state");

         LuaDLL.lua_pushstdcallcfunction(L, set_state);
         LuaDLL.lua_setfield(L, -2, "set_state");

         LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
         LuaDLL.lua_setfield(L, -2, "get_isnil");

         LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
         LuaDLL.lua_setfield(L, -2, "unbind");

         // The copy is consumed by setglobal, leaving the accessor table on the stack for the
         // __index step below.
         LuaDLL.lua_pushvalue(L, -1);
         LuaDLL.lua_setglobal(L, "mtUIButtonActivate");

         LuaDLL.lua_newtable(L);
         LuaDLL.lua_pushvalue(L, -2);
         LuaDLL.lua_setfield(L, -2, "__index");
         LuaDLL.lua_setglobal(L, "mtpUIButtonActivate");

         // This pops the accessor table, leaving the stack as it was on entry.
         LuaDLL.lua_pop(L, 1);
      }

      public static void SetMtLink(IntPtr L)
      {
         LuaDLL.lua_getglobal(L, "mtUIButtonActivate");
         LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
         // Setting mtpMonoBehaviour as the metatable makes lookups missing here fall through to
         // the MonoBehaviour members.
         LuaDLL.lua_setmetatable(L, -2);

         LuaDLL.lua_newtable(L);
         LuaDLL.lua_pushstring(L, "UIButtonActivate");
         LuaDLL.lua_setfield(L, -2, "name");

         LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
         LuaDLL.lua_setfield(L, -2, "__gc");

         LuaDLL.lua_newtable(L);
         // Each pushvalue(-4) reaches one slot deeper as the stack grows, so createcstable
         // receives mtUIButtonActivate, the info table and the new table, and its results are
         // discarded.
         LuaDLL.lua_getglobal(L, "createcstable");
         LuaDLL.lua_pushvalue(L, -4);
         LuaDLL.lua_pushvalue(L, -4);
         LuaDLL.lua_pushvalue(L, -4);
         LuaDLL.lua_pcall(L, 3, 0, 0);
         // The new table becomes the metatable of the info table, which is then stored as global
         // UIButtonActivate.
         LuaDLL.lua_setmetatable(L, -2);

         LuaDLL.lua_setglobal(L, "UIButtonActivate");
         LuaDLL.lua_pop(L, 1);
      }
   }
}
