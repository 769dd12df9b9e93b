/*
 * Lets Lua scripts reach a HUDFollowTarget's per-object target, disableIfInvisible, enableAll and
 * offset, its class-wide gameCamera, uiCamera, cullDistance and cullZDepth, and its SetVisible
 * method. Callbacks for per-object members take the receiver from Lua stack slot 1 and the new
 * value from slot 2, raising a Lua error when the receiver cannot be resolved. Callbacks for
 * class-wide members take no receiver, so their setters read the value from slot 1 and never raise
 * that error. Register builds the callback table and publishes mtHUDFollowTarget and
 * mtpHUDFollowTarget; SetMtLink, which must run after it, chains that table to mtpMonoBehaviour
 * and publishes the HUDFollowTarget global. get_isnil uses the object map shared with LuaStatic.
 */
namespace LuaInterface
{
    using UnityEngine;
    using System;
    using System.Collections.Generic;

    public class LuaHUDFollowTarget
    {
        public LuaHUDFollowTarget() { }

        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs, keyed by userdata addresses read
        /// as 64-bit integers.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<long, System.Object> objs = LuaStatic.objs;

        /// <summary>
        /// Pushes target and always reports one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_target(System.IntPtr L)
        {
            // The as cast gives null for a missing object and for one of another type alike, and
            // both reach the error path.
            HUDFollowTarget obj = Funcs.GetObj(L, 1) as HUDFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.target == null)
            {
                // A null target is still pushed through addGameObject2Lua, with an empty type
                // name.
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.target, "Transform");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_target(System.IntPtr L)
        {
            HUDFollowTarget obj = Funcs.GetObj(L, 1) as HUDFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // nil clears target; any other value must resolve to a Transform, or the explicit cast
            // throws InvalidCastException.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.target = (UnityEngine.Transform)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.target = null;
            }
            return 0;
        }

