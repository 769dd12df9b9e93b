/*
 * Exposes a Unity Transform to Lua as a set of static C callbacks, each taking the Transform
 * userdata at Lua stack slot 1 and any further arguments from slots 2 to 4. Each callback resolves
 * the receiver through Funcs.GetObj, calls the matching Transform member and returns the number of
 * values it pushed back onto the Lua stack. Register packs every callback into a method table
 * stored as global mtTransform, plus a wrapper global mtpTransform whose __index points at it.
 * SetMtLink reads mtTransform back, so Register must run first. SetMtLink also reads the globals
 * mtpComponent and createcstable, which must already exist, and from them it builds the global
 * Transform table.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using LuaInterface;


namespace LuaInterface
{
    /// <summary>
    /// Only the static members are used by the Lua bindings; the instance constructor has no
    /// effect.
    /// </summary>
    public class LuaTransform
    {

        public LuaTransform()
        {

        }

        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs, keyed by userdata pointers widened
        /// to long. get_isnil reads it directly, without going through Funcs.GetObj.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_childCount(IntPtr L)
        {
            // Every callback starts with this guard. The `as` cast turns both a missing object and
            // a non-Transform object into null. In that case a traceback tagged "nullobj call" is
            // logged and a Lua error is raised before any Transform member is touched.
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Getters return 1 because they push exactly one value; setters and actions with no
            // result return 0.
            LuaDLL.lua_pushinteger(L, obj.childCount);			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_eulerAngles(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Vector3 results go out through WriteVector3ToLua and are counted as a single Lua
            // result.
            LuaStatic.WriteVector3ToLua( L, obj.eulerAngles );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_eulerAngles(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Argument 2 is read with ReadVector3FromLua, the counterpart of the writer used by
            // the getters. A value obtained from get_eulerAngles can therefore be passed straight
            // back.
            obj.eulerAngles = LuaStatic.ReadVector3FromLua( L, 2 );
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_forward(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector3ToLua( L, obj.forward );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_forward(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.forward = LuaStatic.ReadVector3FromLua( L, 2 );
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_hasChanged(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The getter pushes a boolean and the matching setter reads one, so Lua scripts can
            // poll and clear the Transform's change flag.
            LuaDLL.lua_pushboolean(L, obj.hasChanged);			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_hasChanged(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_toboolean follows Lua truthiness: only nil and false give false. A Lua 0
            // therefore sets hasChanged to true.
            obj.hasChanged = LuaDLL.lua_toboolean( L, 2 );			
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_localEulerAngles(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector3ToLua( L, obj.localEulerAngles );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_localEulerAngles(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.localEulerAngles = LuaStatic.ReadVector3FromLua( L, 2 );
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_localPosition(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector3ToLua( L, obj.localPosition );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_localPosition(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.localPosition = LuaStatic.ReadVector3FromLua( L, 2 );
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_localRotation(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Quaternions are not sent through the Vector3 writer. They are pushed as wrapped
            // objects under the type name "Quaternion", so Lua receives an object handle rather
            // than loose components.
            LuaStatic.addGameObject2Lua( L, obj.localRotation , "Quaternion" );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_localRotation(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A nil argument sets the identity rotation.
            if (!LuaDLL.lua_isnil( L, 2 ))
            {
                // The cast unboxes, so argument 2 must resolve to a boxed Quaternion; any other
                // object makes the cast throw.
                obj.localRotation =(Quaternion) Funcs.GetObj(L,2);
            }
            else{
                obj.localRotation = Quaternion.identity;
            }			
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_localScale(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector3ToLua( L, obj.localScale );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_localScale(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.localScale = LuaStatic.ReadVector3FromLua( L, 2 );
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_localToWorldMatrix(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Matrices are pushed as wrapped objects typed "Matrix4x4". No setter is registered
            // for this or for worldToLocalMatrix, so both are read-only from Lua.
            LuaStatic.addGameObject2Lua( L, obj.localToWorldMatrix , "Matrix4x4" );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_lossyScale(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Only a getter exists for lossyScale; Register adds no set_lossyScale.
            LuaStatic.WriteVector3ToLua( L, obj.lossyScale );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_parent(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Unity's overloaded == also treats a destroyed parent as null. Such a parent is
            // pushed with an empty type name instead of being wrapped as "Transform".
            if( obj.parent == null )
            {
            	LuaStatic.addGameObject2Lua( L, null , string.Empty );
            }
            else{
            	LuaStatic.addGameObject2Lua( L, obj.parent , "Transform" );
            }			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_parent(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil( L, 2 ))
            {
                // A non-nil argument must resolve to a Transform, or the direct cast throws; nil
                // detaches the object from its parent.
                obj.parent =(Transform) Funcs.GetObj(L,2);
            }
            else{
                obj.parent = null;
            }			
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_position(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector3ToLua( L, obj.position );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_position(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.position = LuaStatic.ReadVector3FromLua( L, 2 );
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_right(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector3ToLua( L, obj.right );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_right(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }		
            obj.right = LuaStatic.ReadVector3FromLua( L, 2 );
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_root(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Uses the same null-or-wrap pattern as get_parent, with "Transform" as the wrapper
            // type name.
            if( obj.root == null )
            {
            	LuaStatic.addGameObject2Lua( L, null , string.Empty );
            }
            else{
            	LuaStatic.addGameObject2Lua( L, obj.root , "Transform" );
            }			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_rotation(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.addGameObject2Lua( L, obj.rotation , "Quaternion" );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_rotation(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil( L, 2 ))
            {
                // Same contract as set_localRotation, but for world rotation: a nil argument gives
                // Quaternion.identity, and anything else must unbox to a Quaternion.
                obj.rotation =(Quaternion) Funcs.GetObj(L,2);
            }
            else{
                obj.rotation = Quaternion.identity;
            }			
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_up(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector3ToLua( L, obj.up );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_up(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.up = LuaStatic.ReadVector3FromLua( L, 2 );
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_worldToLocalMatrix(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.addGameObject2Lua( L, obj.worldToLocalMatrix , "Matrix4x4" );			
            return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int DetachChildren(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Acts on the receiver only and pushes nothing, hence the 0 result count.
            obj.DetachChildren();
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Find(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            string tmp = null;
            // The name or path to search for comes from argument 2 as a Lua string.
            tmp = LuaDLL.lua_tostring( L, 2 );			
            Transform ret = obj.Find( tmp );
			
            // By default the wrapper type is the runtime class name of the found object. A
            // RectTransform, for example, is wrapped as "RectTransform" rather than "Transform".
            string robjType=ret!=null?ret.GetType().Name:string.Empty;
            // An optional third argument overrides that type name. lua_isstring also accepts
            // numbers, so a numeric third argument is converted to its string form and used as the
            // name.
            if(LuaDLL.lua_isstring(L,3))
            {
				robjType=LuaDLL.lua_tostring(L,3);
            }
            // A miss pushes a null wrapper with an empty type name, whatever override was given,
            // so Lua code must check the result.
            if( ret == null )
            {
            	LuaStatic.addGameObject2Lua( L, null , string.Empty );
            }
            else{
            	LuaStatic.addGameObject2Lua( L, ret , robjType );
            }
          	return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetChild(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int tmp = 0;
            // lua_tointeger yields 0 for nil or non-numeric input, so calling without an index
            // asks for child 0.
            tmp = LuaDLL.lua_tointeger(L, 2);			
            Transform ret = obj.GetChild( tmp );
            string robjType=ret!=null?ret.GetType().Name:string.Empty;
            // The optional type-name override here works exactly as in Find.
            if(LuaDLL.lua_isstring(L,3))
            {
	            robjType=LuaDLL.lua_tostring(L,3);
            }
            if( ret == null )
            {
            	LuaStatic.addGameObject2Lua( L, null , string.Empty );
            }
            else{
            	LuaStatic.addGameObject2Lua( L, ret , robjType );
            }
          	return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int InverseTransformDirection(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The direction from argument 2 is converted from world to local space and pushed back
            // as a single Vector3 result.
            Vector3 ret = obj.InverseTransformDirection( LuaStatic.ReadVector3FromLua( L, 2 ) );
            LuaStatic.WriteVector3ToLua( L, ret );
          	return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int InverseTransformPoint(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Unlike the direction variant, this also applies position and scale when mapping a
            // world point into local space.
            Vector3 ret = obj.InverseTransformPoint( LuaStatic.ReadVector3FromLua( L, 2 ) );
            LuaStatic.WriteVector3ToLua( L, ret );
          	return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int IsChildOf(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Transform tmp = null;
            // Nil is passed through as a null parent to Transform.IsChildOf; any other value must
            // resolve to a Transform, or the cast throws.
            if (!LuaDLL.lua_isnil( L, 2 ))
            {
                tmp =(Transform) Funcs.GetObj(L,2);
            }
            else{
                tmp = null;
            }			
            // The Unity result is pushed as a Lua boolean, so the call yields one value.
            bool ret = obj.IsChildOf( tmp );
            LuaDLL.lua_pushboolean( L, ret );
          	return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int LookAt(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector3 tmp;
            Vector3 tmp1;
            tmp = new Vector3();
            // Argument 2 is the world point to face and argument 3 the up vector. The Vector3
            // initialisations are overwritten by the reads, and LookAt runs at the end of the next
            // line once both reads are done.
            tmp = LuaStatic.ReadVector3FromLua( L, 2 );			tmp1 = new Vector3();
            tmp1 = LuaStatic.ReadVector3FromLua( L, 3 );			obj.LookAt( tmp, tmp1 );
			
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Rotate(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector3 tmp;
            Space tmp1;
            tmp = new Vector3();
            // Argument 2 holds the Euler angles in degrees. Argument 3 is read as an integer and
            // cast to Space on the next line, which then calls Rotate.
            tmp = LuaStatic.ReadVector3FromLua( L, 2 );			tmp1 = Space.World;
            // Unity defines Space.World as 0 and Space.Self as 1. A missing or non-numeric third
            // argument therefore reads as 0 and rotates in world space, while passing 1 rotates
            // about the local axes.
            tmp1 = (Space)LuaDLL.lua_tointeger( L, 3 );			obj.Rotate( tmp, tmp1 );
			
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RotateAround(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector3 tmp;
            Vector3 tmp1;
            float tmp2;
            tmp = new Vector3();
            // Arguments are the pivot point (2), the rotation axis (3) and the angle in degrees
            // (4).
            tmp = LuaStatic.ReadVector3FromLua( L, 2 );			tmp1 = new Vector3();
            tmp1 = LuaStatic.ReadVector3FromLua( L, 3 );			tmp2 = 0f;
            // lua_tonumber gives 0 for a missing or non-numeric angle, and RotateAround then turns
            // through zero degrees. The call itself sits at the end of this line.
            tmp2 = (float)LuaDLL.lua_tonumber( L, 4 );			obj.RotateAround( tmp, tmp1, tmp2 );
			
            return 0;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int TransformDirection(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector3 ret = obj.TransformDirection( LuaStatic.ReadVector3FromLua( L, 2 ) );
            LuaStatic.WriteVector3ToLua( L, ret );
          	return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int TransformPoint(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector3 ret = obj.TransformPoint( LuaStatic.ReadVector3FromLua( L, 2 ) );
            LuaStatic.WriteVector3ToLua( L, ret );
          	return 1;
        }
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Translate(IntPtr L)
        {
            Transform obj = Funcs.GetObj(L, 1) as Transform;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector3 tmp;
            Space tmp1;
            tmp = new Vector3();
            // Argument 2 is the offset to move by. Argument 3 selects the Space, read exactly as
            // in Rotate, so omitting it moves in world space; Translate is called at the end of
            // the next line.
            tmp = LuaStatic.ReadVector3FromLua( L, 2 );			tmp1 = Space.World;
            tmp1 = (Space)LuaDLL.lua_tointeger( L, 3 );			obj.Translate( tmp, tmp1 );
			
            return 0;
        }
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
            // This liveness check skips Funcs.GetObj and the null guard, so it never raises a Lua
            // error. It looks up the raw userdata pointer from slot 1 directly in objs.
            IntPtr touserdata = LuaDLL.lua_touserdata( L, 1 );			Transform obj = null;
			object oobj = null;
			// The pointer is widened with ToInt64 to match the dictionary's long keys.
			if( objs.TryGetValue( touserdata.ToInt64(), out oobj ) )
			{
				// Unity's overloaded == reports a destroyed Transform as null. A registered object
				// that has since been destroyed is therefore reported as nil.
				obj = (Transform)oobj;
            	LuaDLL.lua_pushboolean( L, ( obj == null ) );
			}
			else{
	            // A pointer that has no entry in objs is reported as nil as well.
	            LuaDLL.lua_pushboolean( L, true );
			}
          	return 1;
		}
		
        public static void Register(IntPtr L)
        {
            // The new table becomes the method table. Each pair of calls below pushes a callback
            // and stores it under its name at stack index -2, which leaves the table on top.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_childCount);
            LuaDLL.lua_setfield(L, -2, "get_childCount");
            LuaDLL.lua_pushstdcallcfunction(L, get_eulerAngles);
            LuaDLL.lua_setfield(L, -2, "get_eulerAngles");
            LuaDLL.lua_pushstdcallcfunction(L, set_eulerAngles);
            LuaDLL.lua_setfield(L, -2, "set_eulerAngles");
            LuaDLL.lua_pushstdcallcfunction(L, get_forward);
            LuaDLL.lua_setfield(L, -2, "get_forward");
            LuaDLL.lua_pushstdcallcfunction(L, set_forward);
            LuaDLL.lua_setfield(L, -2, "set_forward");
            LuaDLL.lua_pushstdcallcfunction(L, get_hasChanged);
            LuaDLL.lua_setfield(L, -2, "get_hasChanged");
            LuaDLL.lua_pushstdcallcfunction(L, set_hasChanged);
            LuaDLL.lua_setfield(L, -2, "set_hasChanged");
            LuaDLL.lua_pushstdcallcfunction(L, get_localEulerAngles);
            LuaDLL.lua_setfield(L, -2, "get_localEulerAngles");
            LuaDLL.lua_pushstdcallcfunction(L, set_localEulerAngles);
            LuaDLL.lua_setfield(L, -2, "set_localEulerAngles");
            LuaDLL.lua_pushstdcallcfunction(L, get_localPosition);
            LuaDLL.lua_setfield(L, -2, "get_localPosition");
            LuaDLL.lua_pushstdcallcfunction(L, set_localPosition);
            LuaDLL.lua_setfield(L, -2, "set_localPosition");
            LuaDLL.lua_pushstdcallcfunction(L, get_localRotation);
            LuaDLL.lua_setfield(L, -2, "get_localRotation");
            LuaDLL.lua_pushstdcallcfunction(L, set_localRotation);
            LuaDLL.lua_setfield(L, -2, "set_localRotation");
            LuaDLL.lua_pushstdcallcfunction(L, get_localScale);
            LuaDLL.lua_setfield(L, -2, "get_localScale");
            LuaDLL.lua_pushstdcallcfunction(L, set_localScale);
            LuaDLL.lua_setfield(L, -2, "set_localScale");
            LuaDLL.lua_pushstdcallcfunction(L, get_localToWorldMatrix);
            LuaDLL.lua_setfield(L, -2, "get_localToWorldMatrix");
            LuaDLL.lua_pushstdcallcfunction(L, get_lossyScale);
            LuaDLL.lua_setfield(L, -2, "get_lossyScale");
            LuaDLL.lua_pushstdcallcfunction(L, get_parent);
            LuaDLL.lua_setfield(L, -2, "get_parent");
            LuaDLL.lua_pushstdcallcfunction(L, set_parent);
            LuaDLL.lua_setfield(L, -2, "set_parent");
            LuaDLL.lua_pushstdcallcfunction(L, get_position);
            LuaDLL.lua_setfield(L, -2, "get_position");
            LuaDLL.lua_pushstdcallcfunction(L, set_position);
            LuaDLL.lua_setfield(L, -2, "set_position");
            LuaDLL.lua_pushstdcallcfunction(L, get_right);
            LuaDLL.lua_setfield(L, -2, "get_right");
            LuaDLL.lua_pushstdcallcfunction(L, set_right);
            LuaDLL.lua_setfield(L, -2, "set_right");
            LuaDLL.lua_pushstdcallcfunction(L, get_root);
            LuaDLL.lua_setfield(L, -2, "get_root");
            LuaDLL.lua_pushstdcallcfunction(L, get_rotation);
            LuaDLL.lua_setfield(L, -2, "get_rotation");
            LuaDLL.lua_pushstdcallcfunction(L, set_rotation);
            LuaDLL.lua_setfield(L, -2, "set_rotation");
            LuaDLL.lua_pushstdcallcfunction(L, get_up);
            LuaDLL.lua_setfield(L, -2, "get_up");
            LuaDLL.lua_pushstdcallcfunction(L, set_up);
            LuaDLL.lua_setfield(L, -2, "set_up");
            LuaDLL.lua_pushstdcallcfunction(L, get_worldToLocalMatrix);
            LuaDLL.lua_setfield(L, -2, "get_worldToLocalMatrix");
            LuaDLL.lua_pushstdcallcfunction(L, DetachChildren);
            LuaDLL.lua_setfield(L, -2, "DetachChildren");
            LuaDLL.lua_pushstdcallcfunction(L, Find);
            LuaDLL.lua_setfield(L, -2, "Find");
            LuaDLL.lua_pushstdcallcfunction(L, GetChild);
            LuaDLL.lua_setfield(L, -2, "GetChild");
            LuaDLL.lua_pushstdcallcfunction(L, InverseTransformDirection);
            LuaDLL.lua_setfield(L, -2, "InverseTransformDirection");
            LuaDLL.lua_pushstdcallcfunction(L, InverseTransformPoint);
            LuaDLL.lua_setfield(L, -2, "InverseTransformPoint");
            LuaDLL.lua_pushstdcallcfunction(L, IsChildOf);
            LuaDLL.lua_setfield(L, -2, "IsChildOf");
            LuaDLL.lua_pushstdcallcfunction(L, LookAt);
            LuaDLL.lua_setfield(L, -2, "LookAt");
            LuaDLL.lua_pushstdcallcfunction(L, Rotate);
            LuaDLL.lua_setfield(L, -2, "Rotate");
            LuaDLL.lua_pushstdcallcfunction(L, RotateAround);
            LuaDLL.lua_setfield(L, -2, "RotateAround");
            LuaDLL.lua_pushstdcallcfunction(L, TransformDirection);
            LuaDLL.lua_setfield(L, -2, "TransformDirection");
            LuaDLL.lua_pushstdcallcfunction(L, TransformPoint);
            LuaDLL.lua_setfield(L, -2, "TransformPoint");
            LuaDLL.lua_pushstdcallcfunction(L, Translate);
            LuaDLL.lua_setfield(L, -2, "Translate");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // The "unbind" entry maps to LuaStatic.removeGameObjectFrameCache rather than to a
            // callback defined in this class.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Setting a global pops its value, so the method table is copied first; one copy
            // becomes mtTransform and the other stays on the stack for the next step.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtTransform");
            LuaDLL.lua_newtable(L);
            // create a new table for method call
            LuaDLL.lua_pushvalue(L, -2);
            // duplicate method table
            LuaDLL.lua_setfield(L, -2, "__index");
            // The stack holds the method table and then the wrapper. This pops the wrapper, whose
            // __index now refers to the method table, into the global mtpTransform.
            LuaDLL.lua_setglobal(L, "mtpTransform");
            // Pops the remaining method table, leaving the Lua stack as it was when Register was
            // called.
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            // The stack is built up as follows: method table, then a metadata table, then a class
            // table, then createcstable and copies of the three tables.
            LuaDLL.lua_getglobal(L, "mtTransform");
            LuaDLL.lua_getglobal(L, "mtpComponent");
			// mtpComponent becomes the metatable of mtTransform and is popped. If mtpComponent
			// carries an __index like mtpTransform does, names missing from mtTransform resolve
			// through it.
			LuaDLL.lua_setmetatable(L, -2);
            // This table carries the class name and the __gc handler. It later becomes the
            // metatable of the class table built below.
            LuaDLL.lua_newtable(L);
            // create a new table for method call
            LuaDLL.lua_pushstring(L, "Transform");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            // The class table that will be published as the global Transform.
            LuaDLL.lua_newtable(L);
					
            LuaDLL.lua_getglobal(L, "createcstable");
            // Each push shifts the earlier slots down by one, so -4 names a different table every
            // time. The three pushes copy the method table, the metadata table and the class
            // table, in that order, as the arguments to createcstable.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Calls createcstable with those three arguments and asks for no return values. This
            // pops the function and its arguments, leaving the method, metadata and class tables
            // on the stack.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // The metadata table with name and __gc becomes the metatable of the class table and
            // is popped off the stack.
            LuaDLL.lua_setmetatable(L, -2);
            // Publishes the class table as the Lua global Transform.
            LuaDLL.lua_setglobal(L, "Transform");
            // Pops the method table that was fetched at the start, so the call leaves the stack
            // unchanged overall.
            LuaDLL.lua_pop(L, 1);
		}
    }
}
