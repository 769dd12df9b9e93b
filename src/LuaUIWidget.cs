/*
 * Exposes the properties and methods of UIWidget to Lua as static C functions that the Lua runtime
 * calls with the widget userdata in stack slot 1. Each getter resolves that slot to a UIWidget,
 * converts one property value and pushes it. Each setter converts slot 2 and assigns it. Method
 * wrappers read their arguments from slot 2 onward, call the widget and push any result. Register
 * gathers the wrappers into one method table and publishes it as the global mtUIWidget, plus a
 * wrapper table mtpUIWidget whose __index points at it. SetMtLink must run after Register and
 * after a global mtpUIRect exists, because it chains the method table to mtpUIRect and then builds
 * the global UIWidget table through the Lua function createcstable.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;
    
	/// <summary>
	/// Holds only static members. Each wrapper has the LuaCSFunction shape: it takes the Lua state
	/// pointer and returns how many values it left on the Lua stack as results.
	/// </summary>
	public class LuaUIWidget
	{
    	/// <summary>
    	/// Copies the reference held by LuaStatic.objs, so this is the same dictionary instance and
    	/// get_isnil sees every entry LuaStatic adds or removes. Keys are userdata addresses
    	/// widened to long.
    	/// </summary>
    	public static readonly Dictionary<long, object> objs = LuaStatic.objs;
    	
		/// <summary>
		/// Getter for drawRegion. MonoPInvokeCallback marks the static method as one that native
		/// Lua code calls back, and every wrapper passed to Register carries it.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_drawRegion(IntPtr L)
		{
			// The as cast yields null both when slot 1 maps to no object and when it maps to
			// something that is not a UIWidget. Both cases therefore take the error branch below
			// instead of throwing InvalidCastException.
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				// The traceback is built with the message before lua_error raises it, so the Lua
				// side can see where the nil or wrong-typed receiver came from. Every instance
				// wrapper in this class repeats this guard.
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // The Vector4 is written as one Lua value, hence the single result.
            LuaStatic.WriteVector4ToLua(L, target.drawRegion);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_drawRegion(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The default assignment is replaced at once. The value that counts is the one read
			// from slot 2, which holds the right-hand side of the Lua assignment.
			UnityEngine.Vector4 arg0;
			arg0 = default(UnityEngine.Vector4);
			arg0 = LuaStatic.ReadVector4FromLua(L, 2);
            target.drawRegion = arg0;
            
            // Setters push nothing, so they report zero results.
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_pivotOffset(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // Register stores only a getter for pivotOffset, so Lua cannot assign it through this
            // table.
            LuaStatic.WriteVector2ToLua(L, target.pivotOffset);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_width(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // width is pushed as a Lua integer. set_width below is its writable pair.
            LuaDLL.lua_pushinteger(L, target.width);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_width(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // lua_tointeger follows Lua's own conversion rules. A numeric string such as "12" sets
            // 12, and nil or a non-numeric value sets 0 instead of raising an error.
            target.width = LuaDLL.lua_tointeger(L, 2);
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_height(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaDLL.lua_pushinteger(L, target.height);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_height(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            target.height = LuaDLL.lua_tointeger(L, 2);
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_color(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // The color is pushed as one object tagged with the fixed metatable name "Color", not
            // as separate number fields. Lua reads its components through whatever that metatable
            // provides.
            LuaStatic.addGameObject2Lua(L, target.color, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_color(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A nil argument sets default(Color), which has all four components at zero. So
			// w.color = nil leaves the widget's color fully transparent black.
			if(!LuaDLL.lua_isnil(L,2)){
			// The unboxing cast throws InvalidCastException when slot 2 resolves to an object that
			// is not a Color.
			target.color = (UnityEngine.Color)Funcs.GetObj(L, 2);
		}
			else{
			target.color = default(UnityEngine.Color);}
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_alpha(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // The float alpha is widened to a Lua number here. set_alpha narrows it back.
            LuaDLL.lua_pushnumber(L, target.alpha);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_alpha(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // Lua numbers are doubles, so this cast to float can lose precision. 0.5 survives a
            // round trip exactly, while 0.1 comes back as a slightly different double. A
            // non-numeric value becomes 0.
            target.alpha = (float)LuaDLL.lua_tonumber(L, 2);
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isVisible(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // isVisible has no setter. hasVertices, IsLayerChanglable and raycastDepth are
            // likewise exposed read-only.
            LuaDLL.lua_pushboolean(L, target.isVisible);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_hasVertices(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaDLL.lua_pushboolean(L, target.hasVertices);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_modelGameObject(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A null reference goes through the same helper with an empty metatable name. This way
			// the empty case never asks for the "GameObject" metatable.
			if(target.modelGameObject == null){
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else{
			LuaStatic.addGameObject2Lua(L, target.modelGameObject, "GameObject");
		}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_modelGameObject(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Assigning nil from Lua clears the reference. Any other value must resolve to a
			// GameObject, or the cast throws InvalidCastException.
			if(!LuaDLL.lua_isnil(L,2)){
			target.modelGameObject = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
		}
			else{
			target.modelGameObject = null;}
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_IsLayerChanglable(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaDLL.lua_pushboolean(L, target.IsLayerChanglable);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_rawPivot(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // Enums cross into Lua as their underlying integer values. get_pivot and
            // get_keepAspectRatio use the same conversion.
            LuaDLL.lua_pushinteger(L, (int)target.rawPivot);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_rawPivot(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // The cast from int to UIWidget.Pivot accepts any integer. A number that matches no
            // Pivot member is stored as that raw value.
            target.rawPivot = (UIWidget.Pivot)LuaDLL.lua_tointeger(L, 2);
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_pivot(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // pivot and rawPivot are registered as separate pairs, and each pair reads and writes
            // its own property on the widget.
            LuaDLL.lua_pushinteger(L, (int)target.pivot);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_pivot(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            target.pivot = (UIWidget.Pivot)LuaDLL.lua_tointeger(L, 2);
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_depth(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // depth is a plain integer with a setter. raycastDepth below is readable only.
            LuaDLL.lua_pushinteger(L, target.depth);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_depth(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // As with width, nil or a non-numeric argument assigns depth 0.
            target.depth = LuaDLL.lua_tointeger(L, 2);
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_raycastDepth(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaDLL.lua_pushinteger(L, target.raycastDepth);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_localCorners(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

			// i counts the corners stored so far and becomes each table key. The first corner
			// lands at key 1, so the table reads as a Lua sequence.
			int i = 0;


			// The new table stays on the stack below each pushed vector and is the single value
			// returned.
			LuaDLL.lua_newtable(L);

			foreach(UnityEngine.Vector3 ivalue in target.localCorners)
			{
				// Each corner is pushed above the table first and then moved beneath its key
				// before it is stored.
				LuaStatic.WriteVector3ToLua(L, ivalue);

				i = i + 1;
				// Trace of the first pass. The stack holds table, vector. Pushing 1 gives table,
				// vector, 1. lua_insert(-2) gives table, 1, vector. lua_settable(-3) stores
				// table[1] = vector and pops both, leaving only the table for the next pass.
				LuaDLL.lua_pushnumber(L, i);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}

            // Only the filled table sits above the arguments, so the result count is one.
            return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_localSize(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaStatic.WriteVector2ToLua(L, target.localSize);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_localCenter(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaStatic.WriteVector3ToLua(L, target.localCenter);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_worldCorners(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

			int i = 0;


			LuaDLL.lua_newtable(L);

			// Same table-building loop as get_localCorners, run over worldCorners, so Lua again
			// gets a 1-based sequence of Vector3 values.
			foreach(UnityEngine.Vector3 ivalue in target.worldCorners)
			{
				LuaStatic.WriteVector3ToLua(L, ivalue);

				i = i + 1;
				LuaDLL.lua_pushnumber(L, i);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}

            return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_worldCenter(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaStatic.WriteVector3ToLua(L, target.worldCenter);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_drawingDimensions(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // drawingDimensions is read-only here. drawRegion and border are the Vector4
            // properties that also take a value from slot 2.
            LuaStatic.WriteVector4ToLua(L, target.drawingDimensions);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_material(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Same null handling as get_modelGameObject: when there is nothing to wrap, the empty
			// name is used instead of "Material".
			if(target.material == null){
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else{
			LuaStatic.addGameObject2Lua(L, target.material, "Material");
		}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_material(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// nil clears the material. Anything else is cast to Material and throws
			// InvalidCastException on a mismatch.
			if(!LuaDLL.lua_isnil(L,2)){
			target.material = (UnityEngine.Material)Funcs.GetObj(L, 2);
		}
			else{
			target.material = null;}
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_mainTexture(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// When a texture is present it is pushed under the "Texture" metatable name. Otherwise
			// the empty-name branch runs.
			if(target.mainTexture == null){
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else{
			LuaStatic.addGameObject2Lua(L, target.mainTexture, "Texture");
		}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_mainTexture(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Same nil-or-cast rule as set_material, applied to mainTexture.
			if(!LuaDLL.lua_isnil(L,2)){
			target.mainTexture = (UnityEngine.Texture)Funcs.GetObj(L, 2);
		}
			else{
			target.mainTexture = null;}
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_shader(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// When a shader is present it is wrapped under "Shader". A missing shader takes the
			// empty-name branch.
			if(target.shader == null){
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else{
			LuaStatic.addGameObject2Lua(L, target.shader, "Shader");
		}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_shader(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// nil clears the shader reference. A non-Shader value makes the cast throw.
			if(!LuaDLL.lua_isnil(L,2)){
			target.shader = (UnityEngine.Shader)Funcs.GetObj(L, 2);
		}
			else{
			target.shader = null;}
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_relativeSize(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // relativeSize is pushed as a Vector2 in the same way as pivotOffset and localSize,
            // and has no setter.
            LuaStatic.WriteVector2ToLua(L, target.relativeSize);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_hasBoxCollider(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // hasBoxCollider, minWidth and minHeight are readable only.
            LuaDLL.lua_pushboolean(L, target.hasBoxCollider);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_minWidth(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaDLL.lua_pushinteger(L, target.minWidth);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_minHeight(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaDLL.lua_pushinteger(L, target.minHeight);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_border(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaStatic.WriteVector4ToLua(L, target.border);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_border(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Vector4 arg0;
			arg0 = default(UnityEngine.Vector4);
			// The whole border is replaced in one assignment from the Vector4 in slot 2. No single
			// component can be set on its own through this wrapper.
			arg0 = LuaStatic.ReadVector4FromLua(L, 2);
            target.border = arg0;
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_autoResizeBoxCollider(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaDLL.lua_pushboolean(L, target.autoResizeBoxCollider);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_autoResizeBoxCollider(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // lua_toboolean treats only nil and false as false. Assigning 0 or an empty string
            // from Lua therefore turns autoResizeBoxCollider on.
            target.autoResizeBoxCollider = LuaDLL.lua_toboolean(L, 2);
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_hideIfOffScreen(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaDLL.lua_pushboolean(L, target.hideIfOffScreen);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_hideIfOffScreen(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // Same boolean rule. An omitted value reads as nil and turns hideIfOffScreen off.
            target.hideIfOffScreen = LuaDLL.lua_toboolean(L, 2);
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_keepAspectRatio(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaDLL.lua_pushinteger(L, (int)target.keepAspectRatio);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_keepAspectRatio(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // keepAspectRatio travels as an integer and is cast to AspectRatioSource without a
            // range check, like the pivot setters.
            target.keepAspectRatio = (UIWidget.AspectRatioSource)LuaDLL.lua_tointeger(L, 2);
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_aspectRatio(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            LuaDLL.lua_pushnumber(L, target.aspectRatio);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_aspectRatio(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // Narrowed from double like alpha. A non-numeric value becomes 0.
            target.aspectRatio = (float)LuaDLL.lua_tonumber(L, 2);
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_panel(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The panel is wrapped under "UIPanel". A widget with no panel gets the empty-name
			// push.
			if(target.panel == null){
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else{
			LuaStatic.addGameObject2Lua(L, target.panel, "UIPanel");
		}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_panel(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if(!LuaDLL.lua_isnil(L,2)){
			// Assigning nil clears the panel reference. A value that is not a UIPanel makes the
			// cast throw.
			target.panel = (UIPanel)Funcs.GetObj(L, 2);
		}
			else{
			target.panel = null;}
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_geometry(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The geometry object is wrapped under "UIGeometry" when present.
			if(target.geometry == null){
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else{
			LuaStatic.addGameObject2Lua(L, target.geometry, "UIGeometry");
		}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_geometry(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if(!LuaDLL.lua_isnil(L,2)){
			// nil clears geometry. Any other value must resolve to a UIGeometry.
			target.geometry = (UIGeometry)Funcs.GetObj(L, 2);
		}
			else{
			target.geometry = null;}
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_fillGeometry(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            // fillGeometry is a plain flag. Its setter follows the lua_toboolean rule described
            // for autoResizeBoxCollider.
            LuaDLL.lua_pushboolean(L, target.fillGeometry);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_fillGeometry(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			

            target.fillGeometry = LuaDLL.lua_toboolean(L, 2);
            
            return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_drawCall(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The draw call is wrapped under "UIDrawCall" when present, and otherwise goes through
			// the empty-name branch.
			if(target.drawCall == null){
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else{
			LuaStatic.addGameObject2Lua(L, target.drawCall, "UIDrawCall");
		}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_drawCall(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;
			
            if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if(!LuaDLL.lua_isnil(L,2)){
			// nil clears drawCall. Any other value must resolve to a UIDrawCall, or the cast
			// throws.
			target.drawCall = (UIDrawCall)Funcs.GetObj(L, 2);
		}
			else{
			target.drawCall = null;}
            
            return 0;
		}

		/// <summary>
		/// Wrapper for SetDimensions. It takes width and height after the receiver and returns
		/// nothing to Lua.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetDimensions(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			
			int arg0 = 0;
			// An omitted argument is nil and converts to 0. So w:SetDimensions(100) calls
			// SetDimensions(100, 0).
			arg0 = LuaDLL.lua_tointeger(L, 2);
			int arg1 = 0;
			arg1 = LuaDLL.lua_tointeger(L, 3);

			target.SetDimensions( arg0,  arg1);


			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetSides(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			
			// GetSides takes an optional Transform in slot 2. nil is passed on as null, and
			// anything else must resolve to a Transform.
			UnityEngine.Transform arg0 = null;

			if(!LuaDLL.lua_isnil(L,2)){
			arg0 = (UnityEngine.Transform)Funcs.GetObj(L, 2);
		}
			else{
			arg0 = null;}
		// The returned collection is enumerated as Vector3 values into a fresh 1-based table,
		// using the same stack steps as get_localCorners.
		var result = target.GetSides( arg0);

			int i = 0;


			LuaDLL.lua_newtable(L);

			foreach(UnityEngine.Vector3 ivalue in result)
			{
				LuaStatic.WriteVector3ToLua(L, ivalue);

				i = i + 1;
				LuaDLL.lua_pushnumber(L, i);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}

            return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CalculateFinalAlpha(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			
			// The single integer argument comes from slot 2 and is 0 when omitted. The float
			// result is widened into a Lua number.
			int arg0 = 0;
			arg0 = LuaDLL.lua_tointeger(L, 2);

		var result = target.CalculateFinalAlpha( arg0);

			LuaDLL.lua_pushnumber(L, result);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Invalidate(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			
			bool arg0 = false;
			// The flag follows lua_toboolean, so calling w:Invalidate() with no argument passes
			// false.
			arg0 = LuaDLL.lua_toboolean(L, 2);

			target.Invalidate( arg0);


			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CalculateCumulativeAlpha(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			
			// Same argument handling as CalculateFinalAlpha: one integer from slot 2, one number
			// pushed back.
			int arg0 = 0;
			arg0 = LuaDLL.lua_tointeger(L, 2);

		var result = target.CalculateCumulativeAlpha( arg0);

			LuaDLL.lua_pushnumber(L, result);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetRect(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			
			// SetRect reads four numbers from slots 2 through 5, in the order they are passed on.
			// Each is narrowed to float, and a missing one becomes 0.
			float arg0 = 0f;
			arg0 = (float)LuaDLL.lua_tonumber(L, 2);
			float arg1 = 0f;
			arg1 = (float)LuaDLL.lua_tonumber(L, 3);
			float arg2 = 0f;
			arg2 = (float)LuaDLL.lua_tonumber(L, 4);
			float arg3 = 0f;
			arg3 = (float)LuaDLL.lua_tonumber(L, 5);

			target.SetRect( arg0,  arg1,  arg2,  arg3);


			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ResizeCollider(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			

			// ResizeCollider needs nothing beyond the receiver.
			target.ResizeCollider();


			return 0;
		}

		/// <summary>
		/// FullCompareFunc wraps a static method, so neither slot is a receiver and there is no
		/// null guard. nil in either slot passes null to the comparison.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int FullCompareFunc(IntPtr L)
		{

			
			UIWidget arg0 = null;

			if(!LuaDLL.lua_isnil(L,1)){
			// A non-nil value that resolves to something other than a UIWidget makes this cast
			// throw InvalidCastException. It does not reach the Lua error path.
			arg0 = (UIWidget)Funcs.GetObj(L, 1);
		}
			else{
			arg0 = null;}
			
			UIWidget arg1 = null;

			if(!LuaDLL.lua_isnil(L,2)){
			arg1 = (UIWidget)Funcs.GetObj(L, 2);
		}
			else{
			arg1 = null;}


		var result = UIWidget.FullCompareFunc( arg0,  arg1);

			// The integer from the comparison is pushed as a Lua integer, so Lua can use it as an
			// ordering value.
			LuaDLL.lua_pushinteger(L, result);
			return 1;
		}

		/// <summary>
		/// Same two-argument static pattern as FullCompareFunc, calling PanelCompareFunc instead.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int PanelCompareFunc(IntPtr L)
		{

			
			UIWidget arg0 = null;

			if(!LuaDLL.lua_isnil(L,1)){
			arg0 = (UIWidget)Funcs.GetObj(L, 1);
		}
			else{
			arg0 = null;}
			
			UIWidget arg1 = null;

			if(!LuaDLL.lua_isnil(L,2)){
			arg1 = (UIWidget)Funcs.GetObj(L, 2);
		}
			else{
			arg1 = null;}


		var result = UIWidget.PanelCompareFunc( arg0,  arg1);

			LuaDLL.lua_pushinteger(L, result);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CalculateBounds(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			
			// The metatable name for the result defaults to its runtime type name. A string in
			// slot 2 overrides it, so w:CalculateBounds("Bounds") tags the result with "Bounds".
			var result = target.CalculateBounds();

			string metaName=result.GetType().Name;
			// lua_isstring also accepts numbers. A number in slot 2 is therefore converted by
			// lua_tostring and used as the metatable name.
			if (LuaDLL.lua_isstring(L, 2)){
				metaName=LuaDLL.lua_tostring(L, 2);
			}

			LuaStatic.addGameObject2Lua(L, result, metaName);
			return 1;
		}

		/// <summary>
		/// Overload of CalculateBounds that takes a Transform in slot 2. Because of that, the
		/// optional metatable name moves to slot 3.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CalculateBounds_2(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			
			UnityEngine.Transform arg0 = null;

			if(!LuaDLL.lua_isnil(L,2)){
			arg0 = (UnityEngine.Transform)Funcs.GetObj(L, 2);
		}
			else{
			arg0 = null;}
		// A nil Transform passes null to the widget's CalculateBounds overload.
		var result = target.CalculateBounds( arg0);

			string metaName=result.GetType().Name;
			if (LuaDLL.lua_isstring(L, 3)){
				metaName=LuaDLL.lua_tostring(L, 3);
			}

			LuaStatic.addGameObject2Lua(L, result, metaName);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetDirty(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			

			// SetDirty takes no arguments and leaves no results.
			target.SetDirty();


			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int MarkAsChanged(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			

			// MarkAsChanged likewise takes only the receiver.
			target.MarkAsChanged();


			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CreatePanel(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			

			// The name is resolved before the null check. When the result is null, the empty name
			// is used and any override in slot 2 is ignored.
			var result = target.CreatePanel();
			string metaName;

			if (result != null)
			{
				metaName = result.GetType().Name;
			}
			else
			{
				metaName = string.Empty;
			}

			if (LuaDLL.lua_isstring(L, 2))
			{
				metaName = LuaDLL.lua_tostring(L, 2);
			}

			if (result == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, result, metaName);
			}


			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CheckLayer(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			

			// CheckLayer takes only the receiver and returns nothing.
			target.CheckLayer();


			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ParentHasChanged(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			

			// ParentHasChanged takes only the receiver and returns nothing.
			target.ParentHasChanged();


			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int UpdateVisibility(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			
			bool arg0 = false;
			// Both flags follow lua_toboolean, so omitted arguments become false. The boolean
			// result is pushed back as one Lua value.
			arg0 = LuaDLL.lua_toboolean(L, 2);
			bool arg1 = false;
			arg1 = LuaDLL.lua_toboolean(L, 3);

		var result = target.UpdateVisibility( arg0,  arg1);

			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int UpdateTransform(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			
			int arg0 = 0;
			// The integer argument defaults to 0 when omitted, and the method's boolean result is
			// pushed.
			arg0 = LuaDLL.lua_tointeger(L, 2);

		var result = target.UpdateTransform( arg0);

			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int UpdateGeometry(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			
			int arg0 = 0;
			// Same shape as UpdateTransform: one integer in, one boolean out.
			arg0 = LuaDLL.lua_tointeger(L, 2);

		var result = target.UpdateGeometry( arg0);

			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int MakePixelPerfect(IntPtr L)
		{
			UIWidget target = Funcs.GetObj(L, 1) as UIWidget;


			if (target == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			

			// MakePixelPerfect takes only the receiver and returns nothing.
			target.MakePixelPerfect();


			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// Slot 1 is read as a raw userdata address instead of through Funcs.GetObj. This lets
			// the check answer for a stale handle without entering the null-receiver error path.
			IntPtr L2 = LuaDLL.lua_touserdata(L, 1);
			UIWidget target = null;
			object ltable = null;
			
			// The address is the key into the shared objs map. An address with no entry means the
			// Lua handle refers to nothing.
			if (objs.TryGetValue(L2.ToInt64(), out ltable))
			{
				// The direct cast throws InvalidCastException if the stored entry is an object of
				// another type.
				target = (UIWidget)ltable;
				
				// Pushes true when the registered value is null, and false when it holds a widget.
				LuaDLL.lua_pushboolean(L, target == null);
			}
			else
			{
				// An unregistered address also counts as nil.
				LuaDLL.lua_pushboolean(L, true);
			}
			
			return 1;
		}
		
		/// <summary>
		/// Builds the method table, publishes it, and leaves the Lua stack at the same height it
		/// had on entry.
		/// </summary>
		public static void Register(IntPtr L)
		{
			// This table stays at index -1 while every function below is added, which is why each
			// setfield targets -2.
			LuaDLL.lua_newtable(L);
			
			// Each pair pushes a C function and stores it under its own name in the table at -2.
			// Storing pops the function and leaves the table on top for the next pair.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_drawRegion));
			LuaDLL.lua_setfield(L, -2, "get_drawRegion");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_drawRegion));
			LuaDLL.lua_setfield(L, -2, "set_drawRegion");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_pivotOffset));
			LuaDLL.lua_setfield(L, -2, "get_pivotOffset");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_width));
			LuaDLL.lua_setfield(L, -2, "get_width");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_width));
			LuaDLL.lua_setfield(L, -2, "set_width");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_height));
			LuaDLL.lua_setfield(L, -2, "get_height");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_height));
			LuaDLL.lua_setfield(L, -2, "set_height");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_color));
			LuaDLL.lua_setfield(L, -2, "get_color");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_color));
			LuaDLL.lua_setfield(L, -2, "set_color");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_alpha));
			LuaDLL.lua_setfield(L, -2, "get_alpha");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_alpha));
			LuaDLL.lua_setfield(L, -2, "set_alpha");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isVisible));
			LuaDLL.lua_setfield(L, -2, "get_isVisible");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hasVertices));
			LuaDLL.lua_setfield(L, -2, "get_hasVertices");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_modelGameObject));
			LuaDLL.lua_setfield(L, -2, "get_modelGameObject");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_modelGameObject));
			LuaDLL.lua_setfield(L, -2, "set_modelGameObject");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_IsLayerChanglable));
			LuaDLL.lua_setfield(L, -2, "get_IsLayerChanglable");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_rawPivot));
			LuaDLL.lua_setfield(L, -2, "get_rawPivot");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_rawPivot));
			LuaDLL.lua_setfield(L, -2, "set_rawPivot");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_pivot));
			LuaDLL.lua_setfield(L, -2, "get_pivot");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_pivot));
			LuaDLL.lua_setfield(L, -2, "set_pivot");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_depth));
			LuaDLL.lua_setfield(L, -2, "get_depth");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_depth));
			LuaDLL.lua_setfield(L, -2, "set_depth");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_raycastDepth));
			LuaDLL.lua_setfield(L, -2, "get_raycastDepth");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_localCorners));
			LuaDLL.lua_setfield(L, -2, "get_localCorners");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_localSize));
			LuaDLL.lua_setfield(L, -2, "get_localSize");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_localCenter));
			LuaDLL.lua_setfield(L, -2, "get_localCenter");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_worldCorners));
			LuaDLL.lua_setfield(L, -2, "get_worldCorners");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_worldCenter));
			LuaDLL.lua_setfield(L, -2, "get_worldCenter");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_drawingDimensions));
			LuaDLL.lua_setfield(L, -2, "get_drawingDimensions");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_material));
			LuaDLL.lua_setfield(L, -2, "get_material");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_material));
			LuaDLL.lua_setfield(L, -2, "set_material");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_mainTexture));
			LuaDLL.lua_setfield(L, -2, "get_mainTexture");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_mainTexture));
			LuaDLL.lua_setfield(L, -2, "set_mainTexture");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_shader));
			LuaDLL.lua_setfield(L, -2, "get_shader");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_shader));
			LuaDLL.lua_setfield(L, -2, "set_shader");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_relativeSize));
			LuaDLL.lua_setfield(L, -2, "get_relativeSize");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hasBoxCollider));
			LuaDLL.lua_setfield(L, -2, "get_hasBoxCollider");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_minWidth));
			LuaDLL.lua_setfield(L, -2, "get_minWidth");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_minHeight));
			LuaDLL.lua_setfield(L, -2, "get_minHeight");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_border));
			LuaDLL.lua_setfield(L, -2, "get_border");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_border));
			LuaDLL.lua_setfield(L, -2, "set_border");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_autoResizeBoxCollider));
			LuaDLL.lua_setfield(L, -2, "get_autoResizeBoxCollider");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_autoResizeBoxCollider));
			LuaDLL.lua_setfield(L, -2, "set_autoResizeBoxCollider");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hideIfOffScreen));
			LuaDLL.lua_setfield(L, -2, "get_hideIfOffScreen");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_hideIfOffScreen));
			LuaDLL.lua_setfield(L, -2, "set_hideIfOffScreen");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_keepAspectRatio));
			LuaDLL.lua_setfield(L, -2, "get_keepAspectRatio");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_keepAspectRatio));
			LuaDLL.lua_setfield(L, -2, "set_keepAspectRatio");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_aspectRatio));
			LuaDLL.lua_setfield(L, -2, "get_aspectRatio");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_aspectRatio));
			LuaDLL.lua_setfield(L, -2, "set_aspectRatio");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_panel));
			LuaDLL.lua_setfield(L, -2, "get_panel");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_panel));
			LuaDLL.lua_setfield(L, -2, "set_panel");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_geometry));
			LuaDLL.lua_setfield(L, -2, "get_geometry");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_geometry));
			LuaDLL.lua_setfield(L, -2, "set_geometry");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_fillGeometry));
			LuaDLL.lua_setfield(L, -2, "get_fillGeometry");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_fillGeometry));
			LuaDLL.lua_setfield(L, -2, "set_fillGeometry");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_drawCall));
			LuaDLL.lua_setfield(L, -2, "get_drawCall");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_drawCall));
			LuaDLL.lua_setfield(L, -2, "set_drawCall");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetDimensions));
			LuaDLL.lua_setfield(L, -2, "SetDimensions");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetSides));
			LuaDLL.lua_setfield(L, -2, "GetSides");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CalculateFinalAlpha));
			LuaDLL.lua_setfield(L, -2, "CalculateFinalAlpha");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Invalidate));
			LuaDLL.lua_setfield(L, -2, "Invalidate");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CalculateCumulativeAlpha));
			LuaDLL.lua_setfield(L, -2, "CalculateCumulativeAlpha");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetRect));
			LuaDLL.lua_setfield(L, -2, "SetRect");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ResizeCollider));
			LuaDLL.lua_setfield(L, -2, "ResizeCollider");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(FullCompareFunc));
			LuaDLL.lua_setfield(L, -2, "FullCompareFunc");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(PanelCompareFunc));
			LuaDLL.lua_setfield(L, -2, "PanelCompareFunc");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CalculateBounds));
			LuaDLL.lua_setfield(L, -2, "CalculateBounds");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CalculateBounds_2));
			LuaDLL.lua_setfield(L, -2, "CalculateBounds_2");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetDirty));
			LuaDLL.lua_setfield(L, -2, "SetDirty");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(MarkAsChanged));
			LuaDLL.lua_setfield(L, -2, "MarkAsChanged");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CreatePanel));
			LuaDLL.lua_setfield(L, -2, "CreatePanel");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CheckLayer));
			LuaDLL.lua_setfield(L, -2, "CheckLayer");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ParentHasChanged));
			LuaDLL.lua_setfield(L, -2, "ParentHasChanged");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdateVisibility));
			LuaDLL.lua_setfield(L, -2, "UpdateVisibility");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdateTransform));
			LuaDLL.lua_setfield(L, -2, "UpdateTransform");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdateGeometry));
			LuaDLL.lua_setfield(L, -2, "UpdateGeometry");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(MakePixelPerfect));
			LuaDLL.lua_setfield(L, -2, "MakePixelPerfect");
			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			
			// The unbind entry points at LuaStatic.removeGameObjectFrameCache, a shared helper,
			// not at a wrapper from this class.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			
			// setglobal pops the value it publishes, so a copy is pushed first and the original
			// stays on the stack for the next step.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIWidget");
			
			// The new table sits on top, so -2 is the method table. Setting it as __index means
			// any value whose metatable is mtpUIWidget looks up missing keys in mtUIWidget.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			
			LuaDLL.lua_setfield(L, -2, "__index");
			
			// Publishing pops the new table and leaves only the method table.
			LuaDLL.lua_setglobal(L, "mtpUIWidget");
			
			// Pops the method table, returning the stack to its starting height.
			LuaDLL.lua_pop(L, 1);
		}
		
		/// <summary>
		/// Requires the mtUIWidget global from Register, plus the globals mtpUIRect and
		/// createcstable, to exist before it runs. The stack ends at its starting height.
		/// </summary>
		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtUIWidget");
			LuaDLL.lua_getglobal(L, "mtpUIRect");
			// mtpUIRect becomes the metatable of the method table. Keys missing from mtUIWidget
			// are then resolved through any __index that mtpUIRect carries.
			LuaDLL.lua_setmetatable(L, -2);

			// Stack is now method table, new table. The new table is given a name field and a __gc
			// entry.
			LuaDLL.lua_newtable(L);
			
			LuaDLL.lua_pushstring(L, "UIWidget");
			LuaDLL.lua_setfield(L, -2, "name");

			// __gc is the key Lua's collector looks up on the metatable of a userdata, so
			// GameObjectGC runs for values that end up with this table as their metatable.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			
			// Stack is now method table, named table, empty table.
			LuaDLL.lua_newtable(L);
			
			LuaDLL.lua_getglobal(L, "createcstable");
			// Each pushvalue(-4) reaches one slot further up as the stack grows. The three copies
			// are, in order, the method table, the named table and the empty table, and they
			// become createcstable's three arguments.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			// pcall pops the function and its three arguments and asks for no results, leaving
			// method table, named table, empty table.
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// The empty table, after createcstable has run on it, becomes the metatable of the
			// named table and is popped.
			LuaDLL.lua_setmetatable(L, -2);
			
			// The named table is published as the global UIWidget. Only the method table remains.
			LuaDLL.lua_setglobal(L, "UIWidget");
			
			// Pops the method table fetched at the start, so the caller's stack is unchanged.
			LuaDLL.lua_pop(L, 1);
		}
		

	}
	
}
