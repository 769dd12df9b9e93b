/*
 * Exposes a UIDraggableCamera component to Lua. Each static callback takes the wrapped object from
 * stack slot 1, then reads or writes one of its fields or forwards one method call, and returns
 * the number of values it pushed. Register builds the method table and publishes it as the globals
 * mtUIDraggableCamera and mtpUIDraggableCamera. SetMtLink must run after Register, once
 * mtpMonoBehaviour and createcstable exist, to chain lookups to the MonoBehaviour table and create
 * the UIDraggableCamera global. Objects are found through Funcs.GetObj and the handle dictionary
 * shared with LuaStatic.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LuaUIDraggableCamera
    {
        /// <summary>
        /// Lua getter that pushes currentMomentum as a Vector2 through LuaStatic.WriteVector2ToLua
        /// and reports one result. If slot 1 is nil or not a UIDraggableCamera, the as-cast yields
        /// null. That case becomes a traceback plus a Lua error instead of a
        /// NullReferenceException, and every callback in this class uses the same guard.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_currentMomentum(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector2ToLua(L, obj.currentMomentum);
            return 1;
        }

        /// <summary>
        /// Setter that reads the Vector2 at slot 2 and stores it, returning 0 because nothing is
        /// pushed back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_currentMomentum(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector2 currentMomentum = new Vector2();
            currentMomentum = LuaStatic.ReadVector2FromLua(L, 2);
            obj.currentMomentum = currentMomentum;
            return 0;
        }

        /// <summary>
        /// Pushes rootForBounds wrapped as a Transform. An unset field still pushes a value,
        /// through the null path with an empty type name, so the Lua caller always gets exactly one
        /// result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_rootForBounds(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.rootForBounds == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
                return 1;
            }
            LuaStatic.addGameObject2Lua(L, obj.rootForBounds, "Transform");
            return 1;
        }

        /// <summary>
        /// Assigns rootForBounds from slot 2. Nil clears the field. Anything else is resolved with
        /// Funcs.GetObj and cast explicitly, so an object that is not a Transform throws
        /// InvalidCastException instead of being stored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_rootForBounds(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.rootForBounds = (Transform) Funcs.GetObj(L, 2);
                return 0;
            }
            obj.rootForBounds = null;
            return 0;
        }

        /// <summary>
        /// Uses the same Vector2 marshalling as get_currentMomentum, applied to scale.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_scale(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector2ToLua(L, obj.scale);
            return 1;
        }

        /// <summary>
        /// Writes scale from the Vector2 read out of slot 2, returning no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_scale(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector2 scale = new Vector2();
            scale = LuaStatic.ReadVector2FromLua(L, 2);
            obj.scale = scale;
            return 0;
        }

        /// <summary>
        /// Pushes the float scrollWheelFactor as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_scrollWheelFactor(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushnumber(L, obj.scrollWheelFactor);
            return 1;
        }

        /// <summary>
        /// Narrows the slot-2 number to float. Under the Lua C API, a value that is not a number
        /// and cannot be converted reads as 0, so a missing argument sets the factor to 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_scrollWheelFactor(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.scrollWheelFactor = (float) LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        /// <summary>
        /// Exposes the enum as its underlying integer, so Lua code compares dragEffect against
        /// numeric values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_dragEffect(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, (int) obj.dragEffect);
            return 1;
        }

        /// <summary>
        /// Casts the slot-2 integer straight to UIDragObject.DragEffect. C# enum casts do not check
        /// range, so a value such as 7 is stored even if no member has it, and a non-number arrives
        /// as 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_dragEffect(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.dragEffect = (UIDragObject.DragEffect)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// Pushes smoothDragStart as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_smoothDragStart(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, obj.smoothDragStart);
            return 1;
        }

        /// <summary>
        /// Follows Lua truthiness, where only nil and false read as false. So 0 or an empty string
        /// from Lua sets the flag to true, and an omitted argument sets it to false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_smoothDragStart(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.smoothDragStart = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        /// <summary>
        /// Pushes momentumAmount as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_momentumAmount(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushnumber(L, obj.momentumAmount);
            return 1;
        }

        /// <summary>
        /// Stores slot 2 as a float, using the same conversion as set_scrollWheelFactor, so missing
        /// or non-numeric input becomes 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_momentumAmount(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.momentumAmount = (float) LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        /// <summary>
        /// Forwards ConstrainToBounds with the truthiness of slot 2, where an omitted argument
        /// means false. It pushes the component's boolean result, and it is the only method wrapper
        /// in this class that returns a value to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ConstrainToBounds(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            bool immediate = false;
            immediate = LuaDLL.lua_toboolean(L, 2);
            bool retVal = obj.ConstrainToBounds(immediate);
            LuaDLL.lua_pushboolean(L, retVal);
            return 1;
        }

        /// <summary>
        /// Forwards Press with the truthiness of slot 2, so calling it with no second argument
        /// passes false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Press(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            bool isPressed = false;
            isPressed = LuaDLL.lua_toboolean(L, 2);
            obj.Press(isPressed);
            return 0;
        }

        /// <summary>
        /// Reads the drag delta as a Vector2 from slot 2 and hands it to the component's Drag,
        /// returning nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Drag(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector2 delta = new Vector2();
            Vector2 value = new Vector2();
            value = LuaStatic.ReadVector2FromLua(L, 2);
            delta = value;
            obj.Drag(delta);
            return 0;
        }

        /// <summary>
        /// Passes the slot-2 number to Scroll as a float, which is 0 when the argument is absent.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Scroll(IntPtr L)
        {
            UIDraggableCamera obj = Funcs.GetObj(L, 1) as UIDraggableCamera;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            float delta = 0f;
            delta = (float) LuaDLL.lua_tonumber(L, 2);
            obj.Scroll(delta);
            return 0;
        }

        /// <summary>
        /// Reports whether the handle in slot 1 still maps to a live object, using its userdata
        /// address as the key into objs. A missing key pushes true, and a found entry pushes the
        /// result of comparing the cast object with null. This callback skips Funcs.GetObj and the
        /// nullobj error, so it answers instead of raising. The explicit cast throws if the entry
        /// holds another type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIDraggableCamera gameObject = null;
            object obj2 = null;
            if (objs.TryGetValue(p.ToInt64(), out obj2))
            {
                gameObject = (UIDraggableCamera) obj2;
                LuaDLL.lua_pushboolean(L, gameObject == null);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, true);
            return 1;
        }

        /// <summary>
        /// Alias of LuaStatic.objs, so both names refer to the one dictionary. It is keyed by
        /// userdata address as a 64-bit integer, so entries added elsewhere are visible to
        /// get_isnil.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Builds one table that holds each callback above under its Lua name, plus unbind mapped
        /// to LuaStatic.removeGameObjectFrameCache. That table is stored as mtUIDraggableCamera. A
        /// second table whose __index is that table is stored as mtpUIDraggableCamera, so anything
        /// using it as a metatable resolves these names. The Lua stack ends at the height it
        /// started.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.get_currentMomentum));
            LuaDLL.lua_setfield(L, -2, "get_currentMomentum");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.set_currentMomentum));
            LuaDLL.lua_setfield(L, -2, "set_currentMomentum");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.get_rootForBounds));
            LuaDLL.lua_setfield(L, -2, "get_rootForBounds");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.set_rootForBounds));
            LuaDLL.lua_setfield(L, -2, "set_rootForBounds");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.get_scale));
            LuaDLL.lua_setfield(L, -2, "get_scale");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.set_scale));
            LuaDLL.lua_setfield(L, -2, "set_scale");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.get_scrollWheelFactor));
            LuaDLL.lua_setfield(L, -2, "get_scrollWheelFactor");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.set_scrollWheelFactor));
            LuaDLL.lua_setfield(L, -2, "set_scrollWheelFactor");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.get_dragEffect));
            LuaDLL.lua_setfield(L, -2, "get_dragEffect");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.set_dragEffect));
            LuaDLL.lua_setfield(L, -2, "set_dragEffect");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.get_smoothDragStart));
            LuaDLL.lua_setfield(L, -2, "get_smoothDragStart");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.set_smoothDragStart));
            LuaDLL.lua_setfield(L, -2, "set_smoothDragStart");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.get_momentumAmount));
            LuaDLL.lua_setfield(L, -2, "get_momentumAmount");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.set_momentumAmount));
            LuaDLL.lua_setfield(L, -2, "set_momentumAmount");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.ConstrainToBounds));
            LuaDLL.lua_setfield(L, -2, "ConstrainToBounds");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.Press));
            LuaDLL.lua_setfield(L, -2, "Press");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.Drag));
            LuaDLL.lua_setfield(L, -2, "Drag");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.Scroll));
            LuaDLL.lua_setfield(L, -2, "Scroll");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIDraggableCamera.get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Duplicates the method table, because setglobal pops one copy while the other must
            // stay for the __index step.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIDraggableCamera");
            LuaDLL.lua_newtable(L);
            // With the stack holding the method table and then the new table, this copies the
            // method table to the top so setfield can pop it into __index.
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIDraggableCamera");
            // Drops the method table still left on the stack.
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Needs Register to have run first. Gives mtUIDraggableCamera the metatable
        /// mtpMonoBehaviour, so names not found here fall back to the MonoBehaviour table. It then
        /// builds the UIDraggableCamera global: an info table with name and __gc fields, whose
        /// metatable is a second table passed to the Lua function createcstable.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIDraggableCamera");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIDraggableCamera");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // The stack holds the method table, the info table, the new table and createcstable.
            // Each pushvalue -4 reaches one slot deeper as the stack grows, so the three copies
            // push the method table, the info table and the new table, in that order.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Calls createcstable with those three arguments and asks for no results. On success
            // it leaves the method table, the info table and the new table.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops the new table and makes it the metatable of the info table just below it.
            LuaDLL.lua_setmetatable(L, -2);
            // Publishes the info table, now carrying that metatable, as the global
            // UIDraggableCamera.
            LuaDLL.lua_setglobal(L, "UIDraggableCamera");
            // Pops the method table pushed by the first getglobal.
            LuaDLL.lua_pop(L, 1);
        }
    }
}