        /// <summary>
        /// gameCamera is read through the class, not an instance, so this callback ignores any
        /// arguments and cannot fail on a missing receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_gameCamera(System.IntPtr L)
        {
            if (HUDFollowTarget.gameCamera == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, HUDFollowTarget.gameCamera, "Camera");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_gameCamera(System.IntPtr L)
        {
            // Slot 1 holds the value here because there is no receiver; a call that passes an
            // instance first would read that instance instead.
            if (!LuaDLL.lua_isnil(L, 1))
            {
                // A non-nil value that resolves to something other than a Camera makes this cast
                // throw.
                HUDFollowTarget.gameCamera = (UnityEngine.Camera)Funcs.GetObj(L, 1);
            }
            else
            {
                HUDFollowTarget.gameCamera = null;
            }
            return 0;
        }

        /// <summary>
        /// Class-wide like gameCamera: no receiver is read, and one value is always pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_uiCamera(System.IntPtr L)
        {
            if (HUDFollowTarget.uiCamera == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, HUDFollowTarget.uiCamera, "Camera");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_uiCamera(System.IntPtr L)
        {
            // As with gameCamera, the value is read from slot 1 and nil clears the shared field.
            if (!LuaDLL.lua_isnil(L, 1))
            {
                HUDFollowTarget.uiCamera = (UnityEngine.Camera)Funcs.GetObj(L, 1);
            }
            else
            {
                HUDFollowTarget.uiCamera = null;
            }
            return 0;
        }

        /// <summary>
        /// Pushes disableIfInvisible as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_disableIfInvisible(System.IntPtr L)
        {
            HUDFollowTarget obj = Funcs.GetObj(L, 1) as HUDFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, obj.disableIfInvisible);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_disableIfInvisible(System.IntPtr L)
        {
            HUDFollowTarget obj = Funcs.GetObj(L, 1) as HUDFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_toboolean gives false only for nil and false, so a missing argument turns the
            // flag off and 0 turns it on.
            obj.disableIfInvisible = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_enableAll(System.IntPtr L)
        {
            HUDFollowTarget obj = Funcs.GetObj(L, 1) as HUDFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Pushes enableAll as a Lua boolean.
            LuaDLL.lua_pushboolean(L, obj.enableAll);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_enableAll(System.IntPtr L)
        {
            HUDFollowTarget obj = Funcs.GetObj(L, 1) as HUDFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Same conversion as disableIfInvisible: only nil and false switch enableAll off.
            obj.enableAll = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        /// <summary>
        /// Class-wide value, pushed as a double without needing a receiver.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cullDistance(System.IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, HUDFollowTarget.cullDistance);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_cullDistance(System.IntPtr L)
        {
            // Read from slot 1; a value that is not a number or numeric string becomes 0, and the
            // double is narrowed to float.
            HUDFollowTarget.cullDistance = (float)LuaDLL.lua_tonumber(L, 1);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cullZDepth(System.IntPtr L)
        {
            // Class-wide value, pushed as a double without needing a receiver.
            LuaDLL.lua_pushnumber(L, HUDFollowTarget.cullZDepth);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_cullZDepth(System.IntPtr L)
        {
            // Same conversion as cullDistance: slot 1, non-numeric input becomes 0, narrowed to
            // float.
            HUDFollowTarget.cullZDepth = (float)LuaDLL.lua_tonumber(L, 1);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_offset(System.IntPtr L)
        {
            HUDFollowTarget obj = Funcs.GetObj(L, 1) as HUDFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // LuaStatic.WriteVector3ToLua pushes the offset as the single result.
            LuaStatic.WriteVector3ToLua(L, obj.offset);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_offset(System.IntPtr L)
        {
            HUDFollowTarget obj = Funcs.GetObj(L, 1) as HUDFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.Vector3 argTmp0 = default(UnityEngine.Vector3);
            // The Vector3 is read from slot 2 by LuaStatic.ReadVector3FromLua and assigned as a
            // whole.
            argTmp0 = LuaStatic.ReadVector3FromLua(L, 2);
            obj.offset = argTmp0;
            return 0;
        }

        /// <summary>
        /// Forwards a flag from slot 2 to HUDFollowTarget.SetVisible and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetVisible(System.IntPtr L)
        {
            HUDFollowTarget obj = Funcs.GetObj(L, 1) as HUDFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            System.Boolean arg0 = false;
            // lua_toboolean maps nil or an omitted argument to false and every value other than
            // nil and false to true.
            arg0 = LuaDLL.lua_toboolean(L, 2);
            obj.SetVisible(arg0);
            return 0;
        }

        /// <summary>
        /// Never raises an error: pushes true when the userdata address in slot 1 has no entry in
        /// objs or the entry compares equal to null, otherwise false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(System.IntPtr L)
        {
            System.IntPtr ud = LuaDLL.lua_touserdata(L, 1);
            HUDFollowTarget lobj = null;
            System.Object cdata = null;
            if (objs.TryGetValue(ud.ToInt64(), out cdata))
            {
                // The explicit cast throws InvalidCastException if the entry under that key is of
                // another type.
                lobj = (HUDFollowTarget)cdata;
                LuaDLL.lua_pushboolean(L, lobj == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Static and instance members share this one table, so Lua code reaches both through the
        /// same name lookup.
        /// </summary>
        public static void Register(System.IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_target));
            LuaDLL.lua_setfield(L, -2, "get_target");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_target));
            LuaDLL.lua_setfield(L, -2, "set_target");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_gameCamera));
            LuaDLL.lua_setfield(L, -2, "get_gameCamera");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_gameCamera));
            LuaDLL.lua_setfield(L, -2, "set_gameCamera");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_uiCamera));
            LuaDLL.lua_setfield(L, -2, "get_uiCamera");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_uiCamera));
            LuaDLL.lua_setfield(L, -2, "set_uiCamera");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_disableIfInvisible));
            LuaDLL.lua_setfield(L, -2, "get_disableIfInvisible");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_disableIfInvisible));
            LuaDLL.lua_setfield(L, -2, "set_disableIfInvisible");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_enableAll));
            LuaDLL.lua_setfield(L, -2, "get_enableAll");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_enableAll));
            LuaDLL.lua_setfield(L, -2, "set_enableAll");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cullDistance));
            LuaDLL.lua_setfield(L, -2, "get_cullDistance");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_cullDistance));
            LuaDLL.lua_setfield(L, -2, "set_cullDistance");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cullZDepth));
            LuaDLL.lua_setfield(L, -2, "get_cullZDepth");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_cullZDepth));
            LuaDLL.lua_setfield(L, -2, "set_cullZDepth");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_offset));
            LuaDLL.lua_setfield(L, -2, "get_offset");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_offset));
            LuaDLL.lua_setfield(L, -2, "set_offset");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetVisible));
            LuaDLL.lua_setfield(L, -2, "SetVisible");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // unbind maps to LuaStatic.removeGameObjectFrameCache, as for the other bound types.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // lua_setglobal pops its value, so the table is copied first and the original stays on
            // the stack for the next step.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtHUDFollowTarget");
            // Makes mtpHUDFollowTarget, whose __index is the callback table, then pops the
            // callback table so the stack returns to its starting height.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpHUDFollowTarget");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Reads the globals mtHUDFollowTarget and mtpMonoBehaviour, so both must have been
        /// registered before this runs.
        /// </summary>
        public static void SetMtLink(System.IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtHUDFollowTarget");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            // mtpMonoBehaviour becomes the metatable of mtHUDFollowTarget, so keys missing here
            // are looked up through its __index.
            LuaDLL.lua_setmetatable(L, -2);
            // Builds the table published as the global HUDFollowTarget, with name set to the type
            // name and __gc set to LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "HUDFollowTarget");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // Each pushvalue(-4) copies the next of mt, meta and cls, so the call is
            // createcstable(mtHUDFollowTarget, meta, cls) with no results kept.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops cls and makes it the metatable of meta; meta becomes the global HUDFollowTarget
            // and the final pop removes mtHUDFollowTarget.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "HUDFollowTarget");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
