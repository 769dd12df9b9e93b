/*
 * Exposes the UICamera component to Lua scripts as a set of native callbacks. Each callback reads
 * its arguments from the Lua stack of the state L and returns how many results it pushed.
 * Accessors for per-instance members take the UICamera as argument 1 and the new value as argument
 * 2. Accessors for static members take the value as argument 1 and have no receiver. Register must
 * run first: it gathers every callback into one table and publishes it as the globals mtUICamera
 * and mtpUICamera, which SetMtLink then chains under mtpMonoBehaviour before it publishes the
 * global UICamera with a finalizer.
 */
namespace LuaInterface {
    using Object = System.Object;
    using UnityEngine;
    using System.Collections.Generic;
    using System;
    using Debugger = UnityEngine.Debug;
    using i32 = System.Int32;
    using u32 = System.UInt32;

    /// <summary>
    /// Holds no per-instance state. Every callback is static and takes all it needs from L, so an
    /// instance made with the public constructor has nothing to configure.
    /// </summary>
    public class LuaUICamera {
        public LuaUICamera() { }

        /// <summary>
        /// Refers to the same dictionary object as LuaStatic.objs rather than a copy, since
        /// Dictionary is a reference type. Entries that LuaStatic adds or removes are therefore
        /// visible at once to get_isnil, which looks up userdata addresses here.
        /// </summary>
        public static readonly Dictionary<long, Object> objs = LuaStatic.objs;
        /// <summary>
        /// Reads the receiver from argument 1. If Funcs.GetObj yields null or something that is not
        /// a UICamera, the as-cast gives null and the call is reported through LuaStatic.traceback
        /// with the text "nullobj call" and then raised as a Lua error. Otherwise the enum is
        /// pushed as its integer value, so Lua sees numbers rather than member names.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_eventType (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            // Every instance accessor in this class repeats this guard. The return value after
            // lua_error matters only if control comes back from it.
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, (int)self.eventType);
            return 1;
        }
        /// <summary>
        /// Argument 2 is read with lua_tointeger and cast straight to UICamera.EventType. A C# enum
        /// cast checks no range, so an integer with no matching member is stored as it is. The
        /// method returns 0 because it pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_eventType (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.eventType = (UICamera.EventType)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        /// <summary>
        /// LayerMask is a struct, so it is boxed into a copy when handed to addGameObject2Lua and
        /// wrapped under the type name "LayerMask". Changing that copy on the Lua side does not
        /// touch the camera's field; set_eventReceiverMask must be called to write it back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_eventReceiverMask (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaStatic.addGameObject2Lua(L, self.eventReceiverMask, "LayerMask");
            return 1;
        }
        /// <summary>
        /// A nil argument 2 resets the mask to default(LayerMask), an all-zero mask. The nil test
        /// has to come first, because unboxing a null object to LayerMask throws. A non-nil
        /// argument must be a boxed LayerMask exactly, since unboxing to a different type throws
        /// InvalidCastException.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_eventReceiverMask (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            if (!LuaDLL.lua_isnil(L, 2)) {
                self.eventReceiverMask = (LayerMask)Funcs.GetObj(L, 2);
            } else {
                self.eventReceiverMask = default(LayerMask);
            }
            return 0;
        }
        /// <summary>
        /// Boolean members cross as Lua booleans in both directions. This getter and the boolean
        /// setters that follow share one shape and differ only in the member they touch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_debug (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushboolean(L, self.debug);
            return 1;
        }
        /// <summary>
        /// lua_toboolean follows Lua truth rules: only nil and false read as false. Passing the
        /// number 0 therefore turns the flag on, and leaving out argument 2 turns it off.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_debug (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.debug = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        /// <summary>
        /// The value is read at call time, so a script sees later changes only by calling again.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_useMouse (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushboolean(L, self.useMouse);
            return 1;
        }
        /// <summary>
        /// Writes the flag on this UICamera instance only. Other UICamera components keep their own
        /// useMouse values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_useMouse (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.useMouse = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_useTouch (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushboolean(L, self.useTouch);
            return 1;
        }
        /// <summary>
        /// As with set_useMouse, a missing argument 2 reads as nil and clears the flag.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_useTouch (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.useTouch = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_allowMultiTouch (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushboolean(L, self.allowMultiTouch);
            return 1;
        }
        /// <summary>
        /// Example: set_allowMultiTouch(cam, 1) stores true, because the number 1 is truthy in Lua,
        /// while set_allowMultiTouch(cam, false) or set_allowMultiTouch(cam, nil) clears the flag.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_allowMultiTouch (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.allowMultiTouch = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_useKeyboard (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushboolean(L, self.useKeyboard);
            return 1;
        }
        /// <summary>
        /// The value is truth-tested like the other boolean setters, and no check ties it to the
        /// other input flags.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_useKeyboard (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.useKeyboard = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_useController (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushboolean(L, self.useController);
            return 1;
        }
        /// <summary>
        /// Stores Lua truthiness of argument 2 on this instance alone.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_useController (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.useController = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_stickyTooltip (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushboolean(L, self.stickyTooltip);
            return 1;
        }
        /// <summary>
        /// Writes only the per-instance flag. The static showTooltips further down is a separate
        /// member shared by all cameras.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_stickyTooltip (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.stickyTooltip = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        /// <summary>
        /// Handing the float to lua_pushnumber widens it to a Lua number. The widening is exact, so
        /// the script reads back precisely the stored float.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_tooltipDelay (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushnumber(L, self.tooltipDelay);
            return 1;
        }
        /// <summary>
        /// The result of lua_tonumber is narrowed to float, so precision beyond about seven
        /// significant digits is lost. Writing 0.1 stores the nearest float, and get_tooltipDelay
        /// then returns about 0.100000001. The setter checks no range, so negative values are
        /// stored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_tooltipDelay (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.tooltipDelay = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mouseDragThreshold (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushnumber(L, self.mouseDragThreshold);
            return 1;
        }
        /// <summary>
        /// Narrows to float the same way set_tooltipDelay does. A non-numeric argument 2 raises no
        /// error here and stores whatever lua_tonumber yields for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_mouseDragThreshold (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.mouseDragThreshold = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mouseClickThreshold (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushnumber(L, self.mouseClickThreshold);
            return 1;
        }
        /// <summary>
        /// The click and drag thresholds are separate members, so changing one leaves the other
        /// unchanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_mouseClickThreshold (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.mouseClickThreshold = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_touchDragThreshold (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushnumber(L, self.touchDragThreshold);
            return 1;
        }
        /// <summary>
        /// The touch thresholds are their own members, independent of the mouse thresholds set
        /// above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_touchDragThreshold (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.touchDragThreshold = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_touchClickThreshold (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushnumber(L, self.touchClickThreshold);
            return 1;
        }
        /// <summary>
        /// Narrows to float with no range check, like the other numeric setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_touchClickThreshold (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.touchClickThreshold = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_rangeDistance (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushnumber(L, self.rangeDistance);
            return 1;
        }
        /// <summary>
        /// Stores the float as given; no limit is applied here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_rangeDistance (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.rangeDistance = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        /// <summary>
        /// The three axis-name accessors share one shape and push the member string unchanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_scrollAxisName (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushstring(L, self.scrollAxisName);
            return 1;
        }
        /// <summary>
        /// Stores the result of lua_tostring as it is. Nothing here checks that the name matches a
        /// configured input axis.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_scrollAxisName (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.scrollAxisName = LuaDLL.lua_tostring(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_verticalAxisName (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushstring(L, self.verticalAxisName);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_verticalAxisName (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.verticalAxisName = LuaDLL.lua_tostring(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_horizontalAxisName (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushstring(L, self.horizontalAxisName);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_horizontalAxisName (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.horizontalAxisName = LuaDLL.lua_tostring(L, 2);
            return 0;
        }
        /// <summary>
        /// KeyCode values cross as integers, so a script has to use the numeric KeyCode value; this
        /// binding pushes no names.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_submitKey0 (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, (int)self.submitKey0);
            return 1;
        }
        /// <summary>
        /// The cast to KeyCode is unchecked, as in set_eventType. The two submit keys and the two
        /// cancel keys are four separate members, each with its own get/set pair.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_submitKey0 (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.submitKey0 = (KeyCode)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_submitKey1 (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, (int)self.submitKey1);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_submitKey1 (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.submitKey1 = (KeyCode)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes the cancel key as its integer KeyCode value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cancelKey0 (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, (int)self.cancelKey0);
            return 1;
        }
        /// <summary>
        /// Stores any integer as a KeyCode without validation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_cancelKey0 (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.cancelKey0 = (KeyCode)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cancelKey1 (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, (int)self.cancelKey1);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_cancelKey1 (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            self.cancelKey1 = (KeyCode)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        /// <summary>
        /// Most accessors from here on target static members of UICamera. They take no receiver,
        /// and their setters read the new value from argument 1. A script must call them without an
        /// object argument, or the object lands in the value slot.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_showTooltips (IntPtr L) {
            LuaDLL.lua_pushboolean(L, UICamera.showTooltips);
            return 1;
        }
        /// <summary>
        /// Example: calling set_showTooltips(cam, true) reads cam at index 1. The object is truthy,
        /// so showTooltips becomes true whatever the second argument is, and set_showTooltips(cam,
        /// false) would also store true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_showTooltips (IntPtr L) {
            UICamera.showTooltips = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }
        /// <summary>
        /// Vector2 goes through the dedicated helper LuaStatic.WriteVector2ToLua rather than
        /// addGameObject2Lua, unlike the LayerMask and RaycastHit structs in this class.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_lastTouchPosition (IntPtr L) {
            LuaStatic.WriteVector2ToLua(L, UICamera.lastTouchPosition);
            return 1;
        }
        /// <summary>
        /// Assigns the static position, which is shared by every UICamera because the member is
        /// reached through the type rather than an instance.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_lastTouchPosition (IntPtr L) {
            // A missing or non-vector argument depends on how ReadVector2FromLua handles it.
            Vector2 v = LuaStatic.ReadVector2FromLua(L, 1);
            UICamera.lastTouchPosition = v;
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_lastWorldPosition (IntPtr L) {
            LuaStatic.WriteVector3ToLua(L, UICamera.lastWorldPosition);
            return 1;
        }
        /// <summary>
        /// Reads the Vector3 from argument 1 through the same helper that Raycast uses, so both
        /// accept the same Lua vector form.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_lastWorldPosition (IntPtr L) {
            Vector3 v = LuaStatic.ReadVector3FromLua(L, 1);
            UICamera.lastWorldPosition = v;
            return 0;
        }
        /// <summary>
        /// RaycastHit is a struct, so it is boxed into a copy under the name "RaycastHit". Editing
        /// that copy from Lua does not change UICamera.lastHit.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_lastHit (IntPtr L) {
            LuaStatic.addGameObject2Lua(L, UICamera.lastHit, "RaycastHit");
            return 1;
        }
        /// <summary>
        /// A nil argument resets lastHit to default(RaycastHit), in which every field is zero. Any
        /// other value must be a boxed RaycastHit, and the explicit nil branch avoids unboxing a
        /// null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_lastHit (IntPtr L) {
            if (!LuaDLL.lua_isnil(L, 1)) {
                UICamera.lastHit = (RaycastHit)Funcs.GetObj(L, 1);
            } else {
                UICamera.lastHit = default(RaycastHit);
            }
            return 0;
        }
        /// <summary>
        /// A null current is handed to addGameObject2Lua as null with no type name. Otherwise it is
        /// wrapped under "UICamera". The other reference-valued getters below follow the same
        /// two-branch pattern.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_current (IntPtr L) {
            if (UICamera.current == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, UICamera.current, "UICamera");
            }
            return 1;
        }
        /// <summary>
        /// Overwrites the static current camera, and nil clears it. A non-nil value must unwrap to
        /// a UICamera, because the direct cast throws InvalidCastException for any other type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_current (IntPtr L) {
            if (!LuaDLL.lua_isnil(L, 1)) {
                UICamera.current = (UICamera)Funcs.GetObj(L, 1);
            } else {
                UICamera.current = null;
            }
            return 0;
        }
        /// <summary>
        /// Camera derives from UnityEngine.Object, whose overloaded == treats destroyed objects as
        /// null, so a destroyed camera is also pushed through the null branch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_currentCamera (IntPtr L) {
            if (UICamera.currentCamera == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, UICamera.currentCamera, "Camera");
            }
            return 1;
        }
        /// <summary>
        /// Nil clears the static currentCamera. Any other value must unwrap to a Camera, or the
        /// cast throws.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_currentCamera (IntPtr L) {
            if (!LuaDLL.lua_isnil(L, 1)) {
                UICamera.currentCamera = (Camera)Funcs.GetObj(L, 1);
            } else {
                UICamera.currentCamera = null;
            }
            return 0;
        }
        /// <summary>
        /// The ControlScheme enum crosses as an integer, like eventType.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_currentScheme (IntPtr L) {
            LuaDLL.lua_pushinteger(L, (int)UICamera.currentScheme);
            return 1;
        }
        /// <summary>
        /// Performs an unchecked enum cast of argument 1. There is no receiver, so argument 1 is
        /// the value itself.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_currentScheme (IntPtr L) {
            UICamera.currentScheme = (UICamera.ControlScheme)LuaDLL.lua_tointeger(L, 1);
            return 0;
        }
        /// <summary>
        /// Pushed as a plain integer with no conversion.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_currentTouchID (IntPtr L) {
            LuaDLL.lua_pushinteger(L, UICamera.currentTouchID);
            return 1;
        }
        /// <summary>
        /// Stores argument 1 directly. Nothing here ties the ID to an existing touch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_currentTouchID (IntPtr L) {
            UICamera.currentTouchID = LuaDLL.lua_tointeger(L, 1);
            return 0;
        }
        /// <summary>
        /// The key crosses as its integer KeyCode value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_currentKey (IntPtr L) {
            LuaDLL.lua_pushinteger(L, (int)UICamera.currentKey);
            return 1;
        }
        /// <summary>
        /// Performs an unchecked cast from argument 1 to KeyCode.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_currentKey (IntPtr L) {
            UICamera.currentKey = (KeyCode)LuaDLL.lua_tointeger(L, 1);
            return 0;
        }
        /// <summary>
        /// Ray is a struct, boxed into a copy under the name "Ray". Register adds no
        /// set_currentRay, so the ray is read-only from Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_currentRay (IntPtr L) {
            LuaStatic.addGameObject2Lua(L, UICamera.currentRay, "Ray");
            return 1;
        }
        /// <summary>
        /// A non-null value is wrapped under "MouseOrTouch". That is the same name GetMouse and
        /// GetTouch fall back to, because Type.Name of a nested type gives only its simple name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_currentTouch (IntPtr L) {
            if (UICamera.currentTouch == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, UICamera.currentTouch, "MouseOrTouch");
            }
            return 1;
        }
        /// <summary>
        /// Nil clears the current touch. Any other value must unwrap to UICamera.MouseOrTouch, or
        /// the cast throws.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_currentTouch (IntPtr L) {
            if (!LuaDLL.lua_isnil(L, 1)) {
                UICamera.currentTouch = (UICamera.MouseOrTouch)Funcs.GetObj(L, 1);
            } else {
                UICamera.currentTouch = null;
            }
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_inputHasFocus (IntPtr L) {
            LuaDLL.lua_pushboolean(L, UICamera.inputHasFocus);
            return 1;
        }
        /// <summary>
        /// Overwrites the static focus flag with the Lua truthiness of argument 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_inputHasFocus (IntPtr L) {
            UICamera.inputHasFocus = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }
        /// <summary>
        /// A GameObject that is null or destroyed takes the null branch through Unity's overloaded
        /// equality.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_genericEventHandler (IntPtr L) {
            if (UICamera.genericEventHandler == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, UICamera.genericEventHandler, "GameObject");
            }
            return 1;
        }
        /// <summary>
        /// Nil clears the handler. Any other value must unwrap to a GameObject.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_genericEventHandler (IntPtr L) {
            if (!LuaDLL.lua_isnil(L, 1)) {
                UICamera.genericEventHandler = (GameObject)Funcs.GetObj(L, 1);
            } else {
                UICamera.genericEventHandler = null;
            }
            return 0;
        }
        /// <summary>
        /// Wraps a GameObject under "GameObject", or pushes the null form when none is set or it
        /// has been destroyed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fallThrough (IntPtr L) {
            if (UICamera.fallThrough == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, UICamera.fallThrough, "GameObject");
            }
            return 1;
        }
        /// <summary>
        /// Nil clears the static fallThrough. A non-nil value must unwrap to a GameObject.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fallThrough (IntPtr L) {
            if (!LuaDLL.lua_isnil(L, 1)) {
                UICamera.fallThrough = (GameObject)Funcs.GetObj(L, 1);
            } else {
                UICamera.fallThrough = null;
            }
            return 0;
        }
        /// <summary>
        /// This is the only instance accessor in the static block: it takes the UICamera as
        /// argument 1 and applies the same null-receiver guard. Register adds a getter for it but
        /// no setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cachedCamera (IntPtr L) {
            UICamera self = Funcs.GetObj(L, 1) as UICamera;
            if (self == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            if (self.cachedCamera == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, self.cachedCamera, "Camera");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isDragging (IntPtr L) {
            LuaDLL.lua_pushboolean(L, UICamera.isDragging);
            return 1;
        }
        /// <summary>
        /// Writes the static drag flag directly from the Lua truthiness of argument 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_isDragging (IntPtr L) {
            UICamera.isDragging = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }
        /// <summary>
        /// The value is wrapped under "GameObject", or the null branch runs when nothing is
        /// hovered.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_hoveredObject (IntPtr L) {
            if (UICamera.hoveredObject == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, UICamera.hoveredObject, "GameObject");
            }
            return 1;
        }
        /// <summary>
        /// Nil clears the hovered object. Any other value must unwrap to a GameObject.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_hoveredObject (IntPtr L) {
            if (!LuaDLL.lua_isnil(L, 1)) {
                UICamera.hoveredObject = (GameObject)Funcs.GetObj(L, 1);
            } else {
                UICamera.hoveredObject = null;
            }
            return 0;
        }
        /// <summary>
        /// A null or destroyed selection takes the null branch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_selectedObject (IntPtr L) {
            if (UICamera.selectedObject == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, UICamera.selectedObject, "GameObject");
            }
            return 1;
        }
        /// <summary>
        /// Nil clears the selection. Any other value must unwrap to a GameObject.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_selectedObject (IntPtr L) {
            if (!LuaDLL.lua_isnil(L, 1)) {
                UICamera.selectedObject = (GameObject)Funcs.GetObj(L, 1);
            } else {
                UICamera.selectedObject = null;
            }
            return 0;
        }
        /// <summary>
        /// This count is read-only, since Register adds no setter for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_touchCount (IntPtr L) {
            LuaDLL.lua_pushinteger(L, UICamera.touchCount);
            return 1;
        }
        /// <summary>
        /// This count is read-only as well; only a getter is registered.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_dragCount (IntPtr L) {
            LuaDLL.lua_pushinteger(L, UICamera.dragCount);
            return 1;
        }
        /// <summary>
        /// Read-only. A null or destroyed camera takes the null branch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mainCamera (IntPtr L) {
            if (UICamera.mainCamera == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, UICamera.mainCamera, "Camera");
            }
            return 1;
        }
        /// <summary>
        /// Read-only. The value is wrapped under "UICamera" when set.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_eventHandler (IntPtr L) {
            if (UICamera.eventHandler == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, UICamera.eventHandler, "UICamera");
            }
            return 1;
        }
        /// <summary>
        /// Argument 1 is optional: nil is passed on as a null GameObject, and UICamera.IsPressed
        /// decides what that means. The result is pushed as a boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int IsPressed (IntPtr L) {
            GameObject go = null;
            if (!LuaDLL.lua_isnil(L, 1)) {
                go = (GameObject)Funcs.GetObj(L, 1);
            } else {
                go = null;
            }
            bool o = UICamera.IsPressed(go);
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        /// <summary>
        /// Reads a Vector3 from argument 1, copies it into pos and passes it to UICamera.Raycast.
        /// Only the boolean result is returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Raycast (IntPtr L) {
            Vector3 pos;
            Vector3 v = LuaStatic.ReadVector3FromLua(L, 1);
            pos = v;
            bool o = UICamera.Raycast(pos);
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        /// <summary>
        /// Treats argument 1 the same way as IsPressed: nil becomes a null GameObject, and one
        /// boolean is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int IsHighlighted (IntPtr L) {
            GameObject go = null;
            if (!LuaDLL.lua_isnil(L, 1)) {
                go = (GameObject)Funcs.GetObj(L, 1);
            } else {
                go = null;
            }
            bool o = UICamera.IsHighlighted(go);
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        /// <summary>
        /// Argument 1 is the layer number and argument 2 an optional type name. The wrapper name
        /// defaults to the runtime type of the found camera, and a string in argument 2 replaces
        /// it. Example: a found UICamera with no argument 2 is wrapped under "UICamera", while
        /// FindCameraForLayer(5, "Foo") wraps the same object under "Foo". When nothing is found,
        /// the null branch runs and argument 2 has no effect.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int FindCameraForLayer (IntPtr L) {
            int layer = 0;
            layer = LuaDLL.lua_tointeger(L, 1);
            UICamera o = UICamera.FindCameraForLayer(layer);
            // o is tested for null before GetType is called, because calling GetType on a null
            // reference would throw.
            string typename = (o == null) ? String.Empty : o.GetType().Name;
            if (LuaDLL.lua_isstring(L, 2)) {
                typename = LuaDLL.lua_tostring(L, 2);
            }
            if (o == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, o, typename);
            }
            return 1;
        }
        /// <summary>
        /// Argument 1 is the target GameObject or nil, argument 2 the function name and argument 3
        /// an optional payload. A nil payload becomes null. Nothing is pushed, so the Lua call
        /// yields no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Notify (IntPtr L) {
            GameObject go = null;
            if (!LuaDLL.lua_isnil(L, 1)) {
                go = (GameObject)Funcs.GetObj(L, 1);
            } else {
                go = null;
            }
            string funcName = null;
            funcName = LuaDLL.lua_tostring(L, 2);
            object obj = null;
            if (!LuaDLL.lua_isnil(L, 3)) {
                // No cast is made here: the payload is passed on as object, so a wrapped value of
                // any type is accepted.
                obj = Funcs.GetObj(L, 3);
            } else {
                obj = null;
            }
            UICamera.Notify(go, funcName, obj);
            return 0;
        }
        /// <summary>
        /// Uses the same type-name rule as FindCameraForLayer. With no override in argument 2, a
        /// found entry is wrapped under "MouseOrTouch", the simple name GetType().Name gives for
        /// the nested type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetMouse (IntPtr L) {
            int button = 0;
            button = LuaDLL.lua_tointeger(L, 1);
            UICamera.MouseOrTouch o = UICamera.GetMouse(button);
            string typename = (o == null) ? String.Empty : o.GetType().Name;
            if (LuaDLL.lua_isstring(L, 2)) {
                typename = LuaDLL.lua_tostring(L, 2);
            }
            if (o == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, o, typename);
            }
            return 1;
        }
        /// <summary>
        /// Argument 1 is the finger id. The null handling and the optional type name in argument 2
        /// match GetMouse.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetTouch (IntPtr L) {
            int fingerId = 0;
            fingerId = LuaDLL.lua_tointeger(L, 1);
            UICamera.MouseOrTouch o = UICamera.GetTouch(fingerId);
            string typename = (o == null) ? String.Empty : o.GetType().Name;
            if (LuaDLL.lua_isstring(L, 2)) {
                typename = LuaDLL.lua_tostring(L, 2);
            }
            if (o == null) {
                LuaStatic.addGameObject2Lua(L, null, String.Empty);
            } else {
                LuaStatic.addGameObject2Lua(L, o, typename);
            }
            return 1;
        }
        /// <summary>
        /// Forwards argument 1 and pushes nothing, so the method returns 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RemoveTouch (IntPtr L) {
            int fingerId = 0;
            fingerId = LuaDLL.lua_tointeger(L, 1);
            UICamera.RemoveTouch(fingerId);
            return 0;
        }
        /// <summary>
        /// Lets scripts test whether a wrapped UICamera is still usable. The userdata address at
        /// argument 1 is the key into objs. An address that was never registered, or has since been
        /// removed, reports true. For a found entry the result is self == null, and the cast
        /// requires the stored object to be a UICamera or null, since any other type throws
        /// InvalidCastException.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L) {
            IntPtr udata = LuaDLL.lua_touserdata(L, 1);
            UICamera self = null;
            object o = null;
            if (LuaUICamera.objs.TryGetValue(udata.ToInt64(), out o)) {
                self = (UICamera)o;
                LuaDLL.lua_pushboolean(L, self == null);
            } else {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }
        /// <summary>
        /// Builds the class table. Each callback is pushed and stored under its name in the table
        /// just below it at index -2, which leaves the table on top after each pair. Script-facing
        /// names match the C# method names. This method must run before SetMtLink, which reads the
        /// mtUICamera global.
        /// </summary>
        public static void Register(IntPtr L) {
            // The stack now holds just the new class table, which every setfield below targets.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_eventType);
            LuaDLL.lua_setfield(L, -2, "get_eventType");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_eventType);
            LuaDLL.lua_setfield(L, -2, "set_eventType");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_eventReceiverMask);
            LuaDLL.lua_setfield(L, -2, "get_eventReceiverMask");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_eventReceiverMask);
            LuaDLL.lua_setfield(L, -2, "set_eventReceiverMask");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_debug);
            LuaDLL.lua_setfield(L, -2, "get_debug");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_debug);
            LuaDLL.lua_setfield(L, -2, "set_debug");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_useMouse);
            LuaDLL.lua_setfield(L, -2, "get_useMouse");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_useMouse);
            LuaDLL.lua_setfield(L, -2, "set_useMouse");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_useTouch);
            LuaDLL.lua_setfield(L, -2, "get_useTouch");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_useTouch);
            LuaDLL.lua_setfield(L, -2, "set_useTouch");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_allowMultiTouch);
            LuaDLL.lua_setfield(L, -2, "get_allowMultiTouch");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_allowMultiTouch);
            LuaDLL.lua_setfield(L, -2, "set_allowMultiTouch");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_useKeyboard);
            LuaDLL.lua_setfield(L, -2, "get_useKeyboard");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_useKeyboard);
            LuaDLL.lua_setfield(L, -2, "set_useKeyboard");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_useController);
            LuaDLL.lua_setfield(L, -2, "get_useController");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_useController);
            LuaDLL.lua_setfield(L, -2, "set_useController");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_stickyTooltip);
            LuaDLL.lua_setfield(L, -2, "get_stickyTooltip");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_stickyTooltip);
            LuaDLL.lua_setfield(L, -2, "set_stickyTooltip");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_tooltipDelay);
            LuaDLL.lua_setfield(L, -2, "get_tooltipDelay");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_tooltipDelay);
            LuaDLL.lua_setfield(L, -2, "set_tooltipDelay");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_mouseDragThreshold);
            LuaDLL.lua_setfield(L, -2, "get_mouseDragThreshold");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_mouseDragThreshold);
            LuaDLL.lua_setfield(L, -2, "set_mouseDragThreshold");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_mouseClickThreshold);
            LuaDLL.lua_setfield(L, -2, "get_mouseClickThreshold");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_mouseClickThreshold);
            LuaDLL.lua_setfield(L, -2, "set_mouseClickThreshold");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_touchDragThreshold);
            LuaDLL.lua_setfield(L, -2, "get_touchDragThreshold");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_touchDragThreshold);
            LuaDLL.lua_setfield(L, -2, "set_touchDragThreshold");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_touchClickThreshold);
            LuaDLL.lua_setfield(L, -2, "get_touchClickThreshold");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_touchClickThreshold);
            LuaDLL.lua_setfield(L, -2, "set_touchClickThreshold");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_rangeDistance);
            LuaDLL.lua_setfield(L, -2, "get_rangeDistance");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_rangeDistance);
            LuaDLL.lua_setfield(L, -2, "set_rangeDistance");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_scrollAxisName);
            LuaDLL.lua_setfield(L, -2, "get_scrollAxisName");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_scrollAxisName);
            LuaDLL.lua_setfield(L, -2, "set_scrollAxisName");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_verticalAxisName);
            LuaDLL.lua_setfield(L, -2, "get_verticalAxisName");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_verticalAxisName);
            LuaDLL.lua_setfield(L, -2, "set_verticalAxisName");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_horizontalAxisName);
            LuaDLL.lua_setfield(L, -2, "get_horizontalAxisName");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_horizontalAxisName);
            LuaDLL.lua_setfield(L, -2, "set_horizontalAxisName");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_submitKey0);
            LuaDLL.lua_setfield(L, -2, "get_submitKey0");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_submitKey0);
            LuaDLL.lua_setfield(L, -2, "set_submitKey0");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_submitKey1);
            LuaDLL.lua_setfield(L, -2, "get_submitKey1");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_submitKey1);
            LuaDLL.lua_setfield(L, -2, "set_submitKey1");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_cancelKey0);
            LuaDLL.lua_setfield(L, -2, "get_cancelKey0");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_cancelKey0);
            LuaDLL.lua_setfield(L, -2, "set_cancelKey0");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_cancelKey1);
            LuaDLL.lua_setfield(L, -2, "get_cancelKey1");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_cancelKey1);
            LuaDLL.lua_setfield(L, -2, "set_cancelKey1");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_showTooltips);
            LuaDLL.lua_setfield(L, -2, "get_showTooltips");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_showTooltips);
            LuaDLL.lua_setfield(L, -2, "set_showTooltips");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_lastTouchPosition);
            LuaDLL.lua_setfield(L, -2, "get_lastTouchPosition");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_lastTouchPosition);
            LuaDLL.lua_setfield(L, -2, "set_lastTouchPosition");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_lastWorldPosition);
            LuaDLL.lua_setfield(L, -2, "get_lastWorldPosition");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_lastWorldPosition);
            LuaDLL.lua_setfield(L, -2, "set_lastWorldPosition");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_lastHit);
            LuaDLL.lua_setfield(L, -2, "get_lastHit");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_lastHit);
            LuaDLL.lua_setfield(L, -2, "set_lastHit");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_current);
            LuaDLL.lua_setfield(L, -2, "get_current");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_current);
            LuaDLL.lua_setfield(L, -2, "set_current");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_currentCamera);
            LuaDLL.lua_setfield(L, -2, "get_currentCamera");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_currentCamera);
            LuaDLL.lua_setfield(L, -2, "set_currentCamera");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_currentScheme);
            LuaDLL.lua_setfield(L, -2, "get_currentScheme");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_currentScheme);
            LuaDLL.lua_setfield(L, -2, "set_currentScheme");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_currentTouchID);
            LuaDLL.lua_setfield(L, -2, "get_currentTouchID");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_currentTouchID);
            LuaDLL.lua_setfield(L, -2, "set_currentTouchID");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_currentKey);
            LuaDLL.lua_setfield(L, -2, "get_currentKey");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_currentKey);
            LuaDLL.lua_setfield(L, -2, "set_currentKey");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_currentRay);
            LuaDLL.lua_setfield(L, -2, "get_currentRay");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_currentTouch);
            LuaDLL.lua_setfield(L, -2, "get_currentTouch");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_currentTouch);
            LuaDLL.lua_setfield(L, -2, "set_currentTouch");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_inputHasFocus);
            LuaDLL.lua_setfield(L, -2, "get_inputHasFocus");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_inputHasFocus);
            LuaDLL.lua_setfield(L, -2, "set_inputHasFocus");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_genericEventHandler);
            LuaDLL.lua_setfield(L, -2, "get_genericEventHandler");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_genericEventHandler);
            LuaDLL.lua_setfield(L, -2, "set_genericEventHandler");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_fallThrough);
            LuaDLL.lua_setfield(L, -2, "get_fallThrough");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_fallThrough);
            LuaDLL.lua_setfield(L, -2, "set_fallThrough");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_cachedCamera);
            LuaDLL.lua_setfield(L, -2, "get_cachedCamera");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_isDragging);
            LuaDLL.lua_setfield(L, -2, "get_isDragging");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_isDragging);
            LuaDLL.lua_setfield(L, -2, "set_isDragging");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_hoveredObject);
            LuaDLL.lua_setfield(L, -2, "get_hoveredObject");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_hoveredObject);
            LuaDLL.lua_setfield(L, -2, "set_hoveredObject");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_selectedObject);
            LuaDLL.lua_setfield(L, -2, "get_selectedObject");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.set_selectedObject);
            LuaDLL.lua_setfield(L, -2, "set_selectedObject");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_touchCount);
            LuaDLL.lua_setfield(L, -2, "get_touchCount");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_dragCount);
            LuaDLL.lua_setfield(L, -2, "get_dragCount");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_mainCamera);
            LuaDLL.lua_setfield(L, -2, "get_mainCamera");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_eventHandler);
            LuaDLL.lua_setfield(L, -2, "get_eventHandler");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.IsPressed);
            LuaDLL.lua_setfield(L, -2, "IsPressed");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.Raycast);
            LuaDLL.lua_setfield(L, -2, "Raycast");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.IsHighlighted);
            LuaDLL.lua_setfield(L, -2, "IsHighlighted");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.FindCameraForLayer);
            LuaDLL.lua_setfield(L, -2, "FindCameraForLayer");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.Notify);
            LuaDLL.lua_setfield(L, -2, "Notify");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.GetMouse);
            LuaDLL.lua_setfield(L, -2, "GetMouse");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.GetTouch);
            LuaDLL.lua_setfield(L, -2, "GetTouch");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.RemoveTouch);
            LuaDLL.lua_setfield(L, -2, "RemoveTouch");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUICamera.get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // This is the only entry not defined in this class: "unbind" reuses a shared LuaStatic
            // callback.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Duplicates the class table so setglobal can consume the copy while the original
            // stays for the proxy built next.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUICamera");
            // The stack is now [class, proxy]. pushvalue(-2) copies the class table to the top so
            // it becomes the proxy's __index, which makes every field reachable through
            // mtpUICamera by lookup rather than by copying.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            // setglobal pops the proxy and the pop removes the class table, which leaves the stack
            // as it was on entry.
            LuaDLL.lua_setglobal(L, "mtpUICamera");
            LuaDLL.lua_pop(L, 1);
        }
        /// <summary>
        /// Needs the globals mtUICamera from Register, mtpMonoBehaviour and createcstable to exist.
        /// Making mtpMonoBehaviour the metatable of mtUICamera means a name missing from the
        /// UICamera table can be resolved through mtpMonoBehaviour's __index, if it carries one as
        /// mtpUICamera does.
        /// </summary>
        public static void SetMtLink(IntPtr L) {
            LuaDLL.lua_getglobal(L, "mtUICamera");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            // Pops mtpMonoBehaviour and leaves [mtUICamera] on the stack.
            LuaDLL.lua_setmetatable(L, -2);
            // This new table holds the class name and the finalizer. It is published as the global
            // UICamera below, with the class table built next as its metatable.
            LuaDLL.lua_newtable(L);
            // init the name
            LuaDLL.lua_pushstring(L, "UICamera");
            LuaDLL.lua_setfield(L, -2, "name");
            // finalizer
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            // The stack is now [mtUICamera, named table, new class table].
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // Each pushvalue(-4) reaches past the values pushed since, so the copies arrive in
            // order as mtUICamera, the named table and the new class table. Before the call the
            // stack is [mt, named, new, createcstable, mt, named, new].
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Calls createcstable with those three arguments in protected mode and keeps no
            // results. A successful call pops the function and its arguments, which restores [mt,
            // named, new].
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops the class table and makes it the metatable of the name/finalizer table, which
            // is left on top for setglobal.
            LuaDLL.lua_setmetatable(L, -2);
            // Pops the named table into the global UICamera.
            LuaDLL.lua_setglobal(L, "UICamera");
            // Removes mtUICamera, which leaves the stack balanced.
            LuaDLL.lua_pop(L, 1);
        }
    }
}
