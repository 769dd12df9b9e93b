/*
 * Exposes static UnityEngine.Screen properties and SetResolution to Lua as get_/set_ functions.
 * Booleans, integers and numbers cross over directly, while Resolution structs go through
 * LuaStatic.addGameObject2Lua under the type name Resolution. Setters read the new value at stack
 * index 1 because there is no instance argument. Register must run before SetMtLink: it publishes
 * the function table as mtScreen with the proxy mtpScreen, and SetMtLink then reads mtScreen to
 * build the global Screen table. Height, width, dpi, currentResolution and resolutions have
 * getters only, so Lua cannot assign them through these bindings.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaScreen
    {
        public LuaScreen()
        {
        }

        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        // 导出给Lua向lua添加新方法get_autorotateToLandscapeLeft
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_autorotateToLandscapeLeft(IntPtr L)
        {
            // Reads the live Unity value on every call; nothing is cached on the Lua side.
            LuaDLL.lua_pushboolean(L, UnityEngine.Screen.autorotateToLandscapeLeft);
            return 1;
        }

        // 导出给Lua向lua添加新方法set_autorotateToLandscapeLeft
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_autorotateToLandscapeLeft(IntPtr L)
        {
            // Lua truthiness applies: only nil and false give false, so 0 or an empty string turns
            // this autorotation on.
            UnityEngine.Screen.autorotateToLandscapeLeft = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }

        // 导出给Lua向lua添加新方法get_autorotateToLandscapeRight
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_autorotateToLandscapeRight(IntPtr L)
        {
            // Getter for landscape right; like the other getters it takes no arguments and pushes
            // one boolean.
            LuaDLL.lua_pushboolean(L, UnityEngine.Screen.autorotateToLandscapeRight);
            return 1;
        }

        // 导出给Lua向lua添加新方法set_autorotateToLandscapeRight
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_autorotateToLandscapeRight(IntPtr L)
        {
            // Same conversion as set_autorotateToLandscapeLeft; a missing argument reads as false
            // and so clears the flag.
            UnityEngine.Screen.autorotateToLandscapeRight = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }

        // 导出给Lua向lua添加新方法get_autorotateToPortrait
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_autorotateToPortrait(IntPtr L)
        {
            // Pushes the current portrait autorotation flag as a Lua boolean.
            LuaDLL.lua_pushboolean(L, UnityEngine.Screen.autorotateToPortrait);
            return 1;
        }

        // 导出给Lua向lua添加新方法set_autorotateToPortrait
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_autorotateToPortrait(IntPtr L)
        {
            // Any value other than nil or false enables portrait autorotation.
            UnityEngine.Screen.autorotateToPortrait = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }

        // 导出给Lua向lua添加新方法get_autorotateToPortraitUpsideDown
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_autorotateToPortraitUpsideDown(IntPtr L)
        {
            // Getter for upside-down portrait, read fresh from Screen on each call.
            LuaDLL.lua_pushboolean(L, UnityEngine.Screen.autorotateToPortraitUpsideDown);
            return 1;
        }

        // 导出给Lua向lua添加新方法set_autorotateToPortraitUpsideDown
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_autorotateToPortraitUpsideDown(IntPtr L)
        {
            // Same truthiness rule as the other autorotation setters.
            UnityEngine.Screen.autorotateToPortraitUpsideDown = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }

        // 导出给Lua向lua添加新方法get_currentResolution
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_currentResolution(IntPtr L)
        {

            // The struct is boxed under the name Resolution, the same name LuaResolution
            // registers; it is a snapshot, so calling set_width on it from Lua changes only the
            // stored copy in objs, not the display mode.
            LuaStatic.addGameObject2Lua(L, UnityEngine.Screen.currentResolution, "Resolution");
            return 1;
        }

        // 导出给Lua向lua添加新方法get_dpi
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_dpi(IntPtr L)
        {
            // Screen.dpi is a float and is widened to double for lua_pushnumber, so no precision
            // is lost.
            LuaDLL.lua_pushnumber(L, (double)UnityEngine.Screen.dpi);
            return 1;
        }

        // 导出给Lua向lua添加新方法get_fullScreen
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fullScreen(IntPtr L)
        {
            // Pushes whether the game is currently fullscreen.
            LuaDLL.lua_pushboolean(L, UnityEngine.Screen.fullScreen);
            return 1;
        }

        // 导出给Lua向lua添加新方法set_fullScreen
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fullScreen(IntPtr L)
        {
            // Assigns the Lua truthiness of argument 1; nil, false or no argument switch
            // fullscreen off.
            UnityEngine.Screen.fullScreen = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }

        // 导出给Lua向lua添加新方法get_height
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_height(IntPtr L)
        {
            // Read-only here: Register adds no set_height, so size changes go through
            // SetResolution.
            LuaDLL.lua_pushinteger(L, UnityEngine.Screen.height);
            return 1;
        }

        // 导出给Lua向lua添加新方法get_lockCursor
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_lockCursor(IntPtr L)
        {
            // Pushes the cursor lock flag as a boolean.
            LuaDLL.lua_pushboolean(L, UnityEngine.Screen.lockCursor);
            return 1;
        }

        // 导出给Lua向lua添加新方法set_lockCursor
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_lockCursor(IntPtr L)
        {
            // Same truthiness rule as the other boolean setters.
            UnityEngine.Screen.lockCursor = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }

        // 导出给Lua向lua添加新方法get_orientation
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_orientation(IntPtr L)
        {
            // The enum is sent as its underlying integer, so Lua compares against numeric values,
            // not names.
            LuaDLL.lua_pushinteger(L, (int)UnityEngine.Screen.orientation);
            return 1;
        }

        // 导出给Lua向lua添加新方法set_orientation
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_orientation(IntPtr L)
        {
            // C# casts any integer to ScreenOrientation without checking that it is a defined
            // member; a non-number reads as 0.
            UnityEngine.Screen.orientation = (UnityEngine.ScreenOrientation)LuaDLL.lua_tointeger(L, 1);
            return 0;
        }

        // 导出给Lua向lua添加新方法get_resolutions
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_resolutions(IntPtr L)
        {
            // Builds a 1-based Lua array: for three resolutions the keys are 1, 2 and 3, and with
            // none the table stays empty.
            int count = 0;
            LuaDLL.lua_newtable(L);
            foreach (var item in UnityEngine.Screen.resolutions)
            {
                // The stack is now table, value.
                LuaStatic.addGameObject2Lua(L, item, "Resolution");
                count++;
                LuaDLL.lua_pushnumber(L, count);
                // Pushing the key and inserting it under the value gives table, key, value, the
                // order settable(-3) needs; it stores table[key] = value and pops both, so the
                // table is back at -1 for the next item.
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            // Only the table remains above the arguments, and return 1 hands it to Lua.
            return 1;
        }

        // 导出给Lua向lua添加新方法get_showCursor
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_showCursor(IntPtr L)
        {
            // Pushes the cursor visibility flag as a boolean.
            LuaDLL.lua_pushboolean(L, UnityEngine.Screen.showCursor);
            return 1;
        }

        // 导出给Lua向lua添加新方法set_showCursor
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_showCursor(IntPtr L)
        {
            // Any value other than nil or false makes the cursor visible.
            UnityEngine.Screen.showCursor = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }

        // 导出给Lua向lua添加新方法get_sleepTimeout
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_sleepTimeout(IntPtr L)
        {
            // Passed as a plain integer, with no mapping applied.
            LuaDLL.lua_pushinteger(L, UnityEngine.Screen.sleepTimeout);
            return 1;
        }

        // 导出给Lua向lua添加新方法set_sleepTimeout
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_sleepTimeout(IntPtr L)
        {
            // A missing or non-numeric argument sets 0.
            UnityEngine.Screen.sleepTimeout = LuaDLL.lua_tointeger(L, 1);
            return 0;
        }

        // 导出给Lua向lua添加新方法get_width
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_width(IntPtr L)
        {
            LuaDLL.lua_pushinteger(L, UnityEngine.Screen.width);
            return 1;
        }

        // 导出给Lua向lua添加新方法SetResolution
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetResolution(IntPtr L)
        {
            // Arguments 1 to 4 are width, height, the fullscreen flag and the preferred refresh
            // rate; a missing argument reads as 0 or false.
            int width;
            width = LuaDLL.lua_tointeger(L, 1);
            int height;
            height = LuaDLL.lua_tointeger(L, 2);
            bool fullscreen;
            fullscreen = LuaDLL.lua_toboolean(L, 3);
            int preferredRefreshRate;
            preferredRefreshRate = LuaDLL.lua_tointeger(L, 4);
            // Nothing is pushed back and return 0 gives Lua no result, so the new size has to be
            // read with get_width and get_height.
            UnityEngine.Screen.SetResolution(width, height, fullscreen, preferredRefreshRate);
            return 0;
        }


        // 向Lua注册
        public static void Register(IntPtr L)
        {
            // Each binding is stored in one table under a string key; Lua sees these keys, not the
            // C# method names, so renaming a key changes the Lua-facing name.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_autorotateToLandscapeLeft));
            LuaDLL.lua_setfield(L, -2, "get_autorotateToLandscapeLeft");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_autorotateToLandscapeLeft));
            LuaDLL.lua_setfield(L, -2, "set_autorotateToLandscapeLeft");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_autorotateToLandscapeRight));
            LuaDLL.lua_setfield(L, -2, "get_autorotateToLandscapeRight");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_autorotateToLandscapeRight));
            LuaDLL.lua_setfield(L, -2, "set_autorotateToLandscapeRight");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_autorotateToPortrait));
            LuaDLL.lua_setfield(L, -2, "get_autorotateToPortrait");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_autorotateToPortrait));
            LuaDLL.lua_setfield(L, -2, "set_autorotateToPortrait");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_autorotateToPortraitUpsideDown));
            LuaDLL.lua_setfield(L, -2, "get_autorotateToPortraitUpsideDown");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_autorotateToPortraitUpsideDown));
            LuaDLL.lua_setfield(L, -2, "set_autorotateToPortraitUpsideDown");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_currentResolution));
            LuaDLL.lua_setfield(L, -2, "get_currentResolution");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_dpi));
            LuaDLL.lua_setfield(L, -2, "get_dpi");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_fullScreen));
            LuaDLL.lua_setfield(L, -2, "get_fullScreen");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_fullScreen));
            LuaDLL.lua_setfield(L, -2, "set_fullScreen");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_height));
            LuaDLL.lua_setfield(L, -2, "get_height");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_lockCursor));
            LuaDLL.lua_setfield(L, -2, "get_lockCursor");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_lockCursor));
            LuaDLL.lua_setfield(L, -2, "set_lockCursor");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_orientation));
            LuaDLL.lua_setfield(L, -2, "get_orientation");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_orientation));
            LuaDLL.lua_setfield(L, -2, "set_orientation");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_resolutions));
            LuaDLL.lua_setfield(L, -2, "get_resolutions");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_showCursor));
            LuaDLL.lua_setfield(L, -2, "get_showCursor");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_showCursor));
            LuaDLL.lua_setfield(L, -2, "set_showCursor");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_sleepTimeout));
            LuaDLL.lua_setfield(L, -2, "get_sleepTimeout");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_sleepTimeout));
            LuaDLL.lua_setfield(L, -2, "set_sleepTimeout");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_width));
            LuaDLL.lua_setfield(L, -2, "get_width");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetResolution));
            LuaDLL.lua_setfield(L, -2, "SetResolution");
            // unbind points to the shared LuaStatic handler, as in the other bindings.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Same publish step as the other bindings: mtScreen gets the table, mtpScreen gets a
            // proxy whose __index refers to it, and the last pop restores the stack.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtScreen");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpScreen");
            LuaDLL.lua_pop(L, 1);
        }

        // 向lua添加metatable
        public static void SetMtLink(IntPtr L)
        {
            // Register must have set mtScreen first; otherwise nil is pushed here and passed on to
            // createcstable.
            LuaDLL.lua_getglobal(L, "mtScreen"); // Create metatable			
            // mtScreen gets no parent metatable, unlike the Shader or ShowQuitTips tables.
            LuaDLL.lua_newtable(L); // metatable
            LuaDLL.lua_pushstring(L, "Screen");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);// create new table
            LuaDLL.lua_getglobal(L, "createcstable");// get createcstable func
            // Pushes mtScreen, the new metatable and the new table, in that order, as
            // createcstable's arguments.
            LuaDLL.lua_pushvalue(L, -4);// get mtpObject
            LuaDLL.lua_pushvalue(L, -4);// get metatable
            LuaDLL.lua_pushvalue(L, -4);// get table
            LuaDLL.lua_pcall(L, 3, 0, 0);// createcstable(table,metatable,mtpObject)
            // Pops the metatable after attaching it to the new table; setglobal then pops that
            // table.
            LuaDLL.lua_setmetatable(L, -2);// set MetaTable
            LuaDLL.lua_setglobal(L, "Screen");// set _G.Screen
            // Removes mtScreen, leaving the stack as it was on entry.
            LuaDLL.lua_pop(L, 1);// 弹出mtScreen
        }
    }
}
