/*
 * Exposes UnityEngine.Camera to Lua as static callbacks that take their arguments from, and push
 * their results onto, the Lua stack of L. Apart from the three static getters and get_isnil, each
 * callback resolves the camera from stack slot 1 through Funcs.GetObj and raises a Lua error with
 * a traceback when that gives no live Camera. Getters and value-returning methods then push one
 * result and return 1, while setters and void methods read slot 2 onward and return 0. Rect and
 * Vector3 values go through dedicated LuaStatic read and write helpers, and matrices, colors,
 * rays, textures and cameras are pushed as wrapped objects tagged with a type name. Register
 * gathers the callbacks into the global table mtCamera and a proxy mtpCamera. SetMtLink must run
 * after Register and after mtpBehaviour exists; it links the tables into the global Camera.
 */
using LuaInterface;
using System;
using System.Collections.Generic;
using UnityEngine;
using AOT;

namespace LuaInterface
{
    /// <summary>
    /// Stateless apart from the shared objs map. Each public callback follows the LuaCSFunction
    /// contract: the int it returns is the number of values it left on the Lua stack as results.
    /// </summary>
    public class LuaCamera
    {
        /// <summary>
        /// Points at the same Dictionary instance as LuaStatic.objs, because Dictionary is a
        /// reference type. Entries added there are visible here. get_isnil uses it to map a
        /// userdata address, taken as Int64, back to the C# object.
        /// </summary>
        public static readonly Dictionary<Int64, object> objs = LuaStatic.objs;

        /// <summary>
        /// MonoPInvokeCallback marks the method so the AOT runtime can hand it to native Lua as a
        /// function pointer. Every callback passed to lua_pushstdcallcfunction in Register carries
        /// the attribute. This one builds a 1-based array table of every camera Camera.allCameras
        /// reports, and yields an empty table when there are none.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_allCameras(IntPtr L)
        {
            // Running 1-based index. It is incremented before use, so the first camera lands at
            // key 1.
            int countAll = 0;
            // The result table sits at the top of the stack. Each pass of the loop pushes two more
            // values above it, so it stays at -3 when settable runs.
            LuaDLL.lua_newtable(L);

            foreach (Camera a in Camera.allCameras)
            {

                // This comparison uses Unity's overloaded equality, so a destroyed camera counts
                // as null and is pushed as a null wrapper with no type name rather than as a
                // Camera.
                if (a == null)
                {
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                }
                else
                {
                    LuaStatic.addGameObject2Lua(L, a, "Camera");
                }

                // Turns [table, value] into [table, key, value] by pushing the key and sliding it
                // under the value. settable(-3) then pops both and stores table[key] = value. For
                // two cameras this leaves t[1] and t[2], with only the table remaining on the
                // stack.
                countAll++;
                LuaDLL.lua_pushnumber(L, countAll);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }

            return 1;
        }

        /// <summary>
        /// Pushes Camera.current, or a null wrapper when Unity reports none (or a destroyed one),
        /// so Lua always gets exactly one value back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_current(IntPtr L)
        {
            Camera v = Camera.current;
            if (v == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, v, "Camera");
            }

            return 1;
        }

        /// <summary>
        /// Same shape as get_current, but for Camera.main. When Unity reports no main camera, Lua
        /// receives the null wrapper instead of an error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_main(IntPtr L)
        {
            Camera v = Camera.main;
            if (v == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, v, "Camera");
            }

