/*
 * Binds a UIFollowTarget component for Lua: slot 1 holds the component, slot 2 holds any new
 * value, and each callback returns how many values it pushed. Three fields hold Unity object
 * references and pass through addGameObject2Lua and Funcs.GetObj, while disableIfInvisible is a
 * plain boolean. Register publishes the method table as mtUIFollowTarget and mtpUIFollowTarget.
 * SetMtLink, run after Register, chains that table to mtpMonoBehaviour and creates the
 * UIFollowTarget global.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;

    public class LuaUIFollowTarget
    {
        /// <summary>
        /// Pushes target wrapped as a Transform. A null target still goes through addGameObject2Lua
        /// with an empty type name, so Lua always receives one value. If slot 1 is nil or the wrong
        /// type, the callback raises a Lua error with the nullobj message.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_target(IntPtr L)
        {
            UIFollowTarget obj = Funcs.GetObj(L, 1) as UIFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.target == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
                return 1;
            }
            LuaStatic.addGameObject2Lua(L, obj.target, "Transform");
            return 1;
        }

        /// <summary>
        /// Nil in slot 2 clears target. Any other value is fetched with Funcs.GetObj and cast
        /// explicitly, which throws InvalidCastException if it is not a Transform.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_target(IntPtr L)
        {
            UIFollowTarget obj = Funcs.GetObj(L, 1) as UIFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.target = (UnityEngine.Transform) Funcs.GetObj(L, 2);
                return 0;
            }
            obj.target = null;
            return 0;
        }

        /// <summary>
        /// Pushes gameCamera under the type name Camera, or the null wrapper when the field is
        /// unset.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_gameCamera(IntPtr L)
        {
            UIFollowTarget obj = Funcs.GetObj(L, 1) as UIFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.gameCamera == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
                return 1;
            }
            LuaStatic.addGameObject2Lua(L, obj.gameCamera, "Camera");
            return 1;
        }

        /// <summary>
        /// Follows the same nil-clears rule as set_target, with the cast going to Camera.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_gameCamera(IntPtr L)
        {
            UIFollowTarget obj = Funcs.GetObj(L, 1) as UIFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.gameCamera = (UnityEngine.Camera) Funcs.GetObj(L, 2);
                return 0;
            }
            obj.gameCamera = null;
            return 0;
        }

        /// <summary>
        /// Mirrors get_gameCamera for the separate uiCamera field.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_uiCamera(IntPtr L)
        {
            UIFollowTarget obj = Funcs.GetObj(L, 1) as UIFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.uiCamera == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
                return 1;
            }
            LuaStatic.addGameObject2Lua(L, obj.uiCamera, "Camera");
            return 1;
        }

        /// <summary>
        /// Assigns uiCamera from slot 2, or clears it when slot 2 is nil.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_uiCamera(IntPtr L)
        {
            UIFollowTarget obj = Funcs.GetObj(L, 1) as UIFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.uiCamera = (UnityEngine.Camera) Funcs.GetObj(L, 2);
                return 0;
            }
            obj.uiCamera = null;
            return 0;
        }

        /// <summary>
        /// Pushes disableIfInvisible as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_disableIfInvisible(IntPtr L)
        {
            UIFollowTarget obj = Funcs.GetObj(L, 1) as UIFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, obj.disableIfInvisible);
            return 1;
        }

        /// <summary>
        /// Lua truthiness decides the value: nil, false or an omitted argument clear the flag,
        /// while 0 sets it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_disableIfInvisible(IntPtr L)
        {
            UIFollowTarget obj = Funcs.GetObj(L, 1) as UIFollowTarget;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.disableIfInvisible = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        /// <summary>
        /// Looks up the slot-1 userdata address in the shared objs dictionary. It pushes true when
        /// no entry exists or when the stored component compares equal to null, and it never raises
        /// the nullobj error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIFollowTarget gameObject = null;
            object obj2 = null;
            if (objs.TryGetValue(p.ToInt64(), out obj2))
            {
                gameObject = (UIFollowTarget) obj2;
                LuaDLL.lua_pushboolean(L, gameObject == null);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, true);
            return 1;
        }

        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs, and in this class only
        /// get_isnil reads it.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Fills one table with the callbacks and unbind, then stores it as mtUIFollowTarget. A
        /// proxy table whose __index points at it is stored as mtpUIFollowTarget, and the stack
        /// returns to its starting height.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIFollowTarget.get_target));
            LuaDLL.lua_setfield(L, -2, "get_target");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIFollowTarget.set_target));
            LuaDLL.lua_setfield(L, -2, "set_target");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIFollowTarget.get_gameCamera));
            LuaDLL.lua_setfield(L, -2, "get_gameCamera");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIFollowTarget.set_gameCamera));
            LuaDLL.lua_setfield(L, -2, "set_gameCamera");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIFollowTarget.get_uiCamera));
            LuaDLL.lua_setfield(L, -2, "get_uiCamera");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIFollowTarget.set_uiCamera));
            LuaDLL.lua_setfield(L, -2, "set_uiCamera");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIFollowTarget.get_disableIfInvisible));
            LuaDLL.lua_setfield(L, -2, "get_disableIfInvisible");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIFollowTarget.set_disableIfInvisible));
            LuaDLL.lua_setfield(L, -2, "set_disableIfInvisible");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIFollowTarget.get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Setglobal consumes this copy, while the original stays below for the __index
            // assignment.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIFollowTarget");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIFollowTarget");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Must run after Register. Links mtUIFollowTarget to mtpMonoBehaviour so missing names
        /// fall back to MonoBehaviour. It then makes the global UIFollowTarget an info table with
        /// name and __gc fields, whose metatable is a fresh table passed to createcstable together
        /// with the method table and the info table.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIFollowTarget");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIFollowTarget");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // The three pushvalue -4 calls copy, in order, the method table, the info table and
            // the fresh table as the arguments to createcstable.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Makes the fresh table the metatable of the info table. The info table is then
            // published as UIFollowTarget, and the method table is popped last.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIFollowTarget");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
