/*
 * Exposes UnityEngine.Input to Lua as native callbacks that read arguments from the Lua stack,
 * call the matching Input member and push the result back. Getters push one value and return 1,
 * setters read stack slot 1 and return 0, and the methods ending in _2 are KeyCode overloads under
 * separate names. Register collects every callback into one table, publishes it as global mtInput,
 * and publishes a second table, mtpInput, whose __index points at it. SetMtLink reads mtInput back
 * through getglobal, so it has to run after Register, and it then builds the global Input table.
 * Objects, structs and vectors reach Lua through the LuaStatic helpers.
 */
namespace LuaInterface {
    using System;
    using System.Collections.Generic;

#pragma warning disable 649

    public class LuaInput {
        /// <summary>
        /// Dictionary is a reference type, so this field refers to the same dictionary instance as
        /// LuaStatic.objs, and entries added through either name are visible through both.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// MonoPInvokeCallback lets Mono's ahead-of-time compilation hand this static method to
        /// native code as a callback. Every callback here returns the number of results it leaves
        /// on the Lua stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_compensateSensors(IntPtr L) {
            LuaDLL.lua_pushboolean(L, UnityEngine.Input.compensateSensors);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_compensateSensors(IntPtr L) {
            // lua_toboolean follows Lua truthiness: nil and false give false and any other value
            // gives true. Calling the setter with no argument therefore clears the flag.
            UnityEngine.Input.compensateSensors = LuaDLL.lua_toboolean(L, 1);
            // Returning 0 tells Lua that the setter produces no results.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isGyroAvailable(IntPtr L) {
            LuaDLL.lua_pushboolean(L, UnityEngine.Input.isGyroAvailable);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_gyro(IntPtr L) {
            // Both branches go through addGameObject2Lua so that Lua always receives a value. The
            // null case passes an empty name, and the non-null case passes the name that
            // GetTouch's own variable calls the metatable.
            if (UnityEngine.Input.gyro == null) {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, UnityEngine.Input.gyro, "Gyroscope");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mousePosition(IntPtr L) {
            // mousePosition is a Vector3, so WriteVector3ToLua turns it into a single Lua value
            // and the getter reports one result.
            LuaStatic.WriteVector3ToLua(L, UnityEngine.Input.mousePosition);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mouseScrollDelta(IntPtr L) {
            // mouseScrollDelta is a Vector2, and Unity's implicit conversion widens it to a
            // Vector3 with z = 0 before WriteVector3ToLua writes it.
            LuaStatic.WriteVector3ToLua(L, UnityEngine.Input.mouseScrollDelta);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mousePresent(IntPtr L) {
            LuaDLL.lua_pushboolean(L, UnityEngine.Input.mousePresent);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_simulateMouseWithTouches(IntPtr L) {
            LuaDLL.lua_pushboolean(L, UnityEngine.Input.simulateMouseWithTouches);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_simulateMouseWithTouches(IntPtr L) {
            UnityEngine.Input.simulateMouseWithTouches = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_anyKey(IntPtr L) {
            LuaDLL.lua_pushboolean(L, UnityEngine.Input.anyKey);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_anyKeyDown(IntPtr L) {
            LuaDLL.lua_pushboolean(L, UnityEngine.Input.anyKeyDown);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_inputString(IntPtr L) {
            // The inputString property is pushed as a Lua string.
            LuaDLL.lua_pushstring(L, UnityEngine.Input.inputString);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_acceleration(IntPtr L) {
            LuaStatic.WriteVector3ToLua(L, UnityEngine.Input.acceleration);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_accelerationEvents(IntPtr L) {
            int i = 0;
            // A fresh table goes on the stack first, so Lua receives a table, possibly empty, even
            // when there are no acceleration events.
            LuaDLL.lua_newtable(L);
            foreach (UnityEngine.AccelerationEvent cs_ret in UnityEngine.Input.accelerationEvents) {
                // The wrapped event is now at -1 with the table below it at -2.
                LuaStatic.addGameObject2Lua(L, cs_ret, "AccelerationEvent");
                i++;
                // The key is pushed after i is incremented, so keys start at 1 in the Lua array
                // convention. With two events the table ends up as {[1]=first, [2]=second}.
                LuaDLL.lua_pushnumber(L, i);
                // lua_insert moves the key below the value, giving value at -1, key at -2 and
                // table at -3, which is the layout lua_settable expects.
                LuaDLL.lua_insert(L, -2);
                // lua_settable assigns table[key] = value and pops both, leaving the table on top
                // again for the next iteration and for the return.
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_accelerationEventCount(IntPtr L) {
            // The count is pushed as a Lua integer.
            LuaDLL.lua_pushinteger(L, UnityEngine.Input.accelerationEventCount);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_touches(IntPtr L) {
            int i = 0;
            LuaDLL.lua_newtable(L);
            // The loop uses the same push-value, push-index, insert and settable sequence as
            // get_accelerationEvents, wrapping each Touch under the name "Touch".
            foreach (UnityEngine.Touch cs_ret in UnityEngine.Input.touches) {
                LuaStatic.addGameObject2Lua(L, cs_ret, "Touch");
                i++;
                LuaDLL.lua_pushnumber(L, i);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_touchCount(IntPtr L) {
            // The touchCount property is pushed as a Lua integer.
            LuaDLL.lua_pushinteger(L, UnityEngine.Input.touchCount);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_eatKeyPressOnTextFieldFocus(IntPtr L) {
            LuaDLL.lua_pushboolean(L, UnityEngine.Input.eatKeyPressOnTextFieldFocus);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_eatKeyPressOnTextFieldFocus(IntPtr L) {
            UnityEngine.Input.eatKeyPressOnTextFieldFocus = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_touchSupported(IntPtr L) {
            LuaDLL.lua_pushboolean(L, UnityEngine.Input.touchSupported);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_multiTouchEnabled(IntPtr L) {
            LuaDLL.lua_pushboolean(L, UnityEngine.Input.multiTouchEnabled);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_multiTouchEnabled(IntPtr L) {
            UnityEngine.Input.multiTouchEnabled = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_compass(IntPtr L) {
            // The same null split as get_gyro is applied here, with "Compass" as the name in the
            // non-null case.
            if (UnityEngine.Input.compass == null) {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, UnityEngine.Input.compass, "Compass");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_deviceOrientation(IntPtr L) {
            // The enum crosses into Lua as its underlying integer, so Lua code compares plain
            // numbers.
            LuaDLL.lua_pushinteger(L, (int)UnityEngine.Input.deviceOrientation);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_imeCompositionMode(IntPtr L) {
            LuaDLL.lua_pushinteger(L, (int)UnityEngine.Input.imeCompositionMode);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_imeCompositionMode(IntPtr L) {
            // The Lua integer is cast straight back to IMECompositionMode, so a value that
            // get_imeCompositionMode returned round-trips to the same mode.
            UnityEngine.Input.imeCompositionMode = (UnityEngine.IMECompositionMode)LuaDLL.lua_tointeger(L, 1);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_compositionString(IntPtr L) {
            LuaDLL.lua_pushstring(L, UnityEngine.Input.compositionString);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_imeIsSelected(IntPtr L) {
            LuaDLL.lua_pushboolean(L, UnityEngine.Input.imeIsSelected);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_compositionCursorPos(IntPtr L) {
            // compositionCursorPos is a Vector2 and is written with the two-component helper.
            LuaStatic.WriteVector2ToLua(L, UnityEngine.Input.compositionCursorPos);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_compositionCursorPos(IntPtr L) {

            UnityEngine.Vector2 v_compositionCursorPos = new UnityEngine.Vector2();

            // ReadVector2FromLua reads the vector at stack slot 1, and the result replaces the
            // default-constructed value before it is assigned to Input.
            v_compositionCursorPos = LuaStatic.ReadVector2FromLua(L, 1);
            UnityEngine.Input.compositionCursorPos = v_compositionCursorPos;

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetAxis(IntPtr L) {
            string name;

            // lua_tostring reads the first argument as the axis name.
            name = LuaDLL.lua_tostring(L, 1);

            float cs_ret = UnityEngine.Input.GetAxis(name);
            // The float from GetAxis becomes a Lua number.
            LuaDLL.lua_pushnumber(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetAxisRaw(IntPtr L) {
            string name;

            // GetAxisRaw reads its name argument the same way as GetAxis, and its float result is
            // pushed the same way.
            name = LuaDLL.lua_tostring(L, 1);

            float cs_ret = UnityEngine.Input.GetAxisRaw(name);
            LuaDLL.lua_pushnumber(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetButton(IntPtr L) {
            string name;

            name = LuaDLL.lua_tostring(L, 1);

            // The boolean result from GetButton becomes a Lua boolean, and the one result is
            // reported to Lua.
            bool cs_ret = UnityEngine.Input.GetButton(name);
            LuaDLL.lua_pushboolean(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetButtonDown(IntPtr L) {
            string name;

            name = LuaDLL.lua_tostring(L, 1);

            bool cs_ret = UnityEngine.Input.GetButtonDown(name);
            LuaDLL.lua_pushboolean(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetButtonUp(IntPtr L) {
            string name;

            name = LuaDLL.lua_tostring(L, 1);

            bool cs_ret = UnityEngine.Input.GetButtonUp(name);
            LuaDLL.lua_pushboolean(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetKey(IntPtr L) {
            string name;

            name = LuaDLL.lua_tostring(L, 1);

            // This is the string overload of GetKey. Lua cannot choose between C# overloads, so
            // the KeyCode form is registered separately as GetKey_2.
            bool cs_ret = UnityEngine.Input.GetKey(name);
            LuaDLL.lua_pushboolean(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetKey_2(IntPtr L) {
            UnityEngine.KeyCode key = 0;
            // The Lua integer is cast to KeyCode, so Lua callers pass the enum's numeric value.
            key = (UnityEngine.KeyCode)LuaDLL.lua_tointeger(L, 1);

            bool cs_ret = UnityEngine.Input.GetKey(key);
            LuaDLL.lua_pushboolean(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetKeyDown(IntPtr L) {
            string name;

            name = LuaDLL.lua_tostring(L, 1);

            // GetKeyDown takes the key name as a string. GetKeyDown_2 below is the integer form of
            // the same query.
            bool cs_ret = UnityEngine.Input.GetKeyDown(name);
            LuaDLL.lua_pushboolean(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetKeyDown_2(IntPtr L) {
            UnityEngine.KeyCode key = 0;
            // The same integer-to-KeyCode cast is used as in GetKey_2.
            key = (UnityEngine.KeyCode)LuaDLL.lua_tointeger(L, 1);

            bool cs_ret = UnityEngine.Input.GetKeyDown(key);
            LuaDLL.lua_pushboolean(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetKeyUp(IntPtr L) {
            string name;

            name = LuaDLL.lua_tostring(L, 1);

            // GetKeyUp follows the string-name pattern of GetKey. GetKeyUp_2 below takes a KeyCode
            // number instead.
            bool cs_ret = UnityEngine.Input.GetKeyUp(name);
            LuaDLL.lua_pushboolean(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetKeyUp_2(IntPtr L) {
            UnityEngine.KeyCode key = 0;
            // The same integer-to-KeyCode cast is used as in GetKey_2.
            key = (UnityEngine.KeyCode)LuaDLL.lua_tointeger(L, 1);

            bool cs_ret = UnityEngine.Input.GetKeyUp(key);
            LuaDLL.lua_pushboolean(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetJoystickNames(IntPtr L) {
            string[] cs_ret = UnityEngine.Input.GetJoystickNames();

            int i = 0;
            // The result is built as a 1-based Lua array of strings with the same
            // insert-and-settable sequence used for touches. Two joystick names give keys 1 and 2,
            // and an empty array gives an empty table.
            LuaDLL.lua_newtable(L);
            foreach (string str in cs_ret) {
                LuaDLL.lua_pushstring(L, str);
                i++;
                LuaDLL.lua_pushnumber(L, i);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetMouseButton(IntPtr L) {
            int button = 0;
            // The mouse button number is read as a Lua integer and passed through unchanged.
            button = LuaDLL.lua_tointeger(L, 1);

            bool cs_ret = UnityEngine.Input.GetMouseButton(button);
            LuaDLL.lua_pushboolean(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetMouseButtonDown(IntPtr L) {
            int button = 0;
            // GetMouseButtonDown reads its button number the same way as GetMouseButton.
            button = LuaDLL.lua_tointeger(L, 1);

            bool cs_ret = UnityEngine.Input.GetMouseButtonDown(button);
            LuaDLL.lua_pushboolean(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetMouseButtonUp(IntPtr L) {
            int button = 0;
            // GetMouseButtonUp also reads its button number the same way as GetMouseButton.
            button = LuaDLL.lua_tointeger(L, 1);

            bool cs_ret = UnityEngine.Input.GetMouseButtonUp(button);
            LuaDLL.lua_pushboolean(L, cs_ret);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ResetInputAxes(IntPtr L) {
            UnityEngine.Input.ResetInputAxes();
            // ResetInputAxes produces no results for Lua.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetAccelerationEvent(IntPtr L) {
            int index = 0;
            index = LuaDLL.lua_tointeger(L, 1);

            // The index is handed straight to Input.GetAccelerationEvent, so its range is whatever
            // that method accepts.
            UnityEngine.AccelerationEvent cs_ret = UnityEngine.Input.GetAccelerationEvent(index);

            // The name defaults to the struct's runtime type name, "AccelerationEvent". An
            // optional second argument overrides it, and lua_isstring also accepts numbers, which
            // then become the name in string form.
            string metatable = cs_ret.GetType().Name;
            if (LuaDLL.lua_isstring(L, 2)) {
                metatable = LuaDLL.lua_tostring(L, 2);
            }

            LuaStatic.addGameObject2Lua(L, cs_ret, metatable);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetTouch(IntPtr L) {
            int index = 0;
            index = LuaDLL.lua_tointeger(L, 1);

            // GetTouch follows GetAccelerationEvent: the index comes from slot 1 and the name
            // defaults to "Touch" unless slot 2 supplies one.
            UnityEngine.Touch cs_ret = UnityEngine.Input.GetTouch(index);

            string metatable = cs_ret.GetType().Name;
            if (LuaDLL.lua_isstring(L, 2)) {
                metatable = LuaDLL.lua_tostring(L, 2);
            }

            LuaStatic.addGameObject2Lua(L, cs_ret, metatable);
            return 1;
        }

        public static void Register(IntPtr L) {
            // This table holds every callback. Each pushstdcallcfunction and setfield pair stores
            // a function under its name and pops it, so the table stays at -1 throughout.
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstdcallcfunction(L, get_compensateSensors);
            LuaDLL.lua_setfield(L, -2, "get_compensateSensors");

            LuaDLL.lua_pushstdcallcfunction(L, set_compensateSensors);
            LuaDLL.lua_setfield(L, -2, "set_compensateSensors");


            LuaDLL.lua_pushstdcallcfunction(L, get_isGyroAvailable);
            LuaDLL.lua_setfield(L, -2, "get_isGyroAvailable");

            LuaDLL.lua_pushstdcallcfunction(L, get_gyro);
            LuaDLL.lua_setfield(L, -2, "get_gyro");


            LuaDLL.lua_pushstdcallcfunction(L, get_mousePosition);
            LuaDLL.lua_setfield(L, -2, "get_mousePosition");


            LuaDLL.lua_pushstdcallcfunction(L, get_mouseScrollDelta);
            LuaDLL.lua_setfield(L, -2, "get_mouseScrollDelta");


            LuaDLL.lua_pushstdcallcfunction(L, get_mousePresent);
            LuaDLL.lua_setfield(L, -2, "get_mousePresent");


            LuaDLL.lua_pushstdcallcfunction(L, get_simulateMouseWithTouches);
            LuaDLL.lua_setfield(L, -2, "get_simulateMouseWithTouches");

            LuaDLL.lua_pushstdcallcfunction(L, set_simulateMouseWithTouches);
            LuaDLL.lua_setfield(L, -2, "set_simulateMouseWithTouches");


            LuaDLL.lua_pushstdcallcfunction(L, get_anyKey);
            LuaDLL.lua_setfield(L, -2, "get_anyKey");


            LuaDLL.lua_pushstdcallcfunction(L, get_anyKeyDown);
            LuaDLL.lua_setfield(L, -2, "get_anyKeyDown");


            LuaDLL.lua_pushstdcallcfunction(L, get_inputString);
            LuaDLL.lua_setfield(L, -2, "get_inputString");


            LuaDLL.lua_pushstdcallcfunction(L, get_acceleration);
            LuaDLL.lua_setfield(L, -2, "get_acceleration");


            LuaDLL.lua_pushstdcallcfunction(L, get_accelerationEvents);
            LuaDLL.lua_setfield(L, -2, "get_accelerationEvents");


            LuaDLL.lua_pushstdcallcfunction(L, get_accelerationEventCount);
            LuaDLL.lua_setfield(L, -2, "get_accelerationEventCount");


            LuaDLL.lua_pushstdcallcfunction(L, get_touches);
            LuaDLL.lua_setfield(L, -2, "get_touches");


            LuaDLL.lua_pushstdcallcfunction(L, get_touchCount);
            LuaDLL.lua_setfield(L, -2, "get_touchCount");


            LuaDLL.lua_pushstdcallcfunction(L, get_eatKeyPressOnTextFieldFocus);
            LuaDLL.lua_setfield(L, -2, "get_eatKeyPressOnTextFieldFocus");

            LuaDLL.lua_pushstdcallcfunction(L, set_eatKeyPressOnTextFieldFocus);
            LuaDLL.lua_setfield(L, -2, "set_eatKeyPressOnTextFieldFocus");


            LuaDLL.lua_pushstdcallcfunction(L, get_touchSupported);
            LuaDLL.lua_setfield(L, -2, "get_touchSupported");


            LuaDLL.lua_pushstdcallcfunction(L, get_multiTouchEnabled);
            LuaDLL.lua_setfield(L, -2, "get_multiTouchEnabled");

            LuaDLL.lua_pushstdcallcfunction(L, set_multiTouchEnabled);
            LuaDLL.lua_setfield(L, -2, "set_multiTouchEnabled");


            LuaDLL.lua_pushstdcallcfunction(L, get_compass);
            LuaDLL.lua_setfield(L, -2, "get_compass");


            LuaDLL.lua_pushstdcallcfunction(L, get_deviceOrientation);
            LuaDLL.lua_setfield(L, -2, "get_deviceOrientation");


            LuaDLL.lua_pushstdcallcfunction(L, get_imeCompositionMode);
            LuaDLL.lua_setfield(L, -2, "get_imeCompositionMode");

            LuaDLL.lua_pushstdcallcfunction(L, set_imeCompositionMode);
            LuaDLL.lua_setfield(L, -2, "set_imeCompositionMode");


            LuaDLL.lua_pushstdcallcfunction(L, get_compositionString);
            LuaDLL.lua_setfield(L, -2, "get_compositionString");


            LuaDLL.lua_pushstdcallcfunction(L, get_imeIsSelected);
            LuaDLL.lua_setfield(L, -2, "get_imeIsSelected");


            LuaDLL.lua_pushstdcallcfunction(L, get_compositionCursorPos);
            LuaDLL.lua_setfield(L, -2, "get_compositionCursorPos");

            LuaDLL.lua_pushstdcallcfunction(L, set_compositionCursorPos);
            LuaDLL.lua_setfield(L, -2, "set_compositionCursorPos");

            LuaDLL.lua_pushstdcallcfunction(L, GetAxis);
            LuaDLL.lua_setfield(L, -2, "GetAxis");

            LuaDLL.lua_pushstdcallcfunction(L, GetAxisRaw);
            LuaDLL.lua_setfield(L, -2, "GetAxisRaw");

            LuaDLL.lua_pushstdcallcfunction(L, GetButton);
            LuaDLL.lua_setfield(L, -2, "GetButton");

            LuaDLL.lua_pushstdcallcfunction(L, GetButtonDown);
            LuaDLL.lua_setfield(L, -2, "GetButtonDown");

            LuaDLL.lua_pushstdcallcfunction(L, GetButtonUp);
            LuaDLL.lua_setfield(L, -2, "GetButtonUp");

            LuaDLL.lua_pushstdcallcfunction(L, GetKey);
            LuaDLL.lua_setfield(L, -2, "GetKey");

            LuaDLL.lua_pushstdcallcfunction(L, GetKey_2);
            // The KeyCode overloads are registered under their _2 names, which is how Lua reaches
            // the integer forms.
            LuaDLL.lua_setfield(L, -2, "GetKey_2");

            LuaDLL.lua_pushstdcallcfunction(L, GetKeyDown);
            LuaDLL.lua_setfield(L, -2, "GetKeyDown");

            LuaDLL.lua_pushstdcallcfunction(L, GetKeyDown_2);
            LuaDLL.lua_setfield(L, -2, "GetKeyDown_2");

            LuaDLL.lua_pushstdcallcfunction(L, GetKeyUp);
            LuaDLL.lua_setfield(L, -2, "GetKeyUp");

            LuaDLL.lua_pushstdcallcfunction(L, GetKeyUp_2);
            LuaDLL.lua_setfield(L, -2, "GetKeyUp_2");

            LuaDLL.lua_pushstdcallcfunction(L, GetJoystickNames);
            LuaDLL.lua_setfield(L, -2, "GetJoystickNames");

            LuaDLL.lua_pushstdcallcfunction(L, GetMouseButton);
            LuaDLL.lua_setfield(L, -2, "GetMouseButton");

            LuaDLL.lua_pushstdcallcfunction(L, GetMouseButtonDown);
            LuaDLL.lua_setfield(L, -2, "GetMouseButtonDown");

            LuaDLL.lua_pushstdcallcfunction(L, GetMouseButtonUp);
            LuaDLL.lua_setfield(L, -2, "GetMouseButtonUp");

            LuaDLL.lua_pushstdcallcfunction(L, ResetInputAxes);
            LuaDLL.lua_setfield(L, -2, "ResetInputAxes");

            LuaDLL.lua_pushstdcallcfunction(L, GetAccelerationEvent);
            LuaDLL.lua_setfield(L, -2, "GetAccelerationEvent");

            LuaDLL.lua_pushstdcallcfunction(L, GetTouch);
            LuaDLL.lua_setfield(L, -2, "GetTouch");

            // The name "unbind" maps to LuaStatic.removeGameObjectFrameCache rather than to a
            // method of this class.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            // The table is duplicated so that setglobal can consume the copy as mtInput while the
            // original stays on the stack.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtInput");
            // A second table is created and given __index pointing at the function table. It is
            // then published as mtpInput, so lookups on it fall through to the callbacks.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpInput");
            // Popping the function table returns the stack to the height it had on entry.
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L) {
            // The stack now holds [mtInput]. If Register has not run, this pushes nil and the rest
            // of the method works on nil.
            LuaDLL.lua_getglobal(L, "mtInput");
            // A new table, A, gets name = "Input" and __gc = LuaStatic.GameObjectGC, leaving the
            // stack as [mtInput, A].
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "Input");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            // A second new table, B, gives the stack [mtInput, A, B].
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_getglobal(L, "createcstable");
            // Each pushvalue(-4) reaches three slots below the top, which in turn copies mtInput,
            // A and B. The stack becomes [mtInput, A, B, createcstable, mtInput, A, B].
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // createcstable is called with those three tables and asked for no results, so on
            // success the stack returns to [mtInput, A, B].
            LuaDLL.lua_pcall(L, 3, 0, 0);

            // lua_setmetatable pops the top table, B, and makes it the metatable of the value at
            // -2, table A.
            LuaDLL.lua_setmetatable(L, -2);

            // Table A, which now carries the name, the __gc field and metatable B, becomes global
            // Input. The final pop removes mtInput and leaves the stack as it was on entry.
            LuaDLL.lua_setglobal(L, "Input");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
