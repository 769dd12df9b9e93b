/*
 * Exposes UnityEngine.Quaternion to Lua through static callbacks that read arguments from the Lua
 * stack, call the matching Unity member and push results back. A Quaternion held by Lua is a
 * userdata whose address keys a boxed struct in the shared objs dictionary. Each mutator unboxes a
 * local copy, changes it and must store it back under that same address. Register must run before
 * SetMtLink, because SetMtLink reads back the global mtQuaternion that Register publishes.
 * SetMtLink then builds the global Quaternion table, whose metatable carries the multiplication
 * and garbage-collection hooks.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// All members are static and the constructor is empty, so instances hold no state; the class
    /// only groups the Lua callbacks and the two registration methods.
    /// </summary>
    public class LuaQuaternion
    {
        public LuaQuaternion()
        {
        }

        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs rather than a copy, so writes here
        /// are seen by the LuaStatic helpers and the reverse. Keys are userdata addresses widened
        /// to long; for Quaternion userdata the values are boxed Quaternion structs.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        /// <summary>
        /// MonoPInvokeCallback marks each static callback so it can be handed to native Lua as a
        /// function pointer under ahead-of-time compilation. The int returned is the number of
        /// values this callback pushed onto the Lua stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_identity(IntPtr L)
        {
            // Ignores any arguments and always pushes a new identity userdata (0,0,0,1). The label
            // is fixed to "Quaternion", unlike the factory callbacks below, which accept an
            // optional label.
            LuaStatic.addGameObject2Lua(L, UnityEngine.Quaternion.identity, "Quaternion");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_eulerAngles(IntPtr L)
        {
            // Slot 1 is the receiver. The unboxing cast throws if the stored object is not a
            // Quaternion, and the catch-free callbacks let that exception escape.
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            LuaStatic.WriteVector3ToLua(L, obj.eulerAngles);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_eulerAngles(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            UnityEngine.Vector3 argv_2 = default(UnityEngine.Vector3);
            argv_2 = LuaStatic.ReadVector3FromLua(L, 2);
            // Assigning eulerAngles recomputes all four components, but only on this local copy,
            // because the unboxing cast above copied the struct.
            obj.eulerAngles = argv_2;
            // Write-back step: storing the updated copy under the slot-1 userdata address is what
            // makes the change visible to later reads from Lua; without it the setter would have
            // no effect.
            IntPtr iptr = LuaDLL.lua_touserdata(L, 1);
            objs[iptr.ToInt64()] = obj;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_x(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            LuaDLL.lua_pushnumber(L, obj.x);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_x(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            // lua_tonumber yields 0 for a value that is neither a number nor a numeric string, so
            // a non-numeric argument 2 stores 0 instead of raising an error. The double is
            // narrowed to float.
            obj.x = (float)LuaDLL.lua_tonumber(L, 2);
            // Same write-back as set_eulerAngles; set_y, set_z and set_w repeat this read, change
            // and store pattern for their own component.
            IntPtr iptr = LuaDLL.lua_touserdata(L, 1);
            objs[iptr.ToInt64()] = obj;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_y(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            LuaDLL.lua_pushnumber(L, obj.y);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_y(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            obj.y = (float)LuaDLL.lua_tonumber(L, 2);
            IntPtr iptr = LuaDLL.lua_touserdata(L, 1);
            objs[iptr.ToInt64()] = obj;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_z(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            LuaDLL.lua_pushnumber(L, obj.z);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_z(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            obj.z = (float)LuaDLL.lua_tonumber(L, 2);
            IntPtr iptr = LuaDLL.lua_touserdata(L, 1);
            objs[iptr.ToInt64()] = obj;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_w(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            LuaDLL.lua_pushnumber(L, obj.w);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_w(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            obj.w = (float)LuaDLL.lua_tonumber(L, 2);
            IntPtr iptr = LuaDLL.lua_touserdata(L, 1);
            objs[iptr.ToInt64()] = obj;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Set(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            float newX = 0f;
            // Missing trailing arguments read as 0. For example, Set(q, 1, 2) leaves q as (1, 2,
            // 0, 0), and nothing normalizes the result to unit length.
            newX = (float)LuaDLL.lua_tonumber(L, 2);
            float newY = 0f;
            newY = (float)LuaDLL.lua_tonumber(L, 3);
            float newZ = 0f;
            newZ = (float)LuaDLL.lua_tonumber(L, 4);
            float newW = 0f;
            newW = (float)LuaDLL.lua_tonumber(L, 5);
            obj.Set((float)newX, (float)newY, (float)newZ, (float)newW);
            IntPtr iptr = LuaDLL.lua_touserdata(L, 1);
            objs[iptr.ToInt64()] = obj;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetFromToRotation(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            UnityEngine.Vector3 fromDirection, toDirection = default(UnityEngine.Vector3);
            fromDirection = LuaStatic.ReadVector3FromLua(L, 2);
            toDirection = LuaStatic.ReadVector3FromLua(L, 3);
            // Overwrites every component of the copy with the rotation that turns fromDirection
            // onto toDirection; the receiver's previous value plays no part in the result.
            obj.SetFromToRotation(fromDirection, toDirection);
            // Write-back under the receiver's address, as in the setters.
            IntPtr iptr = LuaDLL.lua_touserdata(L, 1);
            objs[iptr.ToInt64()] = obj;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetLookRotation(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            UnityEngine.Vector3 view = default(UnityEngine.Vector3);
            view = LuaStatic.ReadVector3FromLua(L, 2);
            // In this one-argument form Unity uses Vector3.up as the up direction;
            // SetLookRotationEx reads the up vector from slot 3 instead.
            obj.SetLookRotation(view);
            IntPtr iptr = LuaDLL.lua_touserdata(L, 1);
            objs[iptr.ToInt64()] = obj;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetLookRotationEx(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            UnityEngine.Vector3 view, up = default(UnityEngine.Vector3);
            view = LuaStatic.ReadVector3FromLua(L, 2);
            up = LuaStatic.ReadVector3FromLua(L, 3);
            obj.SetLookRotation(view, up);
            IntPtr iptr = LuaDLL.lua_touserdata(L, 1);
            objs[iptr.ToInt64()] = obj;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ToString(IntPtr L)
        {
            UnityEngine.Quaternion obj = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            // Returns one Lua string from Unity's Quaternion.ToString. The value stored back under
            // the userdata address is the same one that was read.
            String ToStringRet = obj.ToString();
            LuaDLL.lua_pushstring(L, ToStringRet);
            IntPtr iptr = LuaDLL.lua_touserdata(L, 1);
            objs[iptr.ToInt64()] = obj;
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Angle(IntPtr L)
        {
            UnityEngine.Quaternion objA, objB = default(UnityEngine.Quaternion);
            // A nil argument stands for default(Quaternion), which is (0,0,0,0) and not identity.
            // Any non-nil value goes through Funcs.GetObj and must cast to Quaternion.
            if (!LuaDLL.lua_isnil(L, 1))
                objA = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            else
            {
                UnityEngine.Quaternion temp = default(UnityEngine.Quaternion);
                objA = temp;
            }
            if (!LuaDLL.lua_isnil(L, 2))
                objB = (UnityEngine.Quaternion)Funcs.GetObj(L, 2);
            else
            {
                UnityEngine.Quaternion temp = default(UnityEngine.Quaternion);
                objB = temp;
            }
            // Pushes the angle between the two rotations in degrees as a plain number, not as a
            // userdata.
            System.Single AngleRet = UnityEngine.Quaternion.Angle(objA, objB);
            LuaDLL.lua_pushnumber(L, AngleRet);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AngleAxis(IntPtr L)
        {
            System.Single angle = 0f;
            // The angle in slot 1 is in degrees and the axis in slot 2 is read as a Vector3.
            angle = (float)LuaDLL.lua_tonumber(L, 1);
            UnityEngine.Vector3 axis = default(UnityEngine.Vector3);
            axis = LuaStatic.ReadVector3FromLua(L, 2);
            UnityEngine.Quaternion AngleAxisRet = UnityEngine.Quaternion.AngleAxis((float)angle, axis);
            // The default label is the runtime type name, "Quaternion", and a string in slot 3
            // replaces it. lua_isstring also accepts numbers, so a number in slot 3 is passed on
            // in its string form.
            string name = AngleAxisRet.GetType().Name;
            if (LuaDLL.lua_isstring(L, 3))
            {
                name = LuaDLL.lua_tostring(L, 3);
            }
            // Pushes a new userdata for the result; no input is modified and nothing is written
            // back to objs.
            LuaStatic.addGameObject2Lua(L, AngleAxisRet, name);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Dot(IntPtr L)
        {
            UnityEngine.Quaternion objA, objB = default(UnityEngine.Quaternion);
            if (!LuaDLL.lua_isnil(L, 1))
                objA = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            else
            {
                UnityEngine.Quaternion temp = default(UnityEngine.Quaternion);
                objA = temp;
            }
            if (!LuaDLL.lua_isnil(L, 2))
                objB = (UnityEngine.Quaternion)Funcs.GetObj(L, 2);
            else
            {
                UnityEngine.Quaternion temp = default(UnityEngine.Quaternion);
                objB = temp;
            }
            // Dot(nil, q) is 0 for every q because the nil side becomes all zeros. Dot(q, q) is 1
            // for a unit q.
            System.Single DotRet = UnityEngine.Quaternion.Dot(objA, objB);
            LuaDLL.lua_pushnumber(L, DotRet);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Euler(IntPtr L)
        {
            UnityEngine.Vector3 euler = default(UnityEngine.Vector3);
            // The Euler angles in slot 1 are in degrees; the optional label is in slot 2 because
            // only one argument comes before it.
            euler = LuaStatic.ReadVector3FromLua(L, 1);
            UnityEngine.Quaternion EulerRet = UnityEngine.Quaternion.Euler(euler);
            string name = EulerRet.GetType().Name;
            if (LuaDLL.lua_isstring(L, 2))
            {
                name = LuaDLL.lua_tostring(L, 2);
            }
            LuaStatic.addGameObject2Lua(L, EulerRet, name);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int FromToRotation(IntPtr L)
        {
            UnityEngine.Vector3 fromDirection, toDirection = default(UnityEngine.Vector3);
            fromDirection = LuaStatic.ReadVector3FromLua(L, 1);
            toDirection = LuaStatic.ReadVector3FromLua(L, 2);
            // The result rotates fromDirection onto toDirection, and the optional label is read
            // from slot 3.
            UnityEngine.Quaternion FromToRotationRet = UnityEngine.Quaternion.FromToRotation(fromDirection, toDirection);
            string name = FromToRotationRet.GetType().Name;
            if (LuaDLL.lua_isstring(L, 3))
            {
                name = LuaDLL.lua_tostring(L, 3);
            }
            LuaStatic.addGameObject2Lua(L, FromToRotationRet, name);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Inverse(IntPtr L)
        {
            UnityEngine.Quaternion objA = default(UnityEngine.Quaternion);
            // A nil slot 1 becomes the all-zero quaternion, as in Angle. The label slot is 2
            // because only one quaternion is read.
            if (!LuaDLL.lua_isnil(L, 1))
                objA = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            else
            {
                UnityEngine.Quaternion temp = default(UnityEngine.Quaternion);
                objA = temp;
            }
            UnityEngine.Quaternion InverseRet = UnityEngine.Quaternion.Inverse(objA);
            string name = InverseRet.GetType().Name;
            if (LuaDLL.lua_isstring(L, 2))
            {
                name = LuaDLL.lua_tostring(L, 2);
            }
            LuaStatic.addGameObject2Lua(L, InverseRet, name);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Lerp(IntPtr L)
        {
            UnityEngine.Quaternion objA, objB = default(UnityEngine.Quaternion);
            if (!LuaDLL.lua_isnil(L, 1))
                objA = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            else
            {
                UnityEngine.Quaternion temp = default(UnityEngine.Quaternion);
                objA = temp;
            }
            if (!LuaDLL.lua_isnil(L, 2))
                objB = (UnityEngine.Quaternion)Funcs.GetObj(L, 2);
            else
            {
                UnityEngine.Quaternion temp = default(UnityEngine.Quaternion);
                objB = temp;
            }
            System.Single t = 0f;
            // t comes from slot 3 and reads as 0 when missing, which gives objA back; Unity's Lerp
            // clamps t to the range 0 to 1.
            t = (float)LuaDLL.lua_tonumber(L, 3);
            UnityEngine.Quaternion LerpRet = UnityEngine.Quaternion.Lerp(objA, objB, (float)t);
            string name = LerpRet.GetType().Name;
            // The label moves to slot 4 because three operands come first.
            if (LuaDLL.lua_isstring(L, 4))
            {
                name = LuaDLL.lua_tostring(L, 4);
            }
            LuaStatic.addGameObject2Lua(L, LerpRet, name);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int LookRotation(IntPtr L)
        {
            UnityEngine.Vector3 view = default(UnityEngine.Vector3);
            view = LuaStatic.ReadVector3FromLua(L, 1);
            // Uses Vector3.up as the up direction; LookRotationEx takes the up vector from slot 2.
            UnityEngine.Quaternion LookRotationRet = UnityEngine.Quaternion.LookRotation(view);
            string name = LookRotationRet.GetType().Name;
            if (LuaDLL.lua_isstring(L, 2))
            {
                name = LuaDLL.lua_tostring(L, 2);
            }
            LuaStatic.addGameObject2Lua(L, LookRotationRet, name);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int LookRotationEx(IntPtr L)
        {
            UnityEngine.Vector3 view, up = default(UnityEngine.Vector3);
            view = LuaStatic.ReadVector3FromLua(L, 1);
            up = LuaStatic.ReadVector3FromLua(L, 2);
            UnityEngine.Quaternion LookRotationRet = UnityEngine.Quaternion.LookRotation(view, up);
            string name = LookRotationRet.GetType().Name;
            if (LuaDLL.lua_isstring(L, 3))
            {
                name = LuaDLL.lua_tostring(L, 3);
            }
            LuaStatic.addGameObject2Lua(L, LookRotationRet, name);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RotateTowards(IntPtr L)
        {
            UnityEngine.Quaternion objA, objB = default(UnityEngine.Quaternion);
            if (!LuaDLL.lua_isnil(L, 1))
                objA = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            else
            {
                UnityEngine.Quaternion temp = default(UnityEngine.Quaternion);
                objA = temp;
            }
            if (!LuaDLL.lua_isnil(L, 2))
                objB = (UnityEngine.Quaternion)Funcs.GetObj(L, 2);
            else
            {
                UnityEngine.Quaternion temp = default(UnityEngine.Quaternion);
                objB = temp;
            }
            System.Single maxDegreesDelta = 0f;
            // maxDegreesDelta caps how far, in degrees, the result turns from objA toward objB. A
            // missing or non-numeric slot 3 reads as 0, which allows no turning step.
            maxDegreesDelta = (float)LuaDLL.lua_tonumber(L, 3);
            UnityEngine.Quaternion RotateTowardsRet = UnityEngine.Quaternion.RotateTowards(objA, objB, (float)maxDegreesDelta);
            string name = RotateTowardsRet.GetType().Name;
            if (LuaDLL.lua_isstring(L, 4))
            {
                name = LuaDLL.lua_tostring(L, 4);
            }
            LuaStatic.addGameObject2Lua(L, RotateTowardsRet, name);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Slerp(IntPtr L)
        {
            UnityEngine.Quaternion objA, objB = default(UnityEngine.Quaternion);
            if (!LuaDLL.lua_isnil(L, 1))
                objA = (UnityEngine.Quaternion)Funcs.GetObj(L, 1);
            else
            {
                UnityEngine.Quaternion temp = default(UnityEngine.Quaternion);
                objA = temp;
            }
            if (!LuaDLL.lua_isnil(L, 2))
                objB = (UnityEngine.Quaternion)Funcs.GetObj(L, 2);
            else
            {
                UnityEngine.Quaternion temp = default(UnityEngine.Quaternion);
                objB = temp;
            }
            System.Single t = 0f;
            // t is clamped to the range 0 to 1 by Unity's Slerp. Unlike Lerp, the path follows the
            // arc between the two rotations.
            t = (float)LuaDLL.lua_tonumber(L, 3);
            UnityEngine.Quaternion SlerpRet = UnityEngine.Quaternion.Slerp(objA, objB, (float)t);
            string name = SlerpRet.GetType().Name;
            if (LuaDLL.lua_isstring(L, 4))
            {
                name = LuaDLL.lua_tostring(L, 4);
            }
            LuaStatic.addGameObject2Lua(L, SlerpRet, name);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Quaternion(IntPtr L)
        {
            System.Single x = 0f;
            // Reads the components x, y, z, w from slots 1 to 4 with no normalization. For
            // example, Quaternion(0,0,0,1) gives identity, while Quaternion() with no arguments
            // gives all zeros.
            x = (float)LuaDLL.lua_tonumber(L, 1);
            System.Single y = 0f;
            y = (float)LuaDLL.lua_tonumber(L, 2);
            System.Single z = 0f;
            z = (float)LuaDLL.lua_tonumber(L, 3);
            System.Single w = 0f;
            w = (float)LuaDLL.lua_tonumber(L, 4);
            UnityEngine.Quaternion ret = new UnityEngine.Quaternion((float)x, (float)y, (float)z, (float)w);
            LuaStatic.addGameObject2Lua(L, ret, "Quaternion");
            return 1;
        }


        public static void Register(IntPtr L)
        {
            // Builds one table T mapping each Lua-visible name to its callback. Each push and
            // setfield pair leaves T back on top, so index -2 always addresses T while a function
            // sits at -1.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_identity);
            LuaDLL.lua_setfield(L, -2, "get_identity");
            LuaDLL.lua_pushstdcallcfunction(L, get_eulerAngles);
            LuaDLL.lua_setfield(L, -2, "get_eulerAngles");
            LuaDLL.lua_pushstdcallcfunction(L, set_eulerAngles);
            LuaDLL.lua_setfield(L, -2, "set_eulerAngles");
            LuaDLL.lua_pushstdcallcfunction(L, get_x);
            LuaDLL.lua_setfield(L, -2, "get_x");
            LuaDLL.lua_pushstdcallcfunction(L, set_x);
            LuaDLL.lua_setfield(L, -2, "set_x");
            LuaDLL.lua_pushstdcallcfunction(L, get_y);
            LuaDLL.lua_setfield(L, -2, "get_y");
            LuaDLL.lua_pushstdcallcfunction(L, set_y);
            LuaDLL.lua_setfield(L, -2, "set_y");
            LuaDLL.lua_pushstdcallcfunction(L, get_z);
            LuaDLL.lua_setfield(L, -2, "get_z");
            LuaDLL.lua_pushstdcallcfunction(L, set_z);
            LuaDLL.lua_setfield(L, -2, "set_z");
            LuaDLL.lua_pushstdcallcfunction(L, get_w);
            LuaDLL.lua_setfield(L, -2, "get_w");
            LuaDLL.lua_pushstdcallcfunction(L, set_w);
            LuaDLL.lua_setfield(L, -2, "set_w");
            LuaDLL.lua_pushstdcallcfunction(L, Set);
            LuaDLL.lua_setfield(L, -2, "Set");
            LuaDLL.lua_pushstdcallcfunction(L, SetFromToRotation);
            LuaDLL.lua_setfield(L, -2, "SetFromToRotation");
            LuaDLL.lua_pushstdcallcfunction(L, SetLookRotation);
            LuaDLL.lua_setfield(L, -2, "SetLookRotation");
            LuaDLL.lua_pushstdcallcfunction(L, SetLookRotationEx);
            LuaDLL.lua_setfield(L, -2, "SetLookRotationEx");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ToString));
            LuaDLL.lua_setfield(L, -2, "ToString");
            LuaDLL.lua_pushstdcallcfunction(L, Angle);
            LuaDLL.lua_setfield(L, -2, "Angle");
            LuaDLL.lua_pushstdcallcfunction(L, AngleAxis);
            LuaDLL.lua_setfield(L, -2, "AngleAxis");
            LuaDLL.lua_pushstdcallcfunction(L, Dot);
            LuaDLL.lua_setfield(L, -2, "Dot");
            LuaDLL.lua_pushstdcallcfunction(L, Euler);
            LuaDLL.lua_setfield(L, -2, "Euler");
            LuaDLL.lua_pushstdcallcfunction(L, FromToRotation);
            LuaDLL.lua_setfield(L, -2, "FromToRotation");
            LuaDLL.lua_pushstdcallcfunction(L, Inverse);
            LuaDLL.lua_setfield(L, -2, "Inverse");
            LuaDLL.lua_pushstdcallcfunction(L, Lerp);
            LuaDLL.lua_setfield(L, -2, "Lerp");
            LuaDLL.lua_pushstdcallcfunction(L, LookRotation);
            LuaDLL.lua_setfield(L, -2, "LookRotation");
            LuaDLL.lua_pushstdcallcfunction(L, LookRotationEx);
            LuaDLL.lua_setfield(L, -2, "LookRotationEx");
            LuaDLL.lua_pushstdcallcfunction(L, RotateTowards);
            LuaDLL.lua_setfield(L, -2, "RotateTowards");
            LuaDLL.lua_pushstdcallcfunction(L, Slerp);
            LuaDLL.lua_setfield(L, -2, "Slerp");
            LuaDLL.lua_pushstdcallcfunction(L, Quaternion);
            LuaDLL.lua_setfield(L, -2, "Quaternion");
            // unbind maps to LuaStatic's frame-cache removal rather than to any Quaternion member.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // T is duplicated so that setglobal can consume one copy as mtQuaternion and leave T
            // on the stack for the proxy step.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtQuaternion");
            // Builds a second table P with P.__index = T and publishes it as mtpQuaternion. Any
            // value whose metatable is P then finds missing keys in T.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpQuaternion");
            // Pops the remaining T, leaving the Lua stack as it was on entry.
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            // Needs Register to have run and the global mtpValueType to exist. The stack becomes
            // [T, mtpValueType], and lua_setmetatable makes mtpValueType the metatable of T.
            LuaDLL.lua_getglobal(L, "mtQuaternion");
            LuaDLL.lua_getglobal(L, "mtpValueType");
            LuaDLL.lua_setmetatable(L, -2);
            // The new table M holds the type name plus the __mul and __gc handlers. __gc sends
            // collection of the userdata to LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "Quaternion");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, Quaternion_mul);
            LuaDLL.lua_setfield(L, -2, "__mul");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            // The stack here is [T, M, G, createcstable]. Each pushvalue(-4) copies the next of T,
            // M and G in turn, so the call is createcstable(T, M, G) with no results kept, leaving
            // [T, M, G].
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // G becomes the metatable of M. M is then published as the global Quaternion, and T is
            // popped, which restores the stack.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "Quaternion");
            LuaDLL.lua_pop(L, 1);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Quaternion_mul(IntPtr L)
        {
            try
            {
                // Slot 1 is looked up directly in objs by its userdata address rather than through
                // Funcs.GetObj. A missing key is reported as a Lua error with a traceback.
                IntPtr pthis = LuaDLL.lua_touserdata(L, 1);
                UnityEngine.Quaternion obj = default(UnityEngine.Quaternion);
                object o = null;
                if (objs.TryGetValue(pthis.ToInt64(), out o))
                    obj = (UnityEngine.Quaternion)o;
                else
                {
                    LuaStatic.traceback(L, "Quaternion_mul #1 must be Quaternion");
                    LuaDLL.lua_error(L);
                    return 1;
                }
                // A userdata is checked before a table. A userdata operand found in objs is
                // multiplied as a Quaternion product and pushed as a new Quaternion userdata, and
                // one not found in objs raises an error.
                if (LuaDLL.lua_isuserdata(L, 2))
                {
                    IntPtr p = LuaDLL.lua_touserdata(L, 2);
                    UnityEngine.Quaternion arg = default(UnityEngine.Quaternion);
                    object v = null;
                    if (objs.TryGetValue(p.ToInt64(), out v))
                    {
                        arg = (UnityEngine.Quaternion)v;
                        UnityEngine.Quaternion newV = obj * arg;
                        LuaStatic.addGameObject2Lua(L, newV, "Quaternion");
                    }
                    else
                    {
                        LuaStatic.traceback(L, "Quaternion_mul #2 must be Quaternion or table");
                        LuaDLL.lua_error(L);
                    }
                    return 1;
                }
                if (LuaDLL.lua_istable(L, 2))
                {
                    // A table operand is read as a Vector3, rotated by obj, and returned through
                    // the Vector3 writer. For example, q * 2 is neither userdata nor table and
                    // reaches the error below.
                    UnityEngine.Vector3 arg = LuaStatic.ReadVector3FromLua(L, 2);
                    UnityEngine.Vector3 newV = obj * arg;
                    LuaStatic.WriteVector3ToLua(L, newV);
                    return 1;
                }
                LuaStatic.traceback(L, "Quaternion_mul #2 must be Quaternion or table");
                LuaDLL.lua_error(L);
                return 1;
            }
            catch (Exception e)
            {
                // Any managed exception raised in this callback, such as a failed cast, is
                // reported to Lua as an error carrying the exception text rather than propagating
                // out of the callback.
                string str = e.ToString();
                LuaStatic.traceback(L, str);
                LuaDLL.lua_error(L);
                return 1;
            }
        }
    }
}