            return 1;
        }
        /// <summary>
        /// Pushes the camera's actualRenderingPath as its underlying integer. Lua code must compare
        /// it against the RenderingPath enum's numeric values, not names.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_actualRenderingPath(IntPtr L)
        {
            // Using 'as' makes a non-Camera object in slot 1 yield null. Unity's overloaded ==
            // below also treats a destroyed camera as null, so all of these cases go down the
            // error path.
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                // Records a traceback tagged "nullobj call" before raising the Lua error. Every
                // instance callback in this class repeats this guard, so a change to its message
                // or handling must be repeated in each copy.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushinteger(L, (Int32)v.actualRenderingPath);
            return 1;
        }

        /// <summary>
        /// Pushes the camera's aspect (width divided by height) as a Lua number, widening the float
        /// to double.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_aspect(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, v.aspect);
            return 1;
        }
        /// <summary>
        /// Writes slot 2 into aspect. lua_tonumber yields a double, which is narrowed to Single;
        /// under the Lua C API a non-numeric value reads as 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_aspect(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.aspect = (Single)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        /// <summary>
        /// The Color struct is boxed and wrapped under the type name "Color", so Lua receives a
        /// wrapper around a copy rather than a live view. Changing that copy does not touch the
        /// camera until set_backgroundColor is called.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_backgroundColor(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaStatic.addGameObject2Lua(L, v.backgroundColor, "Color");
            return 1;
        }
        /// <summary>
        /// Nil in slot 2 resets the colour to default(Color), all four channels 0. Any other value
        /// must unwrap to a boxed Color, or the unboxing cast throws InvalidCastException.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_backgroundColor(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (!LuaDLL.lua_isnil(L, 2))
            {
                v.backgroundColor = (Color)Funcs.GetObj(L, 2);
            }
            else
            {
                v.backgroundColor = new Color();
            }

            return 0;
        }

        /// <summary>
        /// Returns the camera-to-world transform as a wrapped Matrix4x4. This property has no
        /// setter registered here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cameraToWorldMatrix(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaStatic.addGameObject2Lua(L, v.cameraToWorldMatrix, "Matrix4x4");
            return 1;
        }

        /// <summary>
        /// Pushes clearFlags as the integer value of the CameraClearFlags enum.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_clearFlags(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushinteger(L, (Int32)v.clearFlags);
            return 1;
        }
        /// <summary>
        /// Casting an int to an enum in C# never validates it, so any integer from Lua is stored
        /// as-is, including values that name no CameraClearFlags member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_clearFlags(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.clearFlags = (CameraClearFlags)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        /// <summary>
        /// cullingMask is an int layer bitmask, pushed unchanged. For example, layers 0 and 3 give
        /// 1 + 8 = 9.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cullingMask(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushinteger(L, v.cullingMask);
            return 1;
        }
        /// <summary>
        /// Stores slot 2 as the layer bitmask via lua_tointeger. A fractional Lua number goes
        /// through lua_tointeger's integer conversion rather than being rejected.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_cullingMask(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.cullingMask = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes the camera's depth, the float that orders rendering among cameras.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_depth(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, v.depth);
            return 1;
        }
        /// <summary>
        /// Narrows slot 2 from double to Single before assigning it to depth.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_depth(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.depth = (Single)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes depthTextureMode as its integer flag value, so combined flags come out as their
        /// summed bits.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_depthTextureMode(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushinteger(L, (Int32)v.depthTextureMode);
            return 1;
        }
        /// <summary>
        /// The integer from slot 2 is cast straight to DepthTextureMode. Flag combinations pass
        /// through, and so do bits that name no member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_depthTextureMode(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.depthTextureMode = (DepthTextureMode)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// Pushes eventMask, another int layer bitmask, unchanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_eventMask(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushinteger(L, v.eventMask);
            return 1;
        }
        /// <summary>
        /// Assigns slot 2 to eventMask as read by lua_tointeger.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_eventMask(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.eventMask = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes the far clipping distance as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_farClipPlane(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, v.farClipPlane);
            return 1;
        }
        /// <summary>
        /// Narrows slot 2 to Single and assigns it to farClipPlane. The value is not compared
        /// against nearClipPlane here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_farClipPlane(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.farClipPlane = (Single)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes the vertical field of view in degrees.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fieldOfView(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, v.fieldOfView);
            return 1;
        }
        /// <summary>
        /// Narrows slot 2 to Single and assigns it to fieldOfView, with no range check in this
        /// method.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fieldOfView(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.fieldOfView = (Single)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes the hdr flag as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_hdr(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, v.hdr);
            return 1;
        }
        /// <summary>
        /// lua_toboolean follows Lua truthiness: only nil and false give false. The number 0 or a
        /// missing argument therefore behaves accordingly, so 0 turns HDR on.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_hdr(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.hdr = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        /// <summary>
        /// Copies layerCullDistances into a fresh 1-based Lua array. Later edits to that array do
        /// not reach the camera unless they are passed back through set_layerCullDistances.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_layerCullDistances(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The key is advanced before each push, so the element at C# index 0 is stored under
            // Lua key 1.
            int countAll = 0;
            LuaDLL.lua_newtable(L);

            foreach (Single a in v.layerCullDistances)
            {
                Single s = (Single)a;
                LuaDLL.lua_pushnumber(L, s);

                // Same push, insert and settable(-3) sequence as get_allCameras. The table ends as
                // the single result on the stack.
                countAll++;
                LuaDLL.lua_pushnumber(L, countAll);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }

            return 1;
        }

        /// <summary>
        /// Rebuilds layerCullDistances from a Lua array in slot 2. Only keys 1 through the array's
        /// length are read, and the result replaces the whole array.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_layerCullDistances(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Collects values in a List and converts it to an array once, so the camera property
            // is assigned a single time.
            List<Single> a = new List<Single>();
            // lua_objlen supplies the element count. For {10, 20} it is 2, and the loop below
            // reads keys 1 and 2.
            int t = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < t; i++)
            {
                Single e = 0f;
                // The loop relies on the table being the top stack value: after this push, -2 must
                // be that table. That holds when exactly the camera and the table are passed.
                LuaDLL.lua_pushinteger(L, i + 1);
                // Replaces the pushed key with table[i + 1]. A missing or non-numeric entry then
                // reads as 0 through lua_tonumber.
                LuaDLL.lua_gettable(L, -2);

                e = (Single)LuaDLL.lua_tonumber(L, -1);
                // Popping the fetched value restores the stack, so the next iteration again finds
                // the table at -2.
                LuaDLL.lua_pop(L, 1);

                a.Add(e);
            }

            v.layerCullDistances = a.ToArray();
            return 0;
        }
        /// <summary>
        /// Pushes whether per-layer culling distances are measured spherically, as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_layerCullSpherical(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, v.layerCullSpherical);
            return 1;
        }
        /// <summary>
        /// Assigns slot 2 to layerCullSpherical using Lua truthiness, so anything other than nil or
        /// false enables it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_layerCullSpherical(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.layerCullSpherical = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes the near clipping distance as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_nearClipPlane(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, v.nearClipPlane);
            return 1;
        }
        /// <summary>
        /// Narrows slot 2 to Single and assigns it to nearClipPlane, with no check against
        /// farClipPlane.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_nearClipPlane(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.nearClipPlane = (Single)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes whether the camera uses an orthographic projection.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_orthographic(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, v.orthographic);
            return 1;
        }
        /// <summary>
        /// Assigns slot 2 to orthographic using Lua truthiness.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_orthographic(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.orthographic = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes orthographicSize as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_orthographicSize(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, v.orthographicSize);
            return 1;
        }
        /// <summary>
        /// Narrows slot 2 to Single and assigns it to orthographicSize.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_orthographicSize(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.orthographicSize = (Single)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        /// <summary>
        /// pixelHeight is an int but is pushed with lua_pushnumber, so Lua receives it as a plain
        /// number. The camera has no setter registered for it here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_pixelHeight(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, v.pixelHeight);
            return 1;
        }
        /// <summary>
        /// LuaStatic.WriteRectToLua supplies the Lua form of pixelRect, rather than the
        /// wrapped-object form used for Color.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_pixelRect(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaStatic.WriteRectToLua(L, v.pixelRect);
            return 1;
        }
        /// <summary>
        /// Reads a Rect back with ReadRectFromLua, so slot 2 must have the same shape that
        /// get_pixelRect produces.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_pixelRect(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Rect a = new Rect();
            a = LuaStatic.ReadRectFromLua(L, 2);
            v.pixelRect = a;
            return 0;
        }
        /// <summary>
        /// Pushes pixelWidth, an int, as a Lua number. It has no setter here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_pixelWidth(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, v.pixelWidth);
            return 1;
        }
        /// <summary>
        /// Pushes a wrapped copy of the projection matrix. Changes to that copy take effect only
        /// through set_projectionMatrix.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_projectionMatrix(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaStatic.addGameObject2Lua(L, v.projectionMatrix, "Matrix4x4");
            return 1;
        }
        /// <summary>
        /// Nil in slot 2 installs default(Matrix4x4), whose sixteen elements are all 0. Other
        /// values must unwrap to a boxed Matrix4x4.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_projectionMatrix(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (!LuaDLL.lua_isnil(L, 2))
            {
                v.projectionMatrix = (Matrix4x4)Funcs.GetObj(L, 2);
            }
            else
            {
                v.projectionMatrix = new Matrix4x4();
            }

            return 0;
        }

        /// <summary>
        /// Pushes the camera's rect through the same Rect helper as get_pixelRect.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_rect(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaStatic.WriteRectToLua(L, v.rect);
            return 1;
        }
        /// <summary>
        /// Reads slot 2 with ReadRectFromLua and assigns it to rect in one step.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_rect(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Rect a = new Rect();
            a = LuaStatic.ReadRectFromLua(L, 2);
            v.rect = a;
            return 0;
        }
        /// <summary>
        /// Pushes the configured renderingPath as its integer. get_actualRenderingPath gives the
        /// path Unity reports the camera actually uses, which this method does not.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_renderingPath(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushinteger(L, (Int32)v.renderingPath);
            return 1;
        }
        /// <summary>
        /// The integer from slot 2 is cast unchecked to RenderingPath.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_renderingPath(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.renderingPath = (RenderingPath)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes stereoConvergence as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_stereoConvergence(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, v.stereoConvergence);
            return 1;
        }
        /// <summary>
        /// Narrows slot 2 to Single and assigns it to stereoConvergence.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_stereoConvergence(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.stereoConvergence = (Single)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        /// <summary>
        /// Read-only here: Register exposes no set_stereoEnabled.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_stereoEnabled(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, v.stereoEnabled);
            return 1;
        }
        /// <summary>
        /// Pushes stereoSeparation as a Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_stereoSeparation(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, v.stereoSeparation);
            return 1;
        }
        /// <summary>
        /// Narrows slot 2 to Single and assigns it to stereoSeparation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_stereoSeparation(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.stereoSeparation = (Single)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        /// <summary>
        /// An unset or destroyed texture is pushed as the null wrapper. Otherwise the texture is
        /// wrapped under "RenderTexture".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_targetTexture(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (v.targetTexture == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, v.targetTexture, "RenderTexture");
            }

            return 1;
        }

        /// <summary>
        /// Nil clears targetTexture so the camera renders to its normal target. Any other value
        /// must be a RenderTexture, or the cast throws.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_targetTexture(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (!LuaDLL.lua_isnil(L, 2))
            {
                v.targetTexture = (RenderTexture)Funcs.GetObj(L, 2);
            }
            else
            {
                v.targetTexture = null;
            }

            return 0;
        }
        /// <summary>
        /// Pushes transparencySortMode as its integer enum value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_transparencySortMode(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushinteger(L, (Int32)v.transparencySortMode);
            return 1;
        }
        /// <summary>
        /// The integer from slot 2 is cast unchecked to TransparencySortMode.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_transparencySortMode(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.transparencySortMode = (TransparencySortMode)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes the useOcclusionCulling flag as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_useOcclusionCulling(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, v.useOcclusionCulling);
            return 1;
        }
        /// <summary>
        /// Assigns slot 2 to useOcclusionCulling using Lua truthiness.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_useOcclusionCulling(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.useOcclusionCulling = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes velocity through WriteVector3ToLua. It is read-only here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_velocity(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaStatic.WriteVector3ToLua(L, v.velocity);
            return 1;
        }
        /// <summary>
        /// Pushes a wrapped copy of the world-to-camera matrix.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_worldToCameraMatrix(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaStatic.addGameObject2Lua(L, v.worldToCameraMatrix, "Matrix4x4");
            return 1;
        }

        /// <summary>
        /// Nil installs the all-zero default Matrix4x4. Any other value must unwrap to Matrix4x4.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_worldToCameraMatrix(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (!LuaDLL.lua_isnil(L, 2))
            {
                v.worldToCameraMatrix = (Matrix4x4)Funcs.GetObj(L, 2);
            }
            else
            {
                v.worldToCameraMatrix = new Matrix4x4();
            }

            return 0;
        }
        /// <summary>
        /// Computes an oblique projection matrix from a clip plane read as a Vector4 from slot 2,
        /// and returns it wrapped.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CalculateObliqueMatrix(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector4 a/*clipPlane*/;
            Matrix4x4 ret_cs;
            string ret_cs_type_name;
            a = new Vector4();
            a = LuaStatic.ReadVector4FromLua(L, 2);
            ret_cs = v.CalculateObliqueMatrix(a);
            // GetType() on the boxed struct gives "Matrix4x4", the default tag used for the
            // wrapper.
            ret_cs_type_name = ret_cs.GetType().Name;

            // An optional slot 3 overrides the tag. Under the Lua C API, lua_isstring is also true
            // for numbers, so a numeric third argument is converted to text and used as the type
            // name.
            if (LuaDLL.lua_isstring(L, 3))
            {
                ret_cs_type_name = LuaDLL.lua_tostring(L, 3);
            }

            LuaStatic.addGameObject2Lua(L, ret_cs, ret_cs_type_name);
            return 1;
        }
        /// <summary>
        /// Forwards to Camera.CopyFrom, with nil in slot 2 passed through as a null camera.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CopyFrom(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Camera a/*other*/;
            a = null;

            // Non-nil values must be Camera objects, or the explicit cast throws
            // InvalidCastException before CopyFrom is reached.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                a = (Camera)Funcs.GetObj(L, 2);
            }
            else
            {
                a = null;
            }

            v.CopyFrom(a);
            return 0;
        }
        /// <summary>
        /// Renders the camera once, synchronously, and pushes nothing back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Render(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.Render();
            return 0;
        }
        /// <summary>
        /// Renders into a cubemap from slot 2 and returns Unity's boolean result to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RenderToCubemap(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Cubemap cubemap;
            // Nil becomes a null cubemap, which is handed straight to Unity.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                cubemap = (Cubemap)Funcs.GetObj(L, 2);
            }
            else
            {
                cubemap = null;
            }

            Int32 faceMask = 0;
            // faceMask comes from slot 3 as an integer, and a missing argument reads as 0.
            faceMask = LuaDLL.lua_tointeger(L, 3);
            bool ret;
            ret = v.RenderToCubemap(cubemap, faceMask);

            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        /// <summary>
        /// Calls ResetAspect on the camera and pushes nothing back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ResetAspect(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.ResetAspect();
            return 0;
        }
        /// <summary>
        /// Calls ResetProjectionMatrix, clearing the effect of set_projectionMatrix so Unity
        /// computes the projection again.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ResetProjectionMatrix(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.ResetProjectionMatrix();
            return 0;
        }
        /// <summary>
        /// Calls ResetReplacementShader, with no arguments beyond the camera.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ResetReplacementShader(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.ResetReplacementShader();
            return 0;
        }
        /// <summary>
        /// Calls ResetWorldToCameraMatrix, clearing the effect of set_worldToCameraMatrix.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ResetWorldToCameraMatrix(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            v.ResetWorldToCameraMatrix();
            return 0;
        }
        /// <summary>
        /// Turns a screen position from slot 2, read as a Vector3, into a Ray and pushes it
        /// wrapped.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ScreenPointToRay(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector3 a/*pos*/, p2;
            Ray ret_cs;
            string ret_cs_type_name;
            a = new Vector3();
            p2 = new Vector3();
            p2 = LuaStatic.ReadVector3FromLua(L, 2);
            a = p2;
            ret_cs = v.ScreenPointToRay(a);
            // The default tag is the runtime name "Ray". Slot 3 can replace it, with the same
            // string-or-number rule as CalculateObliqueMatrix.
            ret_cs_type_name = ret_cs.GetType().Name;

            if (LuaDLL.lua_isstring(L, 3))
            {
                ret_cs_type_name = LuaDLL.lua_tostring(L, 3);
            }

            LuaStatic.addGameObject2Lua(L, ret_cs, ret_cs_type_name);
            return 1;
        }
        /// <summary>
        /// The point conversions from here on share one shape: read a Vector3 from slot 2, call the
        /// Camera method of the same name, and push the resulting Vector3 with WriteVector3ToLua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ScreenToViewportPoint(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector3 a/*pos*/, sss, ret;
            a = new Vector3();
            sss = new Vector3();
            sss = LuaStatic.ReadVector3FromLua(L, 2);
            a = sss;
            ret = v.ScreenToViewportPoint(a);
            LuaStatic.WriteVector3ToLua(L, ret);
            return 1;
        }
        /// <summary>
        /// Screen-to-world conversion. Slot 2's z component is passed to Unity unchanged with x and
        /// y.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ScreenToWorldPoint(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector3 a/*pos*/, sss, ret;
            a = new Vector3();
            sss = new Vector3();
            sss = LuaStatic.ReadVector3FromLua(L, 2);
            a = sss;
            ret = v.ScreenToWorldPoint(a);
            LuaStatic.WriteVector3ToLua(L, ret);
            return 1;
        }
        /// <summary>
        /// Like ScreenPointToRay but for a viewport position. It pushes a wrapped Ray whose tag
        /// slot 3 may override.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ViewportPointToRay(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector3 a/*pos*/, sss;
            Ray ret_cs;
            string ret_cs_type_name;
            a = new Vector3();
            sss = new Vector3();
            sss = LuaStatic.ReadVector3FromLua(L, 2);
            a = sss;
            ret_cs = v.ViewportPointToRay(a);
            ret_cs_type_name = ret_cs.GetType().Name;

            if (LuaDLL.lua_isstring(L, 3))
            {
                ret_cs_type_name = LuaDLL.lua_tostring(L, 3);
            }

            LuaStatic.addGameObject2Lua(L, ret_cs, ret_cs_type_name);
            return 1;
        }
        /// <summary>
        /// Converts a viewport position to screen coordinates and pushes the Vector3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ViewportToScreenPoint(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector3 a/*pos*/, sss, ret;
            a = new Vector3();
            sss = new Vector3();
            sss = LuaStatic.ReadVector3FromLua(L, 2);
            a = sss;
            ret = v.ViewportToScreenPoint(a);
            LuaStatic.WriteVector3ToLua(L, ret);
            return 1;
        }
        /// <summary>
        /// Converts a viewport position to a world point and pushes the Vector3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ViewportToWorldPoint(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector3 a/*pos*/, sss, ret;
            a = new Vector3();
            sss = new Vector3();
            sss = LuaStatic.ReadVector3FromLua(L, 2);
            a = sss;
            ret = v.ViewportToWorldPoint(a);
            LuaStatic.WriteVector3ToLua(L, ret);
            return 1;
        }
        /// <summary>
        /// Converts a world point to screen coordinates and pushes the Vector3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int WorldToScreenPoint(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector3 a/*pos*/, sss, ret;
            a = new Vector3();
            sss = new Vector3();
            sss = LuaStatic.ReadVector3FromLua(L, 2);
            a = sss;
            ret = v.WorldToScreenPoint(a);
            LuaStatic.WriteVector3ToLua(L, ret);
            return 1;
        }
        /// <summary>
        /// Converts a world point to viewport coordinates and pushes the Vector3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int WorldToViewportPoint(IntPtr L)
        {
            Camera v = Funcs.GetObj(L, 1) as Camera;
            if (v == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector3 a/*pos*/, sss, ret;
            a = new Vector3();
            sss = new Vector3();
            sss = LuaStatic.ReadVector3FromLua(L, 2);
            a = sss;
            ret = v.WorldToViewportPoint(a);
            LuaStatic.WriteVector3ToLua(L, ret);
            return 1;
        }
        /// <summary>
        /// Reports whether slot 1 still refers to a live Camera. Unlike the other instance
        /// callbacks it never raises a Lua error and always pushes a boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // Uses the raw userdata address as the lookup key instead of Funcs.GetObj, so the
            // check works directly against the objs registry.
            IntPtr udata = LuaDLL.lua_touserdata(L, 1);
            Camera v = null;
            object o = null;

            if (objs.TryGetValue(udata.ToInt64(), out o))
            {
                // The explicit cast throws if the stored object is not a Camera. v == null then
                // uses Unity's overloaded equality, so a destroyed camera reports true.
                v = (Camera)o;
                LuaDLL.lua_pushboolean(L, v == null);
            }
            else
            {
                // An address with no registry entry is reported as nil (true).
                LuaDLL.lua_pushboolean(L, true);
            }

            return 1;
        }
        /// <summary>
        /// Builds the method table that Lua sees for cameras. It leaves the Lua stack as it found
        /// it and must run before SetMtLink, which reads the global mtCamera.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Table M stays at -1 during the registrations below. Each push places a function
            // above it, and setfield(-2) stores that function in M and pops it.
            LuaDLL.lua_newtable(L);
            // Lua keys are the string literals, not the C# method names, so renaming a method here
            // does not change what Lua calls.
            LuaDLL.lua_pushstdcallcfunction(L, get_allCameras);
            LuaDLL.lua_setfield(L, -2, "get_allCameras");
            LuaDLL.lua_pushstdcallcfunction(L, get_current);
            LuaDLL.lua_setfield(L, -2, "get_current");
            LuaDLL.lua_pushstdcallcfunction(L, get_main);
            LuaDLL.lua_setfield(L, -2, "get_main");
            LuaDLL.lua_pushstdcallcfunction(L, get_actualRenderingPath);
            LuaDLL.lua_setfield(L, -2, "get_actualRenderingPath");
            LuaDLL.lua_pushstdcallcfunction(L, get_aspect);
            LuaDLL.lua_setfield(L, -2, "get_aspect");
            LuaDLL.lua_pushstdcallcfunction(L, set_aspect);
            LuaDLL.lua_setfield(L, -2, "set_aspect");
            LuaDLL.lua_pushstdcallcfunction(L, get_backgroundColor);
            LuaDLL.lua_setfield(L, -2, "get_backgroundColor");
            LuaDLL.lua_pushstdcallcfunction(L, set_backgroundColor);
            LuaDLL.lua_setfield(L, -2, "set_backgroundColor");
            LuaDLL.lua_pushstdcallcfunction(L, get_cameraToWorldMatrix);
            LuaDLL.lua_setfield(L, -2, "get_cameraToWorldMatrix");
            LuaDLL.lua_pushstdcallcfunction(L, get_clearFlags);
            LuaDLL.lua_setfield(L, -2, "get_clearFlags");
            LuaDLL.lua_pushstdcallcfunction(L, set_clearFlags);
            LuaDLL.lua_setfield(L, -2, "set_clearFlags");
            LuaDLL.lua_pushstdcallcfunction(L, get_cullingMask);
            LuaDLL.lua_setfield(L, -2, "get_cullingMask");
            LuaDLL.lua_pushstdcallcfunction(L, set_cullingMask);
            LuaDLL.lua_setfield(L, -2, "set_cullingMask");
            LuaDLL.lua_pushstdcallcfunction(L, get_depth);
            LuaDLL.lua_setfield(L, -2, "get_depth");
            LuaDLL.lua_pushstdcallcfunction(L, set_depth);
            LuaDLL.lua_setfield(L, -2, "set_depth");
            LuaDLL.lua_pushstdcallcfunction(L, get_depthTextureMode);
            LuaDLL.lua_setfield(L, -2, "get_depthTextureMode");
            LuaDLL.lua_pushstdcallcfunction(L, set_depthTextureMode);
            LuaDLL.lua_setfield(L, -2, "set_depthTextureMode");
            LuaDLL.lua_pushstdcallcfunction(L, get_eventMask);
            LuaDLL.lua_setfield(L, -2, "get_eventMask");
            LuaDLL.lua_pushstdcallcfunction(L, set_eventMask);
            LuaDLL.lua_setfield(L, -2, "set_eventMask");
            LuaDLL.lua_pushstdcallcfunction(L, get_farClipPlane);
            LuaDLL.lua_setfield(L, -2, "get_farClipPlane");
            LuaDLL.lua_pushstdcallcfunction(L, set_farClipPlane);
            LuaDLL.lua_setfield(L, -2, "set_farClipPlane");
            LuaDLL.lua_pushstdcallcfunction(L, get_fieldOfView);
            LuaDLL.lua_setfield(L, -2, "get_fieldOfView");
            LuaDLL.lua_pushstdcallcfunction(L, set_fieldOfView);
            LuaDLL.lua_setfield(L, -2, "set_fieldOfView");
            LuaDLL.lua_pushstdcallcfunction(L, get_hdr);
            LuaDLL.lua_setfield(L, -2, "get_hdr");
            LuaDLL.lua_pushstdcallcfunction(L, set_hdr);
            LuaDLL.lua_setfield(L, -2, "set_hdr");
            LuaDLL.lua_pushstdcallcfunction(L, get_layerCullDistances);
            LuaDLL.lua_setfield(L, -2, "get_layerCullDistances");
            LuaDLL.lua_pushstdcallcfunction(L, set_layerCullDistances);
            LuaDLL.lua_setfield(L, -2, "set_layerCullDistances");
            LuaDLL.lua_pushstdcallcfunction(L, get_layerCullSpherical);
            LuaDLL.lua_setfield(L, -2, "get_layerCullSpherical");
            LuaDLL.lua_pushstdcallcfunction(L, set_layerCullSpherical);
            LuaDLL.lua_setfield(L, -2, "set_layerCullSpherical");
            LuaDLL.lua_pushstdcallcfunction(L, get_nearClipPlane);
            LuaDLL.lua_setfield(L, -2, "get_nearClipPlane");
            LuaDLL.lua_pushstdcallcfunction(L, set_nearClipPlane);
            LuaDLL.lua_setfield(L, -2, "set_nearClipPlane");
            LuaDLL.lua_pushstdcallcfunction(L, get_orthographic);
            LuaDLL.lua_setfield(L, -2, "get_orthographic");
            LuaDLL.lua_pushstdcallcfunction(L, set_orthographic);
            LuaDLL.lua_setfield(L, -2, "set_orthographic");
            LuaDLL.lua_pushstdcallcfunction(L, get_orthographicSize);
            LuaDLL.lua_setfield(L, -2, "get_orthographicSize");
            LuaDLL.lua_pushstdcallcfunction(L, set_orthographicSize);
            LuaDLL.lua_setfield(L, -2, "set_orthographicSize");
            LuaDLL.lua_pushstdcallcfunction(L, get_pixelHeight);
            LuaDLL.lua_setfield(L, -2, "get_pixelHeight");
            LuaDLL.lua_pushstdcallcfunction(L, get_pixelRect);
            LuaDLL.lua_setfield(L, -2, "get_pixelRect");
            LuaDLL.lua_pushstdcallcfunction(L, set_pixelRect);
            LuaDLL.lua_setfield(L, -2, "set_pixelRect");
            LuaDLL.lua_pushstdcallcfunction(L, get_pixelWidth);
            LuaDLL.lua_setfield(L, -2, "get_pixelWidth");
            LuaDLL.lua_pushstdcallcfunction(L, get_projectionMatrix);
            LuaDLL.lua_setfield(L, -2, "get_projectionMatrix");
            LuaDLL.lua_pushstdcallcfunction(L, set_projectionMatrix);
            LuaDLL.lua_setfield(L, -2, "set_projectionMatrix");
            LuaDLL.lua_pushstdcallcfunction(L, get_rect);
            LuaDLL.lua_setfield(L, -2, "get_rect");
            LuaDLL.lua_pushstdcallcfunction(L, set_rect);
            LuaDLL.lua_setfield(L, -2, "set_rect");
            LuaDLL.lua_pushstdcallcfunction(L, get_renderingPath);
            LuaDLL.lua_setfield(L, -2, "get_renderingPath");
            LuaDLL.lua_pushstdcallcfunction(L, set_renderingPath);
            LuaDLL.lua_setfield(L, -2, "set_renderingPath");
            LuaDLL.lua_pushstdcallcfunction(L, get_stereoConvergence);
            LuaDLL.lua_setfield(L, -2, "get_stereoConvergence");
            LuaDLL.lua_pushstdcallcfunction(L, set_stereoConvergence);
            LuaDLL.lua_setfield(L, -2, "set_stereoConvergence");
            LuaDLL.lua_pushstdcallcfunction(L, get_stereoEnabled);
            LuaDLL.lua_setfield(L, -2, "get_stereoEnabled");
            LuaDLL.lua_pushstdcallcfunction(L, get_stereoSeparation);
            LuaDLL.lua_setfield(L, -2, "get_stereoSeparation");
            LuaDLL.lua_pushstdcallcfunction(L, set_stereoSeparation);
            LuaDLL.lua_setfield(L, -2, "set_stereoSeparation");
            LuaDLL.lua_pushstdcallcfunction(L, get_targetTexture);
            LuaDLL.lua_setfield(L, -2, "get_targetTexture");
            LuaDLL.lua_pushstdcallcfunction(L, set_targetTexture);
            LuaDLL.lua_setfield(L, -2, "set_targetTexture");
            LuaDLL.lua_pushstdcallcfunction(L, get_transparencySortMode);
            LuaDLL.lua_setfield(L, -2, "get_transparencySortMode");
            LuaDLL.lua_pushstdcallcfunction(L, set_transparencySortMode);
            LuaDLL.lua_setfield(L, -2, "set_transparencySortMode");
            LuaDLL.lua_pushstdcallcfunction(L, get_useOcclusionCulling);
            LuaDLL.lua_setfield(L, -2, "get_useOcclusionCulling");
            LuaDLL.lua_pushstdcallcfunction(L, set_useOcclusionCulling);
            LuaDLL.lua_setfield(L, -2, "set_useOcclusionCulling");
            LuaDLL.lua_pushstdcallcfunction(L, get_velocity);
            LuaDLL.lua_setfield(L, -2, "get_velocity");
            LuaDLL.lua_pushstdcallcfunction(L, get_worldToCameraMatrix);
            LuaDLL.lua_setfield(L, -2, "get_worldToCameraMatrix");
            LuaDLL.lua_pushstdcallcfunction(L, set_worldToCameraMatrix);
            LuaDLL.lua_setfield(L, -2, "set_worldToCameraMatrix");
            LuaDLL.lua_pushstdcallcfunction(L, CalculateObliqueMatrix);
            LuaDLL.lua_setfield(L, -2, "CalculateObliqueMatrix");
            LuaDLL.lua_pushstdcallcfunction(L, CopyFrom);
            LuaDLL.lua_setfield(L, -2, "CopyFrom");
            LuaDLL.lua_pushstdcallcfunction(L, Render);
            LuaDLL.lua_setfield(L, -2, "Render");
            LuaDLL.lua_pushstdcallcfunction(L, RenderToCubemap);
            LuaDLL.lua_setfield(L, -2, "RenderToCubemap");
            LuaDLL.lua_pushstdcallcfunction(L, ResetAspect);
            LuaDLL.lua_setfield(L, -2, "ResetAspect");
            LuaDLL.lua_pushstdcallcfunction(L, ResetProjectionMatrix);
            LuaDLL.lua_setfield(L, -2, "ResetProjectionMatrix");
            LuaDLL.lua_pushstdcallcfunction(L, ResetReplacementShader);
            LuaDLL.lua_setfield(L, -2, "ResetReplacementShader");
            LuaDLL.lua_pushstdcallcfunction(L, ResetWorldToCameraMatrix);
            LuaDLL.lua_setfield(L, -2, "ResetWorldToCameraMatrix");
            LuaDLL.lua_pushstdcallcfunction(L, ScreenPointToRay);
            LuaDLL.lua_setfield(L, -2, "ScreenPointToRay");
            LuaDLL.lua_pushstdcallcfunction(L, ScreenToViewportPoint);
            LuaDLL.lua_setfield(L, -2, "ScreenToViewportPoint");
            LuaDLL.lua_pushstdcallcfunction(L, ScreenToWorldPoint);
            LuaDLL.lua_setfield(L, -2, "ScreenToWorldPoint");
            LuaDLL.lua_pushstdcallcfunction(L, ViewportPointToRay);
            LuaDLL.lua_setfield(L, -2, "ViewportPointToRay");
            LuaDLL.lua_pushstdcallcfunction(L, ViewportToScreenPoint);
            LuaDLL.lua_setfield(L, -2, "ViewportToScreenPoint");
            LuaDLL.lua_pushstdcallcfunction(L, ViewportToWorldPoint);
            LuaDLL.lua_setfield(L, -2, "ViewportToWorldPoint");
            LuaDLL.lua_pushstdcallcfunction(L, WorldToScreenPoint);
            LuaDLL.lua_setfield(L, -2, "WorldToScreenPoint");
            LuaDLL.lua_pushstdcallcfunction(L, WorldToViewportPoint);
            LuaDLL.lua_setfield(L, -2, "WorldToViewportPoint");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // The "unbind" entry points at a LuaStatic function rather than one of this class's
            // callbacks.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Duplicates M so that setglobal consumes the copy. mtCamera is then set while M stays
            // on the stack for the proxy below.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtCamera");

            // Creates proxy P. Pushing M again and storing it as P.__index makes lookups on values
            // that use P fall through to mtCamera's callbacks.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            // setglobal pops P into mtpCamera, and the final pop removes M, leaving the stack
            // balanced.
            LuaDLL.lua_setglobal(L, "mtpCamera");
            LuaDLL.lua_pop(L, 1);
        }
        /// <summary>
        /// Links the Camera tables together. It requires the globals mtCamera (from Register),
        /// mtpBehaviour and createcstable to exist before it runs, and it leaves the stack
        /// balanced.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtCamera");

            // Setting mtpBehaviour as mtCamera's metatable lets lookups missing from mtCamera
            // continue into whatever table mtpBehaviour provides.
            LuaDLL.lua_getglobal(L, "mtpBehaviour");
            LuaDLL.lua_setmetatable(L, -2);

            // Table T1 gets a name and a __gc handler. It ends up as the global Camera.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "Camera");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");

            // Stack here is [mtCamera, T1, T2, createcstable]. Each pushvalue(-4) reaches back
            // past the items just pushed, copying mtCamera, then T1, then T2 in turn.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Calls createcstable(mtCamera, T1, T2) with no results kept. pcall pops the function
            // and its three arguments, leaving [mtCamera, T1, T2].
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops T2 and installs it as T1's metatable, after createcstable has had the chance to
            // fill both.
            LuaDLL.lua_setmetatable(L, -2);
            // Publishes T1 as the global Camera. The last pop then removes mtCamera, the only
            // value left from the first step.
            LuaDLL.lua_setglobal(L, "Camera");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
