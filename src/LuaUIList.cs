/*
 * Binds UIList to Lua in the same pattern: one native callback per property getter, setter and
 * method, each resolving the UIList from stack slot 1 and raising a Lua error with a traceback
 * when it cannot. Getters push one value and return 1, while setters and methods read argument 2
 * onward and return 0. Register publishes the callback table as mtUIList and its __index proxy as
 * mtpUIList. SetMtLink makes mtpUILayout the metatable of mtUIList, so names missing here fall
 * through to the UILayout bindings, and it publishes the global UIList table.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace LuaInterface
{
 public class LuaUIList
 {
  public LuaUIList() { }

  /// <summary>
  /// This is the same dictionary instance as LuaStatic.objs, keyed by the userdata address of each
  /// bound object.
  /// </summary>
  public static readonly Dictionary<long, object> objs = LuaStatic.objs;

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_repositionNow(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   // lua_toboolean gives false only for nil and false, so a missing argument 2 clears the flag.
   self.repositionNow = LuaDLL.lua_toboolean(L, 2);
   return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_children(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   // Builds a 1-based array by pushing each element and then its index; lua_insert swaps them so
   // that settable at -3 stores table[index] = element. For children A, null, B, the null child
   // still consumes index 2 and is passed to addGameObject2Lua with an empty type name.
   int index = 0;
   LuaDLL.lua_newtable(L);
   GameObject obj;
   foreach (var item in self.children)
   {
    obj = item;
    if (obj == null)
    {
     LuaStatic.addGameObject2Lua(L, null, string.Empty);
    }
    else
    {
     LuaStatic.addGameObject2Lua(L, obj, "GameObject");
    }
    index++;
    LuaDLL.lua_pushnumber(L, index);
    LuaDLL.lua_insert(L, -2);
    LuaDLL.lua_settable(L, -3);
   }
   return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_columns(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   LuaDLL.lua_pushinteger(L, self.columns);
   return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_columns(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   // A non-numeric argument reads as 0 through lua_tointeger.
   self.columns = LuaDLL.lua_tointeger(L, 2);
   return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_direction(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   // The enum is pushed as its underlying integer.
   LuaDLL.lua_pushinteger(L, (int)self.direction);
   return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_direction(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   // The integer is cast straight to UIList.Direction without a range check, so any number is
   // stored as is.
   self.direction = (UIList.Direction)LuaDLL.lua_tointeger(L, 2);
   return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_template(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   if (self.template == null)
   {
    LuaStatic.addGameObject2Lua(L, null, string.Empty);
   }
   else
   {
    LuaStatic.addGameObject2Lua(L, self.template, "GameObject");
   }
   return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_template(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   // A nil argument clears the template; any other value goes through a direct cast, which throws
   // for a bound object that is not a GameObject.
   if (!LuaDLL.lua_isnil(L, 2))
   {
    self.template = (GameObject)Funcs.GetObj(L, 2);
   }
   else
   {
    self.template = null;
   }
   return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_itemCount(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   LuaDLL.lua_pushinteger(L, self.itemCount);
   return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_itemCount(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   self.itemCount = LuaDLL.lua_tointeger(L, 2);
   return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_renameControl(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   LuaDLL.lua_pushboolean(L, self.renameControl);
   return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_renameControl(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   self.renameControl = LuaDLL.lua_toboolean(L, 2);
   return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_keepWithinPanel(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   LuaDLL.lua_pushboolean(L, self.keepWithinPanel);
   return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_keepWithinPanel(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   self.keepWithinPanel = LuaDLL.lua_toboolean(L, 2);
   return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_padding(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   LuaStatic.WriteVector2ToLua(L, self.padding);
   return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int set_padding(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   Vector2 padding = default(Vector2);
   // The default value is overwritten at once by the Vector2 that ReadVector2FromLua reads from
   // argument 2.
   padding = LuaStatic.ReadVector2FromLua(L, 2);
   self.padding = padding;
   return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int Resize(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   // Resize and Reposition forward straight to UIList and take no arguments beyond self.
   self.Resize();
   return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int Reposition(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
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
  public static int DragToMakeVisible(IntPtr L)
  {
   UIList self = Funcs.GetObj(L, 1) as UIList;
   if (self == null)
   {
    LuaStatic.traceback(L, "nullobj call");
    LuaDLL.lua_error(L);
    return 1;
   }
   // Argument 2 is read as an integer and argument 3 as a number narrowed to float, matching the
   // two parameters passed to UIList.DragToMakeVisible.
   int arg0 = 0;
   arg0 = LuaDLL.lua_tointeger(L, 2);
   float arg1 = 0;
   arg1 = (float)LuaDLL.lua_tonumber(L, 3);
   self.DragToMakeVisible(arg0, (float)arg1);
   return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  public static int get_isnil(IntPtr L)
  {
   IntPtr p = LuaDLL.lua_touserdata(L, 1);
   UIList self = null;
   object o = null;
   // Looks the userdata address up in objs: a missing key or a null entry reports true, and a
   // stored object that is not a UIList makes the cast throw.
   if (objs.TryGetValue(p.ToInt64(), out o))
   {
    self = (UIList)o;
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
   // Each callback is stored under its C# name, so Lua sees get_ and set_ functions rather than
   // fields, and unbind maps to LuaStatic.removeGameObjectFrameCache.
   LuaDLL.lua_newtable(L);
   LuaDLL.lua_pushstdcallcfunction(L, set_repositionNow);
   LuaDLL.lua_setfield(L, -2, "set_repositionNow");
   LuaDLL.lua_pushstdcallcfunction(L, get_children);
   LuaDLL.lua_setfield(L, -2, "get_children");
   LuaDLL.lua_pushstdcallcfunction(L, get_columns);
   LuaDLL.lua_setfield(L, -2, "get_columns");
   LuaDLL.lua_pushstdcallcfunction(L, set_columns);
   LuaDLL.lua_setfield(L, -2, "set_columns");
   LuaDLL.lua_pushstdcallcfunction(L, get_direction);
   LuaDLL.lua_setfield(L, -2, "get_direction");
   LuaDLL.lua_pushstdcallcfunction(L, set_direction);
   LuaDLL.lua_setfield(L, -2, "set_direction");
   LuaDLL.lua_pushstdcallcfunction(L, get_template);
   LuaDLL.lua_setfield(L, -2, "get_template");
   LuaDLL.lua_pushstdcallcfunction(L, set_template);
   LuaDLL.lua_setfield(L, -2, "set_template");
   LuaDLL.lua_pushstdcallcfunction(L, get_itemCount);
   LuaDLL.lua_setfield(L, -2, "get_itemCount");
   LuaDLL.lua_pushstdcallcfunction(L, set_itemCount);
   LuaDLL.lua_setfield(L, -2, "set_itemCount");
   LuaDLL.lua_pushstdcallcfunction(L, get_renameControl);
   LuaDLL.lua_setfield(L, -2, "get_renameControl");
   LuaDLL.lua_pushstdcallcfunction(L, set_renameControl);
   LuaDLL.lua_setfield(L, -2, "set_renameControl");
   LuaDLL.lua_pushstdcallcfunction(L, get_keepWithinPanel);
   LuaDLL.lua_setfield(L, -2, "get_keepWithinPanel");
   LuaDLL.lua_pushstdcallcfunction(L, set_keepWithinPanel);
   LuaDLL.lua_setfield(L, -2, "set_keepWithinPanel");
   LuaDLL.lua_pushstdcallcfunction(L, get_padding);
   LuaDLL.lua_setfield(L, -2, "get_padding");
   LuaDLL.lua_pushstdcallcfunction(L, set_padding);
   LuaDLL.lua_setfield(L, -2, "set_padding");
   LuaDLL.lua_pushstdcallcfunction(L, Resize);
   LuaDLL.lua_setfield(L, -2, "Resize");
   LuaDLL.lua_pushstdcallcfunction(L, Reposition);
   LuaDLL.lua_setfield(L, -2, "Reposition");
   LuaDLL.lua_pushstdcallcfunction(L, DragToMakeVisible);
   LuaDLL.lua_setfield(L, -2, "DragToMakeVisible");
   LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
   LuaDLL.lua_setfield(L, -2, "get_isnil");
   LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
   LuaDLL.lua_setfield(L, -2, "unbind");
   // The copy keeps the method table on the stack after setglobal pops one reference, so it can
   // become the __index of mtpUIList.
   LuaDLL.lua_pushvalue(L, -1);
   LuaDLL.lua_setglobal(L, "mtUIList");

   LuaDLL.lua_newtable(L);
   LuaDLL.lua_pushvalue(L, -2);
   LuaDLL.lua_setfield(L, -2, "__index");
   LuaDLL.lua_setglobal(L, "mtpUIList");
   // Pops the method table, leaving the stack as it was on entry.
   LuaDLL.lua_pop(L, 1);
  }

  public static void SetMtLink(IntPtr L)
  {
   // Needs mtpUILayout from LuaUILayout.Register; it indexes mtUILayout, which
   // LuaUILayout.SetMtLink links further to mtpUIWidgetContainer.
   LuaDLL.lua_getglobal(L, "mtUIList");
   LuaDLL.lua_getglobal(L, "mtpUILayout");
   LuaDLL.lua_setmetatable(L, -2);

   // The stack is now just mtUIList; this new table carries the type name and the __gc hook and is
   // later published as the global UIList.
   LuaDLL.lua_newtable(L);
   LuaDLL.lua_pushstring(L, "UIList");
   LuaDLL.lua_setfield(L, -2, "name");

   LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
   LuaDLL.lua_setfield(L, -2, "__gc");

   // build static table
   LuaDLL.lua_newtable(L);
   // With mtUIList, the named table, the static table and createcstable on the stack, each
   // pushvalue at -4 copies the next of the three tables, so the call receives them in that order
   // and asks for no results.
   LuaDLL.lua_getglobal(L, "createcstable");
   LuaDLL.lua_pushvalue(L, -4);
   LuaDLL.lua_pushvalue(L, -4);
   LuaDLL.lua_pushvalue(L, -4);
   LuaDLL.lua_pcall(L, 3, 0, 0);
   // Pops the static table and sets it as the metatable of the named table.
   LuaDLL.lua_setmetatable(L, -2);

   LuaDLL.lua_setglobal(L, "UIList");
   // Removes mtUIList, restoring the stack.
   LuaDLL.lua_pop(L, 1);
  }
 }
}
