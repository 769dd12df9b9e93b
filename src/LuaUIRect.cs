/*
 * Exposes the members of the UIRect component to Lua through static C callbacks, each of which
 * reads its target object from Lua stack slot 1 and its arguments from slots 2 and up. Every
 * callback first resolves slot 1 with Funcs.GetObj and raises a Lua error with a traceback if that
 * is not a UIRect, so no member is touched on a missing object. Getters push one value and return
 * 1, and setters and void methods return 0. Register builds the method table and publishes it as
 * mtUIRect and mtpUIRect, and SetMtLink later chains it under mtpMonoBehaviour and builds the
 * global UIRect table, so Register must run first.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// Holds only static callbacks plus the two registration routines; the instance constructor
    /// does nothing, and no instance state is used.
    /// </summary>
    public class LuaUIRect
    {
        public LuaUIRect()
        {
        }
        /// <summary>
        /// Refers to the same dictionary as LuaStatic.objs, so entries added or removed there are
        /// seen here; get_isnil looks objects up in it by the address of their Lua userdata.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        /// <summary>
        /// Pushes the cached GameObject, or a null-object value when there is none, and reports one
        /// result to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cachedGameObject(IntPtr L)
        {
            // The 'as' cast yields null both when slot 1 resolves to nothing and when it resolves
            // to an object of another type, so both cases take the error path below.
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                // Builds a traceback tagged "nullobj call" and then raises it as a Lua error, so
                // the Lua caller sees where the bad receiver came from.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A missing member is still pushed through addGameObject2Lua, with null and an empty
            // type name, so Lua always receives exactly one value and the return count of 1 stays
            // correct.
            if (obj.cachedGameObject == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                // A present object is pushed together with its type name, here "GameObject".
                LuaStatic.addGameObject2Lua(L, obj.cachedGameObject, "GameObject");
            }
            return 1;
        }
        /// <summary>
        /// Same pattern as get_cachedGameObject, but for the cached Transform, pushed under the
        /// type name "Transform".
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cachedTransform(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.cachedTransform == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.cachedTransform, "Transform");
            }
            return 1;
        }
        /// <summary>
        /// Pushes the anchor camera under the type name "Camera", or the null-object value when the
        /// component has no camera.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_anchorCamera(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.anchorCamera == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.anchorCamera, "Camera");
            }
            return 1;
        }
        /// <summary>
        /// Like the other flag getters that follow, reads one bool property and pushes it as a Lua
        /// boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isFullyAnchored(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, obj.isFullyAnchored);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isAnchoredHorizontally(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, obj.isAnchoredHorizontally);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isAnchoredVertically(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, obj.isAnchoredVertically);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_canBeAnchored(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, obj.canBeAnchored);
            return 1;
        }
        /// <summary>
        /// Pushes the parent rect under the type name "UIRect", so Lua can walk upward by calling
        /// get_parent again on the result until it gets the null-object value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_parent(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.parent == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.parent, "UIRect");
            }
            return 1;
        }
        /// <summary>
        /// Pushes the root under the type name "UIRoot", or the null-object value when there is
        /// none.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_root(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.root == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.root, "UIRoot");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isAnchored(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, obj.isAnchored);
            return 1;
        }
        /// <summary>
        /// The float alpha is widened to a Lua number; set_alpha narrows it back, so values
        /// round-trip at float precision.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_alpha(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushnumber(L, obj.alpha);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_alpha(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_tonumber gives 0 for a missing or non-numeric argument, so calling set_alpha
            // without a value sets alpha to 0 rather than failing.
            obj.alpha = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        /// <summary>
        /// Copies the local corners into a new Lua array table and pushes that table as the single
        /// result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_localCorners(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // k is the Lua array index, so the first vector is stored at key 1, matching Lua's
            // 1-based arrays.
            int k = 0;
            LuaDLL.lua_newtable(L);
            foreach (UnityEngine.Vector3 i in obj.localCorners)
            {
                // The loop depends on WriteVector3ToLua leaving exactly one value on the stack:
                // with stack [table, vec], pushing k gives [table, vec, k], lua_insert(-2)
                // reorders to [table, k, vec], and lua_settable(-3) stores table[k] = vec and pops
                // both, leaving [table] for the next pass.
                LuaStatic.WriteVector3ToLua(L, i);
                k++;
                LuaDLL.lua_pushnumber(L, k);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }
        /// <summary>
        /// Same table-building loop as get_localCorners, applied to the world-space corners; with N
        /// vectors the table holds keys 1 to N.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_worldCorners(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int k = 0;
            LuaDLL.lua_newtable(L);
            foreach (UnityEngine.Vector3 i in obj.worldCorners)
            {
                LuaStatic.WriteVector3ToLua(L, i);
                k++;
                LuaDLL.lua_pushnumber(L, k);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the left anchor under the type name "AnchorPoint", or the null-object value when
        /// it is unset.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_leftAnchor(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.leftAnchor == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.leftAnchor, "AnchorPoint");
            }
            return 1;
        }
        /// <summary>
        /// Assigns the left anchor from slot 2; passing nil clears it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_leftAnchor(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Nil is handled here before GetObj, so clearing an anchor never goes through the
            // object cast.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.leftAnchor = (UIRect.AnchorPoint)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.leftAnchor = null;
            }
            return 0;
        }
        /// <summary>
        /// Right-side counterpart of get_leftAnchor; the bottom and top pairs that follow use the
        /// same get/set logic.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_rightAnchor(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.rightAnchor == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.rightAnchor, "AnchorPoint");
            }
            return 1;
        }
        /// <summary>
        /// Sets or, on nil, clears the right anchor, exactly as set_leftAnchor does for the left.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_rightAnchor(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.rightAnchor = (UIRect.AnchorPoint)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.rightAnchor = null;
            }
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_bottomAnchor(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.bottomAnchor == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.bottomAnchor, "AnchorPoint");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_bottomAnchor(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.bottomAnchor = (UIRect.AnchorPoint)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.bottomAnchor = null;
            }
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_topAnchor(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (obj.topAnchor == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.topAnchor, "AnchorPoint");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_topAnchor(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.topAnchor = (UIRect.AnchorPoint)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.topAnchor = null;
            }
            return 0;
        }
        /// <summary>
        /// The AnchorUpdate enum crosses to Lua as its underlying integer, so Lua scripts must
        /// compare against the numeric values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_updateAnchors(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, (int)obj.updateAnchors);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_updateAnchors(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The integer is cast straight to the enum, so Lua must pass the same numbers
            // get_updateAnchors returns; a missing or non-numeric argument becomes 0.
            obj.updateAnchors = (UIRect.AnchorUpdate)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        /// <summary>
        /// Pushes finalAlpha as a Lua number; set_finalAlpha below writes it back at float
        /// precision.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_finalAlpha(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushnumber(L, obj.finalAlpha);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_finalAlpha(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // As in set_alpha, a missing or non-numeric argument gives 0.
            obj.finalAlpha = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        /// <summary>
        /// Calls CalculateFinalAlpha with the frame number from slot 2 and pushes the float result
        /// as one Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CalculateFinalAlpha(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int frame = 0;
            // lua_tointeger returns 0 when slot 2 is absent, so calling without a frame passes
            // frame 0.
            frame = LuaDLL.lua_tointeger(L, 2);
            float ret = obj.CalculateFinalAlpha(frame);
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        /// <summary>
        /// Forwards to Invalidate with a flag from slot 2 and pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Invalidate(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            bool includeChildren = false;
            // lua_toboolean treats nil and false as false and any other value as true, so omitting
            // the argument means includeChildren is false.
            includeChildren = LuaDLL.lua_toboolean(L, 2);
            obj.Invalidate(includeChildren);
            return 0;
        }
        /// <summary>
        /// Calls GetSides with an optional Transform from slot 2 and returns the resulting vectors
        /// as a 1-based Lua array table.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetSides(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.Transform relativeTo = null;
            // A nil or absent slot 2 passes null as relativeTo; any other value goes through
            // GetObj and a Transform cast.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                relativeTo = (UnityEngine.Transform)Funcs.GetObj(L, 2);
            }
            else
            {
                relativeTo = null;
            }
            // The returned array is copied into a new Lua table with the same insert and settable
            // sequence used by get_localCorners.
            UnityEngine.Vector3[] ret = obj.GetSides(relativeTo);
            int k = 0;
            LuaDLL.lua_newtable(L);
            foreach (UnityEngine.Vector3 i in ret)
            {
                LuaStatic.WriteVector3ToLua(L, i);
                k++;
                LuaDLL.lua_pushnumber(L, k);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }
        /// <summary>
        /// Lets Lua drive Update directly; it takes no arguments and pushes no result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Update(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.Update();
            return 0;
        }
        /// <summary>
        /// Triggers UpdateAnchors on demand; no arguments, no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int UpdateAnchors(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.UpdateAnchors();
            return 0;
        }
        /// <summary>
        /// Anchors to a Transform from slot 2, or passes null when slot 2 is nil. The three
        /// SetAnchor overloads are registered as SetAnchor, SetAnchor_2 and SetAnchor_3 because
        /// each Lua name maps to one function.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetAnchor(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.Transform t = null;
            if (!LuaDLL.lua_isnil(L, 2))
            {
                t = (UnityEngine.Transform)Funcs.GetObj(L, 2);
            }
            else
            {
                t = null;
            }
            obj.SetAnchor(t);
            return 0;
        }
        /// <summary>
        /// Overload taking a GameObject from slot 2 instead of a Transform; nil passes null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetAnchor_2(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.GameObject go = null;
            if (!LuaDLL.lua_isnil(L, 2))
            {
                go = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
            }
            else
            {
                go = null;
            }
            obj.SetAnchor(go);
            return 0;
        }
        /// <summary>
        /// Overload taking a GameObject from slot 2 followed by four integer offsets.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetAnchor_3(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.GameObject go = null;
            if (!LuaDLL.lua_isnil(L, 2))
            {
                go = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
            }
            else
            {
                go = null;
            }
            // The offsets are read in the order left, bottom, right, top from slots 3 to 6, not
            // the left, right, bottom, top order used by the anchor properties; a missing slot
            // becomes 0, so SetAnchor_3(go) alone passes four zero offsets.
            int left = 0;
            left = LuaDLL.lua_tointeger(L, 3);
            int bottom = 0;
            bottom = LuaDLL.lua_tointeger(L, 4);
            int right = 0;
            right = LuaDLL.lua_tointeger(L, 5);
            int top = 0;
            top = LuaDLL.lua_tointeger(L, 6);
            obj.SetAnchor(go, left, bottom, right, top);
            return 0;
        }
        /// <summary>
        /// Forwards to ResetAnchors; no arguments, no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ResetAnchors(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.ResetAnchors();
            return 0;
        }
        /// <summary>
        /// Reads x, y, width and height from slots 2 to 5 as floats and passes them to SetRect; any
        /// missing slot becomes 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetRect(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            float x = 0;
            x = (float)LuaDLL.lua_tonumber(L, 2);
            float y = 0;
            y = (float)LuaDLL.lua_tonumber(L, 3);
            float width = 0;
            width = (float)LuaDLL.lua_tonumber(L, 4);
            float height = 0;
            height = (float)LuaDLL.lua_tonumber(L, 5);
            obj.SetRect((float)x, (float)y, (float)width, (float)height);
            return 0;
        }
        /// <summary>
        /// Forwards to ParentHasChanged; no arguments, no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ParentHasChanged(IntPtr L)
        {
            UIRect obj = Funcs.GetObj(L, 1) as UIRect;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.ParentHasChanged();
            return 0;
        }
        /// <summary>
        /// Reports whether the userdata in slot 1 no longer refers to a live UIRect, pushing true
        /// when it does not.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // Unlike the other callbacks, this does not use Funcs.GetObj; it takes the raw
            // userdata address and uses it as the dictionary key.
            IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
            UIRect ret;
            object obj;
            // When the address is registered, the pushed answer is the null comparison on the
            // stored object.
            if (objs.TryGetValue(ptr.ToInt64(), out obj))
            {
                ret = (UIRect)(obj);
                LuaDLL.lua_pushboolean(L, ret == null);
            }
            else
            {
                // An address with no entry in objs counts as nil, so a non-userdata slot 1 also
                // yields true.
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }
        
        /// <summary>
        /// Builds the method table for UIRect, publishes it as global mtUIRect, and publishes a
        /// second table whose __index points at it as global mtpUIRect; the stack is left as it was
        /// found.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // This method table stays at the top of the stack while each lua_setfield(-2) stores
            // one callback into it under its Lua name.
            LuaDLL.lua_newtable(L);
            // get set fuction
            LuaDLL.lua_pushstdcallcfunction(L, get_cachedGameObject);
            LuaDLL.lua_setfield(L, -2, "get_cachedGameObject");
            LuaDLL.lua_pushstdcallcfunction(L, get_cachedTransform);
            LuaDLL.lua_setfield(L, -2, "get_cachedTransform");
            LuaDLL.lua_pushstdcallcfunction(L, get_anchorCamera);
            LuaDLL.lua_setfield(L, -2, "get_anchorCamera");
            LuaDLL.lua_pushstdcallcfunction(L, get_isFullyAnchored);
            LuaDLL.lua_setfield(L, -2, "get_isFullyAnchored");
            LuaDLL.lua_pushstdcallcfunction(L, get_isAnchoredHorizontally);
            LuaDLL.lua_setfield(L, -2, "get_isAnchoredHorizontally");
            LuaDLL.lua_pushstdcallcfunction(L, get_isAnchoredVertically);
            LuaDLL.lua_setfield(L, -2, "get_isAnchoredVertically");
            LuaDLL.lua_pushstdcallcfunction(L, get_canBeAnchored);
            LuaDLL.lua_setfield(L, -2, "get_canBeAnchored");
            LuaDLL.lua_pushstdcallcfunction(L, get_parent);
            LuaDLL.lua_setfield(L, -2, "get_parent");
            LuaDLL.lua_pushstdcallcfunction(L, get_root);
            LuaDLL.lua_setfield(L, -2, "get_root");
            LuaDLL.lua_pushstdcallcfunction(L, get_isAnchored);
            LuaDLL.lua_setfield(L, -2, "get_isAnchored");
            LuaDLL.lua_pushstdcallcfunction(L, get_alpha);
            LuaDLL.lua_setfield(L, -2, "get_alpha");
            LuaDLL.lua_pushstdcallcfunction(L, set_alpha);
            LuaDLL.lua_setfield(L, -2, "set_alpha");
            LuaDLL.lua_pushstdcallcfunction(L, get_localCorners);
            LuaDLL.lua_setfield(L, -2, "get_localCorners");
            LuaDLL.lua_pushstdcallcfunction(L, get_worldCorners);
            LuaDLL.lua_setfield(L, -2, "get_worldCorners");
            LuaDLL.lua_pushstdcallcfunction(L, get_leftAnchor);
            LuaDLL.lua_setfield(L, -2, "get_leftAnchor");
            LuaDLL.lua_pushstdcallcfunction(L, set_leftAnchor);
            LuaDLL.lua_setfield(L, -2, "set_leftAnchor");
            LuaDLL.lua_pushstdcallcfunction(L, get_rightAnchor);
            LuaDLL.lua_setfield(L, -2, "get_rightAnchor");
            LuaDLL.lua_pushstdcallcfunction(L, set_rightAnchor);
            LuaDLL.lua_setfield(L, -2, "set_rightAnchor");
            LuaDLL.lua_pushstdcallcfunction(L, get_bottomAnchor);
            LuaDLL.lua_setfield(L, -2, "get_bottomAnchor");
            LuaDLL.lua_pushstdcallcfunction(L, set_bottomAnchor);
            LuaDLL.lua_setfield(L, -2, "set_bottomAnchor");
            LuaDLL.lua_pushstdcallcfunction(L, get_topAnchor);
            LuaDLL.lua_setfield(L, -2, "get_topAnchor");
            LuaDLL.lua_pushstdcallcfunction(L, set_topAnchor);
            LuaDLL.lua_setfield(L, -2, "set_topAnchor");
            LuaDLL.lua_pushstdcallcfunction(L, get_updateAnchors);
            LuaDLL.lua_setfield(L, -2, "get_updateAnchors");
            LuaDLL.lua_pushstdcallcfunction(L, set_updateAnchors);
            LuaDLL.lua_setfield(L, -2, "set_updateAnchors");
            LuaDLL.lua_pushstdcallcfunction(L, get_finalAlpha);
            LuaDLL.lua_setfield(L, -2, "get_finalAlpha");
            LuaDLL.lua_pushstdcallcfunction(L, set_finalAlpha);
            LuaDLL.lua_setfield(L, -2, "set_finalAlpha");
            LuaDLL.lua_pushstdcallcfunction(L, CalculateFinalAlpha);
            LuaDLL.lua_setfield(L, -2, "CalculateFinalAlpha");
            LuaDLL.lua_pushstdcallcfunction(L, Invalidate);
            LuaDLL.lua_setfield(L, -2, "Invalidate");
            LuaDLL.lua_pushstdcallcfunction(L, GetSides);
            LuaDLL.lua_setfield(L, -2, "GetSides");
            LuaDLL.lua_pushstdcallcfunction(L, Update);
            LuaDLL.lua_setfield(L, -2, "Update");
            LuaDLL.lua_pushstdcallcfunction(L, UpdateAnchors);
            LuaDLL.lua_setfield(L, -2, "UpdateAnchors");
            LuaDLL.lua_pushstdcallcfunction(L, SetAnchor);
            LuaDLL.lua_setfield(L, -2, "SetAnchor");
            LuaDLL.lua_pushstdcallcfunction(L, SetAnchor_2);
            LuaDLL.lua_setfield(L, -2, "SetAnchor_2");
            LuaDLL.lua_pushstdcallcfunction(L, SetAnchor_3);
            LuaDLL.lua_setfield(L, -2, "SetAnchor_3");
            LuaDLL.lua_pushstdcallcfunction(L, ResetAnchors);
            LuaDLL.lua_setfield(L, -2, "ResetAnchors");
            LuaDLL.lua_pushstdcallcfunction(L, SetRect);
            LuaDLL.lua_setfield(L, -2, "SetRect");
            LuaDLL.lua_pushstdcallcfunction(L, ParentHasChanged);
            LuaDLL.lua_setfield(L, -2, "ParentHasChanged");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // unbind maps to LuaStatic.removeGameObjectFrameCache rather than to a callback in
            // this class.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The table is duplicated so that setglobal consumes the copy and the original stays
            // on the stack for the __index link.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIRect");
            // Stack is now [methods, proxy]; pushing the methods again and calling setfield(-2)
            // sets proxy.__index to the method table.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            
            // Pops the proxy into global mtpUIRect, leaving only the method table on the stack.
            LuaDLL.lua_setglobal(L, "mtpUIRect"); 
            // Removes the method table, restoring the stack to its depth before Register ran.
            LuaDLL.lua_pop(L, 1);
        }
        /// <summary>
        /// Links the UIRect method table under the MonoBehaviour proxy and creates the global
        /// UIRect table; it depends on mtUIRect from Register and on the globals mtpMonoBehaviour
        /// and createcstable already existing.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            // Giving mtUIRect the metatable mtpMonoBehaviour means lookups that miss in the UIRect
            // table fall through to the MonoBehaviour members.
            LuaDLL.lua_getglobal(L, "mtUIRect");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            // Stack is [mtUIRect, N]; N receives a name field and a __gc handler, and it becomes
            // the global UIRect table.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIRect");
            LuaDLL.lua_setfield(L, -2, "name");
            // The __gc entry points at LuaStatic.GameObjectGC.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            // Stack becomes [mtUIRect, N, C], then createcstable is pushed on top.
            LuaDLL.lua_newtable(L);
            // Each pushvalue(-4) reaches three slots below the top as the stack grows, copying
            // mtUIRect, then N, then C, so createcstable receives (mtUIRect, N, C) in that order.
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // The call takes three arguments and requests no results, so on success the stack
            // returns to [mtUIRect, N, C].
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Sets C as the metatable of N and pops C, leaving [mtUIRect, N].
            LuaDLL.lua_setmetatable(L, -2);
            // Publishes N as global UIRect, leaving only mtUIRect on the stack.
            LuaDLL.lua_setglobal(L, "UIRect");
            // Pops mtUIRect so the stack ends at the depth it had when SetMtLink was called.
            LuaDLL.lua_pop(L, 1);
        }
    }
}
