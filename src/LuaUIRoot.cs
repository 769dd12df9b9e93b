/*
 * Exposes a UIRoot component to Lua as C callbacks that read and write its scaling settings and
 * report its derived active height and pixel size adjustment. It also forwards the static
 * GetPixelSizeAdjustment and Broadcast calls. Instance callbacks expect the component in Lua stack
 * slot 1 and raise a Lua error when it is missing or of another type; static ones read their
 * arguments starting at slot 1. Register publishes the callbacks as the globals mtUIRoot and
 * mtpUIRoot. SetMtLink must follow it: it chains mtUIRoot under mtpMonoBehaviour and creates the
 * UIRoot global.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
public class LuaUIRoot
{
   public LuaUIRoot()
   {
   }

   /// <summary>
   /// This shares its dictionary instance with LuaStatic.objs, keyed by userdata address, so
   /// get_isnil sees the same registrations as every other wrapper that aliases it.
   /// </summary>
   public static readonly Dictionary<long, object> objs = LuaStatic.objs;

   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_scalingStyle(IntPtr L)
   {
      // Any value in slot 1 that is not a UIRoot becomes null through as and is reported with a
      // traceback before lua_error raises it.
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      // The enum goes to Lua as its underlying integer, so a member whose value is 2 reads back as
      // 2.
      LuaDLL.lua_pushinteger(L, (int)obj.scalingStyle);
      return 1;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int set_scalingStyle(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      // C# enum casts do not check range, so any integer Lua passes is stored as-is, whether or
      // not it names a Scaling member.
      obj.scalingStyle = (UIRoot.Scaling)LuaDLL.lua_tointeger(L, 2);
      return 0;
   }

   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_manualHeight(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      LuaDLL.lua_pushinteger(L, obj.manualHeight);
      return 1;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int set_manualHeight(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      // lua_tointeger yields 0 for a value Lua cannot convert to a number, so a non-numeric
      // argument sets the height to 0.
      obj.manualHeight = LuaDLL.lua_tointeger(L, 2);
      return 0;
   }

   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_minimumHeight(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      LuaDLL.lua_pushinteger(L, obj.minimumHeight);
      return 1;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int set_minimumHeight(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      obj.minimumHeight = LuaDLL.lua_tointeger(L, 2);
      return 0;
   }

   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_maximumHeight(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      LuaDLL.lua_pushinteger(L, obj.maximumHeight);
      return 1;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int set_maximumHeight(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      obj.maximumHeight = LuaDLL.lua_tointeger(L, 2);
      return 0;
   }

   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_adjustByDPI(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      LuaDLL.lua_pushboolean(L, obj.adjustByDPI);
      return 1;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int set_adjustByDPI(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      // Only nil and false store false; any other Lua value, including 0, enables DPI adjustment.
      obj.adjustByDPI = LuaDLL.lua_toboolean(L, 2);
      return 0;
   }

   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_shrinkPortraitUI(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      LuaDLL.lua_pushboolean(L, obj.shrinkPortraitUI);
      return 1;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int set_shrinkPortraitUI(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      // This follows the same truthiness rule as adjustByDPI: nil and false disable the flag, and
      // everything else enables it.
      obj.shrinkPortraitUI = LuaDLL.lua_toboolean(L, 2);
      return 0;
   }

   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_activeHeight(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      // activeHeight has only this getter, and no setter is registered for it in Register.
      LuaDLL.lua_pushinteger(L, obj.activeHeight);
      return 1;
   }

   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_pixelSizeAdjustment(IntPtr L)
   {
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      // The float is widened to a Lua number. pixelSizeAdjustment, like activeHeight, is read-only
      // from Lua.
      LuaDLL.lua_pushnumber(L, obj.pixelSizeAdjustment);
      return 1;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int GetPixelSizeAdjustment_GameObject(IntPtr L)
   {
      // This static overload takes no component, so its GameObject comes from slot 1 rather than
      // slot 2.
      UnityEngine.GameObject arg0 = null;
      if (!LuaDLL.lua_isnil(L, 1))
      {
         arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
      }
      else
      {
         arg0 = null;
      }
      // A nil argument reaches UIRoot.GetPixelSizeAdjustment as a null GameObject.
      float o = UIRoot.GetPixelSizeAdjustment(arg0);
      LuaDLL.lua_pushnumber(L, o);
      return 1;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int GetPixelSizeAdjustment_int(IntPtr L)
   {
      // This instance overload needs the component in slot 1 and the integer in slot 2. Lua has no
      // overloading, so each variant is registered under its own suffixed name.
      UIRoot obj = Funcs.GetObj(L, 1) as UIRoot;
      if (obj == null)
      {
         LuaStatic.traceback(L, "nullobj call");
         LuaDLL.lua_error(L);
         return 1;
      }
      int arg0 = 0;
      arg0 = LuaDLL.lua_tointeger(L, 2);
      float o = obj.GetPixelSizeAdjustment(arg0);
      LuaDLL.lua_pushnumber(L, o);
      return 1;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int Broadcast_string(IntPtr L)
   {
      string arg0 = null;
      // Broadcast is static, so the message name is read from slot 1 with no component argument.
      arg0 = LuaDLL.lua_tostring(L, 1);
      UIRoot.Broadcast(arg0);
      return 0;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int Broadcast_string_object(IntPtr L)
   {
      string arg0 = null;
      arg0 = LuaDLL.lua_tostring(L, 1);
      object arg1 = null;
      // The optional parameter is passed through as whatever GetObj returns for slot 2, with nil
      // mapped to null.
      if (!LuaDLL.lua_isnil(L, 2))
      {
         arg1 = Funcs.GetObj(L, 2);
      }
      else
      {
         arg1 = null;
      }
      UIRoot.Broadcast(arg0, arg1);
      return 0;
   }
   [MonoPInvokeCallback(typeof(LuaCSFunction))]
   public static int get_isnil(IntPtr L)
   {
      System.IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
      UIRoot obj = null;
      object o = null;
      // The raw userdata address in slot 1 is the lookup key. Any address not registered in objs
      // reports true.
      if (objs.TryGetValue(ptr.ToInt64(), out o))
      {
         obj = (UIRoot)o;
         // A registered entry is cast to UIRoot, so it reports nil only when the stored object
         // compares equal to null.
         LuaDLL.lua_pushboolean(L, obj==null);
      }
      else
      {
         LuaDLL.lua_pushboolean(L, true);
      }
      return 1;
   }
   public static void Register(IntPtr L)
   {
      // Each pushstdcallcfunction/setfield pair stores one callback in this table under its Lua
      // name.
      LuaDLL.lua_newtable(L);
      LuaDLL.lua_pushstdcallcfunction(L, get_scalingStyle);
      LuaDLL.lua_setfield(L, -2, "get_scalingStyle");
      LuaDLL.lua_pushstdcallcfunction(L, set_scalingStyle);
      LuaDLL.lua_setfield(L, -2, "set_scalingStyle");
      LuaDLL.lua_pushstdcallcfunction(L, get_manualHeight);
      LuaDLL.lua_setfield(L, -2, "get_manualHeight");
      LuaDLL.lua_pushstdcallcfunction(L, set_manualHeight);
      LuaDLL.lua_setfield(L, -2, "set_manualHeight");
      LuaDLL.lua_pushstdcallcfunction(L, get_minimumHeight);
      LuaDLL.lua_setfield(L, -2, "get_minimumHeight");
      LuaDLL.lua_pushstdcallcfunction(L, set_minimumHeight);
      LuaDLL.lua_setfield(L, -2, "set_minimumHeight");
      LuaDLL.lua_pushstdcallcfunction(L, get_maximumHeight);
      LuaDLL.lua_setfield(L, -2, "get_maximumHeight");
      LuaDLL.lua_pushstdcallcfunction(L, set_maximumHeight);
      LuaDLL.lua_setfield(L, -2, "set_maximumHeight");
      LuaDLL.lua_pushstdcallcfunction(L, get_adjustByDPI);
      LuaDLL.lua_setfield(L, -2, "get_adjustByDPI");
      LuaDLL.lua_pushstdcallcfunction(L, set_adjustByDPI);
      LuaDLL.lua_setfield(L, -2, "set_adjustByDPI");
      LuaDLL.lua_pushstdcallcfunction(L, get_shrinkPortraitUI);
      LuaDLL.lua_setfield(L, -2, "get_shrinkPortraitUI");
      LuaDLL.lua_pushstdcallcfunction(L, set_shrinkPortraitUI);
      LuaDLL.lua_setfield(L, -2, "set_shrinkPortraitUI");
      LuaDLL.lua_pushstdcallcfunction(L, get_activeHeight);
      LuaDLL.lua_setfield(L, -2, "get_activeHeight");
      LuaDLL.lua_pushstdcallcfunction(L, get_pixelSizeAdjustment);
      LuaDLL.lua_setfield(L, -2, "get_pixelSizeAdjustment");
      // Both GetPixelSizeAdjustment overloads and both Broadcast overloads are entered under
      // distinct names, so the Lua caller picks the variant by name.
      LuaDLL.lua_pushstdcallcfunction(L, GetPixelSizeAdjustment_GameObject);
      LuaDLL.lua_setfield(L, -2, "GetPixelSizeAdjustment_GameObject");
      LuaDLL.lua_pushstdcallcfunction(L, GetPixelSizeAdjustment_int);
      LuaDLL.lua_setfield(L, -2, "GetPixelSizeAdjustment_int");
      LuaDLL.lua_pushstdcallcfunction(L, Broadcast_string);
      LuaDLL.lua_setfield(L, -2, "Broadcast_string");
      LuaDLL.lua_pushstdcallcfunction(L, Broadcast_string_object);
      LuaDLL.lua_setfield(L, -2, "Broadcast_string_object");
      LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
      LuaDLL.lua_setfield(L, -2, "get_isnil");
      // unbind is mapped to the shared LuaStatic.removeGameObjectFrameCache rather than to a
      // UIRoot-specific callback.
      LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
      LuaDLL.lua_setfield(L, -2, "unbind");
      // The copy survives setglobal's pop and becomes the __index of mtpUIRoot. The pop at the end
      // removes the original table.
      LuaDLL.lua_pushvalue(L, -1);
      LuaDLL.lua_setglobal(L, "mtUIRoot");
      LuaDLL.lua_newtable(L);
      LuaDLL.lua_pushvalue(L, -2);
      LuaDLL.lua_setfield(L, -2, "__index");
      LuaDLL.lua_setglobal(L, "mtpUIRoot");
      LuaDLL.lua_pop(L, 1);
   }
   public static void SetMtLink(IntPtr L)
   {
      // Register must already have created mtUIRoot. Setting mtpMonoBehaviour as its metatable
      // routes keys missing from mtUIRoot through that table's __index.
      LuaDLL.lua_getglobal(L, "mtUIRoot");
      LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
      LuaDLL.lua_setmetatable(L, -2);
      // This table carries the type name and the __gc handler, and it is stored below as the
      // global UIRoot.
      LuaDLL.lua_newtable(L);
      LuaDLL.lua_pushstring(L, "UIRoot");
      LuaDLL.lua_setfield(L, -2, "name");
      LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
      LuaDLL.lua_setfield(L, -2, "__gc");
      // With mtUIRoot, the name/__gc table and this new table on the stack, each pushvalue(-4)
      // copies the next of the three, so createcstable gets them in that order. pcall then
      // consumes the function and its three arguments.
      LuaDLL.lua_newtable(L);
      LuaDLL.lua_getglobal(L, "createcstable");
      LuaDLL.lua_pushvalue(L, -4);
      LuaDLL.lua_pushvalue(L, -4);
      LuaDLL.lua_pushvalue(L, -4);
      LuaDLL.lua_pcall(L, 3, 0, 0);
      // The table filled by createcstable becomes the metatable of the UIRoot global. The last pop
      // drops mtUIRoot so the stack ends as it started.
      LuaDLL.lua_setmetatable(L, -2);
      LuaDLL.lua_setglobal(L, "UIRoot");
      LuaDLL.lua_pop(L, 1);
   }
}
}
