/*
 * Lets Lua scripts read and write the targetObj, cam, brushTexture and removedRate fields of a
 * GuaGuaLe object, and call its PaintAt, MaskAll and ShowAll. Each instance callback takes its
 * receiver from Lua stack slot 1 through Funcs.GetObj and raises a Lua error when that slot holds
 * nothing usable. Register must run first: it builds the callback table and publishes it as the
 * globals mtGuaGuaLe and mtpGuaGuaLe. SetMtLink then reads mtGuaGuaLe back, chains it to
 * mtpMonoBehaviour and publishes the GuaGuaLe global. get_isnil works on the object map shared
 * with LuaStatic.
 */
namespace LuaInterface
{
    using UnityEngine;
    using System;
    using System.Collections.Generic;

    public class LuaGuaGuaLe
    {
        public LuaGuaGuaLe() { }

        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs, so entries added or removed there
        /// are seen here; keys are userdata addresses read as 64-bit integers.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<long, System.Object> objs = LuaStatic.objs;

        /// <summary>
        /// Pushes targetObj and reports one result, so a Lua caller always receives exactly one
        /// value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_targetObj(System.IntPtr L)
        {
            // The as cast gives null both for a missing object and for an object of another type,
            // so both cases take the error path below.
            GuaGuaLe obj = Funcs.GetObj(L, 1) as GuaGuaLe;
            if (obj == null)
            {
                // Reports the call on a missing or wrong-typed receiver through
                // LuaStatic.traceback, then raises a Lua error instead of touching the field.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.targetObj == null)
            {
                // A null field is still handed to addGameObject2Lua, with an empty type name, so
                // the getter still returns one value.
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                // The second argument is the type name passed along with the object, here matching
                // the field's declared type.
                LuaStatic.addGameObject2Lua(L, obj.targetObj, "GameObject");
            }
            return 1;
        }

        /// <summary>
        /// Assigns targetObj from stack slot 2 and returns 0 because nothing is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_targetObj(System.IntPtr L)
        {
            GuaGuaLe obj = Funcs.GetObj(L, 1) as GuaGuaLe;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // nil clears the field; any other value goes through Funcs.GetObj and an explicit
            // cast, which throws InvalidCastException if the resolved object is not a GameObject.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.targetObj = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.targetObj = null;
            }
            return 0;
        }

        /// <summary>
        /// Same shape as get_targetObj, passing the Camera type name when cam is set.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cam(System.IntPtr L)
        {
            GuaGuaLe obj = Funcs.GetObj(L, 1) as GuaGuaLe;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.cam == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.cam, "Camera");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_cam(System.IntPtr L)
        {
            GuaGuaLe obj = Funcs.GetObj(L, 1) as GuaGuaLe;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // nil clears cam; any other value must resolve to a Camera or the explicit cast
            // throws.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.cam = (UnityEngine.Camera)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.cam = null;
            }
            return 0;
        }

        /// <summary>
        /// Same shape as the other object getters, with the Texture2D type name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_brushTexture(System.IntPtr L)
        {
            GuaGuaLe obj = Funcs.GetObj(L, 1) as GuaGuaLe;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.brushTexture == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.brushTexture, "Texture2D");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_brushTexture(System.IntPtr L)
        {
            GuaGuaLe obj = Funcs.GetObj(L, 1) as GuaGuaLe;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // nil clears brushTexture; any other value must resolve to a Texture2D or the explicit
            // cast throws.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.brushTexture = (UnityEngine.Texture2D)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.brushTexture = null;
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_removedRate(System.IntPtr L)
        {
            GuaGuaLe obj = Funcs.GetObj(L, 1) as GuaGuaLe;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The float field widens to the double that lua_pushnumber takes, with no loss.
            LuaDLL.lua_pushnumber(L, obj.removedRate);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_removedRate(System.IntPtr L)
        {
            GuaGuaLe obj = Funcs.GetObj(L, 1) as GuaGuaLe;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_tonumber gives 0 for a value that is neither a number nor a numeric string, so
            // such an argument sets the rate to 0; the double is then narrowed to float.
            obj.removedRate = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        /// <summary>
        /// Expects the receiver in slot 1, a Vector3 in slot 2, a Vector2 in slot 3 and a flag in
        /// slot 4, forwards them in that order to GuaGuaLe.PaintAt and returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int PaintAt(System.IntPtr L)
        {
            GuaGuaLe obj = Funcs.GetObj(L, 1) as GuaGuaLe;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
            UnityEngine.Vector3 argTmp0 = default(UnityEngine.Vector3);
            argTmp0 = LuaStatic.ReadVector3FromLua(L, 2);
            arg0 = argTmp0;
            UnityEngine.Vector2 arg1 = default(UnityEngine.Vector2);
            UnityEngine.Vector2 argTmp1 = default(UnityEngine.Vector2);
            argTmp1 = LuaStatic.ReadVector2FromLua(L, 3);
            arg1 = argTmp1;
            System.Boolean arg2 = false;
            // lua_toboolean treats only nil and false as false, so an omitted fourth argument
            // passes false and the number 0 passes true.
            arg2 = LuaDLL.lua_toboolean(L, 4);
            obj.PaintAt(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// Takes only the receiver and pushes nothing back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int MaskAll(System.IntPtr L)
        {
            GuaGuaLe obj = Funcs.GetObj(L, 1) as GuaGuaLe;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.MaskAll();
            return 0;
        }

        /// <summary>
        /// Takes only the receiver and pushes nothing back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ShowAll(System.IntPtr L)
        {
            GuaGuaLe obj = Funcs.GetObj(L, 1) as GuaGuaLe;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.ShowAll();
            return 0;
        }

        /// <summary>
        /// Unlike the other callbacks it never raises an error: it looks up the userdata address in
        /// slot 1 and pushes true when there is no entry or the stored entry compares equal to
        /// null, otherwise false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(System.IntPtr L)
        {
            System.IntPtr ud = LuaDLL.lua_touserdata(L, 1);
            GuaGuaLe lobj = null;
            System.Object cdata = null;
            if (objs.TryGetValue(ud.ToInt64(), out cdata))
            {
                // The explicit cast throws InvalidCastException if the entry under that key is of
                // another type.
                lobj = (GuaGuaLe)cdata;
                LuaDLL.lua_pushboolean(L, lobj == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Fills one table with the callbacks under the names Lua code uses and leaves the Lua
        /// stack as it found it.
        /// </summary>
        public static void Register(System.IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_targetObj));
            LuaDLL.lua_setfield(L, -2, "get_targetObj");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_targetObj));
            LuaDLL.lua_setfield(L, -2, "set_targetObj");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cam));
            LuaDLL.lua_setfield(L, -2, "get_cam");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_cam));
            LuaDLL.lua_setfield(L, -2, "set_cam");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_brushTexture));
            LuaDLL.lua_setfield(L, -2, "get_brushTexture");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_brushTexture));
            LuaDLL.lua_setfield(L, -2, "set_brushTexture");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_removedRate));
            LuaDLL.lua_setfield(L, -2, "get_removedRate");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_removedRate));
            LuaDLL.lua_setfield(L, -2, "set_removedRate");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(PaintAt));
            LuaDLL.lua_setfield(L, -2, "PaintAt");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(MaskAll));
            LuaDLL.lua_setfield(L, -2, "MaskAll");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ShowAll));
            LuaDLL.lua_setfield(L, -2, "ShowAll");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            // unbind maps to LuaStatic.removeGameObjectFrameCache, the same function the other
            // bound types register.
            LuaDLL.lua_setfield(L, -2, "unbind");
            // lua_setglobal pops its value, so the table is copied first; after the next line
            // mtGuaGuaLe is set and the original stays on the stack.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtGuaGuaLe");
            // Makes a second table whose __index is the callback table, so anything given
            // mtpGuaGuaLe as its metatable resolves missing keys from mtGuaGuaLe.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpGuaGuaLe");
            // Pops the callback table, leaving the stack at its starting height.
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Reads the globals mtGuaGuaLe and mtpMonoBehaviour, so Register for both types must
        /// already have run.
        /// </summary>
        public static void SetMtLink(System.IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtGuaGuaLe");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            // mtpMonoBehaviour becomes the metatable of mtGuaGuaLe, so a key missing here is
            // looked up through its __index.
            LuaDLL.lua_setmetatable(L, -2);
            // Builds the table later published as the global GuaGuaLe, with name set to the type
            // name and __gc set to LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "GuaGuaLe");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // With the stack at mt, meta, cls, createcstable, each pushvalue(-4) copies the next
            // of mt, meta and cls, so the call is createcstable(mtGuaGuaLe, meta, cls) with no
            // results kept.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops cls and makes it the metatable of meta; meta then becomes the global GuaGuaLe
            // and the final pop removes mtGuaGuaLe.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "GuaGuaLe");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
