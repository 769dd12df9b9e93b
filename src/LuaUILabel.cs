/*
 * Exposes an NGUI UILabel to Lua scripts through static callbacks. Each callback reads the label
 * from stack slot 1 and raises a Lua error if that slot is not a live UILabel. It then does one of
 * three things: pushes a property value, assigns a value read from slot 2, or passes later slots
 * to a label method. Getters and query methods return 1 because they leave one result on the
 * stack, while setters and void methods return 0. Register builds a method table, publishes it as
 * the global mtUILabel and wraps it as the __index of mtpUILabel. SetMtLink must run after that,
 * once mtpUIWidget exists, to chain lookups and publish the global UILabel table.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class LuaUILabel
	{
		/// <summary>
		/// Holds the same dictionary instance as LuaStatic.objs, because assigning a reference-type
		/// field copies only the reference. get_isnil looks labels up here by userdata address, so
		/// entries that LuaStatic adds or removes are seen through this field at once.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;
		/// <summary>
		/// Lua calls this getter with the label as argument 1. Funcs.GetObj maps that stack slot
		/// back to a C# object. The as-cast turns anything that is not a UILabel into null, so a
		/// wrong-typed argument takes the same error path as a missing label.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isAnchoredHorizontally(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			// UILabel is a Unity component, so this comparison uses Unity's overloaded equality
			// and treats a destroyed label as null too. The traceback records the message before
			// lua_error raises it on the Lua side. The return statement only gives the method a
			// value in case control comes back.
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Pushes a Lua boolean. The returned 1 tells Lua how many results the callback left on
			// the stack.
			LuaDLL.lua_pushboolean(L, obj.isAnchoredHorizontally);
			return 1;
		}
		/// <summary>
		/// Read-only partner of the horizontal anchoring check. Neither anchoring flag has a setter
		/// registered in Register.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isAnchoredVertically(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, obj.isAnchoredVertically);
			return 1;
		}
		/// <summary>
		/// Pushes the label's material as an object handle, or takes the null path when there is
		/// none.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_material(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Unity's equality also reports a destroyed material as null, so Lua gets the null
			// push with an empty type name instead of a handle to a dead engine object.
			if (obj.material == null) 
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else 
			{
				// The string passed with the object names the type it is pushed as, here the
				// engine's Material.
				LuaStatic.addGameObject2Lua(L, obj.material, "Material");
			}
			return 1;
		}
		/// <summary>
		/// Assigns the object in slot 2 as the label's material, or clears the material when slot 2
		/// is nil.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_material(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
            // nil is tested first so that a cleared value never reaches the cast. If GetObj
            // returns an object of some other type, the reference cast to Material throws
            // InvalidCastException.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.material = (UnityEngine.Material)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.material = null;
            }
			// Returns 0 because a setter leaves nothing on the stack for Lua to receive.
			return 0;
		}
		/// <summary>
		/// Uses the same null-or-object push as get_material, with the wrapper type name UIFont.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_font(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.font == null) 
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else 
			{
				LuaStatic.addGameObject2Lua(L, obj.font, "UIFont");
			}
			return 1;
		}
		/// <summary>
		/// Stores the UIFont from slot 2, or clears the font when slot 2 is nil. An object of any
		/// other type makes the cast throw.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_font(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.font = (UIFont)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.font = null;
            }
			return 0;
		}
		/// <summary>
		/// Reads the bitmapFont property and pushes it under the UIFont type name, just as get_font
		/// does.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_bitmapFont(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.bitmapFont == null) 
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else 
			{
				LuaStatic.addGameObject2Lua(L, obj.bitmapFont, "UIFont");
			}
			return 1;
		}
		/// <summary>
		/// Assigns or clears bitmapFont by the same nil-first rule as set_font.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_bitmapFont(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.bitmapFont = (UIFont)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.bitmapFont = null;
            }
			return 0;
		}
		/// <summary>
		/// Pushes the engine Font under the type name Font, so Lua sees a different wrapper type
		/// than it does for the two UIFont-typed properties.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_trueTypeFont(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.trueTypeFont == null) 
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else 
			{
				LuaStatic.addGameObject2Lua(L, obj.trueTypeFont, "Font");
			}
			return 1;
		}
		/// <summary>
		/// Slot 2 must hold a UnityEngine.Font, or nil to clear the property.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_trueTypeFont(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.trueTypeFont = (UnityEngine.Font)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.trueTypeFont = null;
            }
			return 0;
		}
		/// <summary>
		/// This property is typed as a plain UnityEngine.Object, so the push uses the generic
		/// Object type name rather than UIFont or Font.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_ambigiousFont(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.ambigiousFont == null) 
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else 
			{
				LuaStatic.addGameObject2Lua(L, obj.ambigiousFont, "Object");
			}
			return 1;
		}
		/// <summary>
		/// Accepts any UnityEngine.Object from slot 2. The cast is to that common base, so a UIFont
		/// and a Font both pass, while a non-engine object makes it throw.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_ambigiousFont(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.ambigiousFont = (UnityEngine.Object)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.ambigiousFont = null;
            }
			return 0;
		}
		/// <summary>
		/// Pushes the text property, exactly as the label stores it, as a Lua string.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_text(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushstring(L, obj.text);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_text(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// This setter has no nil branch. Under the Lua C API, lua_tostring turns a number such
			// as 5 into the text "5" and gives no string for nil, booleans or tables, and that
			// result is what the label receives.
			obj.text = LuaDLL.lua_tostring(L, 2);
			return 0;
		}
		/// <summary>
		/// Color is a struct, so passing it as an object boxes a copy. Editing the pushed value in
		/// Lua does not recolour the label until the value is passed back through set_textColor.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_textColor(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.textColor, "Color");
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_textColor(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
            // Slot 2 must hold a boxed Color exactly, because unboxing an object of any other type
            // throws. nil resets the colour to new Color(), whose four channels are all 0, which
            // is fully transparent black.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.textColor = (UnityEngine.Color)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.textColor = new UnityEngine.Color();
            }
			return 0;
		}
		/// <summary>
		/// Read-only. Only a getter is registered for defaultFontSize, unlike the writable fontSize
		/// that follows.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_defaultFontSize(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, obj.defaultFontSize);
			return 1;
		}
		/// <summary>
		/// Pushes the current fontSize as a Lua integer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_fontSize(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, obj.fontSize);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_fontSize(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_tointeger gives 0 for nil or a non-numeric value. An omitted argument therefore
			// sets the size to 0 instead of raising an error.
			obj.fontSize = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		/// <summary>
		/// Enums cross into Lua as their underlying integer, so scripts compare style values
		/// against numbers, not names.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_fontStyle(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, (int)obj.fontStyle);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_fontStyle(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The integer is cast straight to FontStyle with no range check. A value such as 99 is
			// stored even though no named member has that value.
			obj.fontStyle = (UnityEngine.FontStyle)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes NGUIText.Alignment as its integer value.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_alignment(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, (int)obj.alignment);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_alignment(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Unchecked integer-to-enum cast; a non-number in slot 2 reads as 0 and selects the
			// enum member whose value is 0.
			obj.alignment = (NGUIText.Alignment)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes whether the gradient is applied, as a Lua boolean.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_applyGradient(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, obj.applyGradient);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_applyGradient(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_toboolean follows Lua truthiness: only nil and false give false. Passing the
			// number 0 therefore turns the gradient on.
			obj.applyGradient = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes a boxed copy of the top gradient colour with the Color type name.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_gradientTop(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.gradientTop, "Color");
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_gradientTop(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
            // nil resets the top colour to transparent black, the same rule as set_textColor. A
            // non-Color object makes the unboxing throw.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.gradientTop = (UnityEngine.Color)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.gradientTop = new UnityEngine.Color();
            }
			return 0;
		}
		/// <summary>
		/// Pushes a boxed copy of the bottom gradient colour.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_gradientBottom(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.gradientBottom, "Color");
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_gradientBottom(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
            // Uses the same nil-to-transparent-black rule and unboxing requirement as
            // set_gradientTop.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.gradientBottom = (UnityEngine.Color)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.gradientBottom = new UnityEngine.Color();
            }
			return 0;
		}
		/// <summary>
		/// Pushes the horizontal spacing as a Lua integer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_spacingX(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, obj.spacingX);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_spacingX(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A non-number in slot 2 reads as 0.
			obj.spacingX = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes the vertical spacing as a Lua integer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_spacingY(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, obj.spacingY);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_spacingY(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Uses the same integer read as set_spacingX, with 0 for non-numbers.
			obj.spacingY = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes the supportEncoding flag as a boolean.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_supportEncoding(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, obj.supportEncoding);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_supportEncoding(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Uses Lua truthiness, so any value other than nil or false enables the flag.
			obj.supportEncoding = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes NGUIText.SymbolStyle as its integer value.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_symbolStyle(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, (int)obj.symbolStyle);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_symbolStyle(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Unchecked cast from the integer in slot 2.
			obj.symbolStyle = (NGUIText.SymbolStyle)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes the UILabel.Overflow value as an integer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_overflowMethod(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, (int)obj.overflowMethod);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_overflowMethod(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The integer is cast to UILabel.Overflow without validation, so values outside the
			// named members are stored unchanged.
			obj.overflowMethod = (UILabel.Overflow)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes lineWidth as a Lua integer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_lineWidth(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, obj.lineWidth);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_lineWidth(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A non-number in slot 2 assigns 0.
			obj.lineWidth = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes lineHeight as a Lua integer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_lineHeight(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, obj.lineHeight);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_lineHeight(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A non-number in slot 2 assigns 0.
			obj.lineHeight = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes the multiLine flag as a boolean.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_multiLine(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, obj.multiLine);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_multiLine(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Uses Lua truthiness: only nil and false turn multiLine off.
			obj.multiLine = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}
		/// <summary>
		/// Returns the label's localCorners as a new Lua array table of vectors. No setter is
		/// registered for this property.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_localCorners(System.IntPtr L)
		{
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// index starts at 0 and is incremented before each use, so the first point lands at
			// key 1, matching Lua's 1-based arrays.
			int index = 0;
			LuaDLL.lua_newtable(L);
			// Each pass pushes the vector, then its key, and lua_insert moves the key beneath the
			// vector so the stack reads table, key, vector. lua_settable(-3) then stores
			// table[key] = vector and pops both, leaving only the table. With four points the
			// table ends with keys 1 to 4.
			foreach (UnityEngine.Vector3 item in obj.localCorners) 
			{
				LuaStatic.WriteVector3ToLua(L, item);
				index++;
				LuaDLL.lua_pushnumber(L, index);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}
			// The finished table is the single value handed back to Lua.
			return 1;
		}
		/// <summary>
		/// Builds the same 1-based table as get_localCorners, from worldCorners instead.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_worldCorners(System.IntPtr L)
		{
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int index = 0;
			LuaDLL.lua_newtable(L);
			foreach (UnityEngine.Vector3 item in obj.worldCorners) 
			{
				LuaStatic.WriteVector3ToLua(L, item);
				index++;
				LuaDLL.lua_pushnumber(L, index);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}
			return 1;
		}
		/// <summary>
		/// Pushes drawingDimensions by value through WriteVector4ToLua. The property is read-only
		/// from Lua.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_drawingDimensions(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.WriteVector4ToLua(L, obj.drawingDimensions);
			return 1;
		}
		/// <summary>
		/// Pushes maxLineCount as a Lua integer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_maxLineCount(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, obj.maxLineCount);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_maxLineCount(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A non-number in slot 2 assigns 0.
			obj.maxLineCount = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes the UILabel.Effect value as an integer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_effectStyle(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, (int)obj.effectStyle);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_effectStyle(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Unchecked cast from the integer in slot 2 to UILabel.Effect.
			obj.effectStyle = (UILabel.Effect)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes a boxed copy of the effect colour.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_effectColor(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.effectColor, "Color");
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_effectColor(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
            // nil gives transparent black, and any object that is not a boxed Color makes the
            // unboxing throw.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.effectColor = (UnityEngine.Color)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.effectColor = new UnityEngine.Color();
            }
			return 0;
		}
		/// <summary>
		/// The Vector2 is written by value through WriteVector2ToLua instead of being boxed as the
		/// colours are.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_effectDistance(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.WriteVector2ToLua(L, obj.effectDistance);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_effectDistance(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The default value is overwritten at once by ReadVector2FromLua, which decodes slot
			// 2.
			UnityEngine.Vector2 arg0 = default(UnityEngine.Vector2);
			arg0 = LuaStatic.ReadVector2FromLua(L, 2);
			obj.effectDistance = arg0;
			return 0;
		}
		/// <summary>
		/// Pushes the shrinkToFit flag as a boolean.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_shrinkToFit(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, obj.shrinkToFit);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_shrinkToFit(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Uses Lua truthiness: only nil and false clear the flag.
			obj.shrinkToFit = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}
		/// <summary>
		/// Pushes processedText as a Lua string. It is read-only, since no setter is registered.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_processedText(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushstring(L, obj.processedText);
			return 1;
		}
		/// <summary>
		/// Pushes printedSize by value as a Vector2. It is read-only.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_printedSize(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.WriteVector2ToLua(L, obj.printedSize);
			return 1;
		}
		/// <summary>
		/// Pushes localSize by value as a Vector2. It is read-only.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_localSize(System.IntPtr L)
		{	
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaStatic.WriteVector2ToLua(L, obj.localSize);
			return 1;
		}
		/// <summary>
		/// Pushes the UILabel.Crispness value as an integer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_keepCrispWhenShrunk(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, (int)obj.keepCrispWhenShrunk);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_keepCrispWhenShrunk(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Unchecked cast from the integer in slot 2 to UILabel.Crispness.
			obj.keepCrispWhenShrunk = (UILabel.Crispness)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		/// <summary>
		/// Calls the label's GetSides with a Transform from slot 2 and returns the points it gives
		/// back as a 1-based Lua array.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetSides(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Transform arg0 = null;
            // nil in slot 2 passes null to GetSides. A non-nil object that is not a Transform
            // makes the cast throw.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                arg0 = (UnityEngine.Transform)Funcs.GetObj(L, 2);
            }
            else
            {
                arg0 = null;
            }
			// The returned array is copied into a Lua table with the same push, insert and
			// settable loop as get_localCorners.
			UnityEngine.Vector3[] o1 = obj.GetSides(arg0);
			int index = 0;
			LuaDLL.lua_newtable(L);
			foreach (UnityEngine.Vector3 item in o1) 
			{
				LuaStatic.WriteVector3ToLua(L, item);
				index++;
				LuaDLL.lua_pushnumber(L, index);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}
			return 1;
		}
		/// <summary>
		/// Forwards to the label's MarkAsChanged. It takes no arguments beyond the label and
		/// returns nothing to Lua.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int MarkAsChanged(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.MarkAsChanged();
			return 0;
		}
		/// <summary>
		/// Forwards to ProcessText with no arguments and no result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ProcessText(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.ProcessText();
			return 0;
		}
		/// <summary>
		/// Forwards to MakePixelPerfect with no arguments and no result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int MakePixelPerfect(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.MakePixelPerfect();
			return 0;
		}
		/// <summary>
		/// Forwards to AssumeNaturalSize with no arguments and no result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int AssumeNaturalSize(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.AssumeNaturalSize();
			return 0;
		}
		/// <summary>
		/// C# picks the GetCharacterIndexAtPosition overload from the static type of arg0. Lua has
		/// no overloading, so this entry reads a Vector3 and the Local entry below reads a Vector2
		/// for the same label method.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetCharacterIndexAtWorldPosition(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
			arg0 = LuaStatic.ReadVector3FromLua(L, 2);
			// The integer the label returns is pushed unchanged, including whatever value it uses
			// when no character is hit.
			int o1 = obj.GetCharacterIndexAtPosition(arg0);
			LuaDLL.lua_pushinteger(L, o1);
			return 1;
		}
		/// <summary>
		/// Vector2 partner of the world-position lookup; slot 2 is decoded by ReadVector2FromLua.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetCharacterIndexAtLocalPosition(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Vector2 arg0 = default(UnityEngine.Vector2);
			arg0 = LuaStatic.ReadVector2FromLua(L, 2);
			int o1 = obj.GetCharacterIndexAtPosition(arg0);
			LuaDLL.lua_pushinteger(L, o1);
			return 1;
		}
		/// <summary>
		/// Reads a Vector3 from slot 2 and pushes the string that GetWordAtPosition returns for
		/// that point.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetWordAtWorldPosistion(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
			arg0 = LuaStatic.ReadVector3FromLua(L, 2);
			string o1 = obj.GetWordAtPosition(arg0);
			LuaDLL.lua_pushstring(L, o1);
			return 1;
		}
		/// <summary>
		/// Vector2 overload of the same word lookup.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetWordAtLocalPosistion(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Vector2 arg0 = default(UnityEngine.Vector2);
			arg0 = LuaStatic.ReadVector2FromLua(L, 2);
			string o1 = obj.GetWordAtPosition(arg0);
			LuaDLL.lua_pushstring(L, o1);
			return 1;
		}
		/// <summary>
		/// The integer in slot 2, read as 0 when it is not a number, selects the character whose
		/// word is pushed back as a string.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetWordAtCharacterIndex(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int arg0 = 0;
			 arg0 = LuaDLL.lua_tointeger(L, 2);
			string o1 = obj.GetWordAtCharacterIndex(arg0);
			LuaDLL.lua_pushstring(L, o1);
			return 1;
		}
		/// <summary>
		/// Reads a Vector3 from slot 2 and pushes the string that GetUrlAtPosition returns.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetUrlAtWorldPosition(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
			arg0 = LuaStatic.ReadVector3FromLua(L, 2);
			string o1 = obj.GetUrlAtPosition(arg0);
			LuaDLL.lua_pushstring(L, o1);
			return 1;
		}
		/// <summary>
		/// Vector2 overload of the URL lookup.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetUrlAtLocalPosition(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Vector2 arg0 = default(UnityEngine.Vector2);
			arg0 = LuaStatic.ReadVector2FromLua(L, 2);
			string o1 = obj.GetUrlAtPosition(arg0);
			LuaDLL.lua_pushstring(L, o1);
			return 1;
		}
		/// <summary>
		/// Looks up the URL by an integer character index from slot 2 instead of by a position.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetUrlAtCharacterIndex(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int arg0 = 0;
			 arg0 = LuaDLL.lua_tointeger(L, 2);
			string o1 = obj.GetUrlAtCharacterIndex(arg0);
			LuaDLL.lua_pushstring(L, o1);
			return 1;
		}
		/// <summary>
		/// Vector3 overload of GetCharacterIndex, a separate label method from
		/// GetCharacterIndexAtPosition above.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetCharacterIndexWorld(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Vector3 arg0 = default(UnityEngine.Vector3);
			arg0 = LuaStatic.ReadVector3FromLua(L, 2);
			int o1 = obj.GetCharacterIndex(arg0);
			LuaDLL.lua_pushinteger(L, o1);
			return 1;
		}
		/// <summary>
		/// Vector2 overload of GetCharacterIndex.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetCharacterIndexLocal(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Vector2 arg0 = default(UnityEngine.Vector2);
			arg0 = LuaStatic.ReadVector2FromLua(L, 2);
			int o1 = obj.GetCharacterIndex(arg0);
			LuaDLL.lua_pushinteger(L, o1);
			return 1;
		}
		/// <summary>
		/// Third overload of GetCharacterIndex. Slot 2 is an integer index and slot 3 a KeyCode
		/// given as its integer value; both read as 0 when they are not numbers.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetCharacterIndexByIndexKey(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int arg0 = 0;
			 arg0 = LuaDLL.lua_tointeger(L, 2);
			UnityEngine.KeyCode arg1 = default(UnityEngine.KeyCode);
			arg1 = (UnityEngine.KeyCode)LuaDLL.lua_tointeger(L, 3);
			int o1 = obj.GetCharacterIndex(arg0,arg1);
			LuaDLL.lua_pushinteger(L, o1);
			return 1;
		}
		/// <summary>
		/// Forwards six arguments from slots 2 to 7 to the label's PrintOverlay: two integers, two
		/// UIGeometry objects and two colours. It pushes nothing back.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int PrintOverlay(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int arg0 = 0;
			 arg0 = LuaDLL.lua_tointeger(L, 2);
			int arg1 = 0;
			 arg1 = LuaDLL.lua_tointeger(L, 3);
			UIGeometry arg2 = null;
            // A nil geometry slot is passed on as null. A non-nil object of another type makes the
            // cast throw.
            if (!LuaDLL.lua_isnil(L, 4))
            {
                arg2 = (UIGeometry)Funcs.GetObj(L, 4);
            }
            else
            {
                arg2 = null;
            }
			UIGeometry arg3 = null;
            if (!LuaDLL.lua_isnil(L, 5))
            {
                arg3 = (UIGeometry)Funcs.GetObj(L, 5);
            }
            else
            {
                arg3 = null;
            }
			// A nil colour slot becomes transparent black, matching the colour setters. Any object
			// that is not a boxed Color makes the unboxing throw.
			UnityEngine.Color arg4 = default(UnityEngine.Color);
            if (!LuaDLL.lua_isnil(L, 6))
            {
                arg4 = (UnityEngine.Color)Funcs.GetObj(L, 6);
            }
            else
            {
                arg4 = new UnityEngine.Color();
            }
			UnityEngine.Color arg5 = default(UnityEngine.Color);
            if (!LuaDLL.lua_isnil(L, 7))
            {
                arg5 = (UnityEngine.Color)Funcs.GetObj(L, 7);
            }
            else
            {
                arg5 = new UnityEngine.Color();
            }
			obj.PrintOverlay(arg0,arg1,arg2,arg3,arg4,arg5);
			return 0;
		}
		/// <summary>
		/// Reads a string from slot 2 and pushes the integer that CalculateOffsetToFit computes for
		/// it.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CalculateOffsetToFit(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string arg0 = null;
			 arg0 = LuaDLL.lua_tostring(L, 2);
			int o1 = obj.CalculateOffsetToFit(arg0);
			LuaDLL.lua_pushinteger(L, o1);
			return 1;
		}
		/// <summary>
		/// Forwards to SetCurrentProgress with no arguments and no result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetCurrentProgress(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.SetCurrentProgress();
			return 0;
		}
		/// <summary>
		/// Forwards to SetCurrentPercent with no arguments and no result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetCurrentPercent(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.SetCurrentPercent();
			return 0;
		}
		/// <summary>
		/// Forwards to SetCurrentSelection with no arguments and no result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetCurrentSelection(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.SetCurrentSelection();
			return 0;
		}
		/// <summary>
		/// Forwards to UpdateNGUIText with no arguments and no result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int UpdateNGUIText(System.IntPtr L)
		{
			
			object o = Funcs.GetObj(L, 1);
			UILabel obj = o as UILabel;

			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.UpdateNGUIText();
			return 0;
		}
		/// <summary>
		/// Answers whether the Lua value in slot 1 still stands for a live label. Unlike the other
		/// callbacks in this class, it reports a dead label as true instead of raising an error.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(System.IntPtr L)
		{
			// The userdata address is the key objs is indexed by, so the object is found directly
			// rather than through Funcs.GetObj.
			IntPtr userdata = LuaDLL.lua_touserdata(L, 1);
			UILabel obj = null;
			object gameObject = null;

			// A found entry is cast to UILabel, which throws if the stored object has another
			// type. Unity's equality then reports a destroyed label as nil. An address with no
			// entry also counts as nil.
			if (objs.TryGetValue(userdata.ToInt64(), out gameObject))
			{
				obj = (UILabel)gameObject;
				LuaDLL.lua_pushboolean(L, obj == null);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}

			return 1;
		}
		/// <summary>
		/// Builds the Lua method table. Each callback is pushed as a function and stored in a field
		/// that carries its own name.
		/// </summary>
		public static void Register(System.IntPtr L)
		{
			// The table stays just below each pushed function. Each lua_setfield(-2) pops that
			// function, so -2 refers to this table again for the next pair.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, get_isAnchoredHorizontally);
			LuaDLL.lua_setfield(L, -2, "get_isAnchoredHorizontally");
			LuaDLL.lua_pushstdcallcfunction(L, get_isAnchoredVertically);
			LuaDLL.lua_setfield(L, -2, "get_isAnchoredVertically");
			LuaDLL.lua_pushstdcallcfunction(L, get_material);
			LuaDLL.lua_setfield(L, -2, "get_material");
			LuaDLL.lua_pushstdcallcfunction(L, set_material);
			LuaDLL.lua_setfield(L, -2, "set_material");
			LuaDLL.lua_pushstdcallcfunction(L, get_font);
			LuaDLL.lua_setfield(L, -2, "get_font");
			LuaDLL.lua_pushstdcallcfunction(L, set_font);
			LuaDLL.lua_setfield(L, -2, "set_font");
			LuaDLL.lua_pushstdcallcfunction(L, get_bitmapFont);
			LuaDLL.lua_setfield(L, -2, "get_bitmapFont");
			LuaDLL.lua_pushstdcallcfunction(L, set_bitmapFont);
			LuaDLL.lua_setfield(L, -2, "set_bitmapFont");
			LuaDLL.lua_pushstdcallcfunction(L, get_trueTypeFont);
			LuaDLL.lua_setfield(L, -2, "get_trueTypeFont");
			LuaDLL.lua_pushstdcallcfunction(L, set_trueTypeFont);
			LuaDLL.lua_setfield(L, -2, "set_trueTypeFont");
			LuaDLL.lua_pushstdcallcfunction(L, get_ambigiousFont);
			LuaDLL.lua_setfield(L, -2, "get_ambigiousFont");
			LuaDLL.lua_pushstdcallcfunction(L, set_ambigiousFont);
			LuaDLL.lua_setfield(L, -2, "set_ambigiousFont");
			LuaDLL.lua_pushstdcallcfunction(L, get_text);
			LuaDLL.lua_setfield(L, -2, "get_text");
			LuaDLL.lua_pushstdcallcfunction(L, set_text);
			LuaDLL.lua_setfield(L, -2, "set_text");
			LuaDLL.lua_pushstdcallcfunction(L, get_textColor);
			LuaDLL.lua_setfield(L, -2, "get_textColor");
			LuaDLL.lua_pushstdcallcfunction(L, set_textColor);
			LuaDLL.lua_setfield(L, -2, "set_textColor");
			LuaDLL.lua_pushstdcallcfunction(L, get_defaultFontSize);
			LuaDLL.lua_setfield(L, -2, "get_defaultFontSize");
			LuaDLL.lua_pushstdcallcfunction(L, get_fontSize);
			LuaDLL.lua_setfield(L, -2, "get_fontSize");
			LuaDLL.lua_pushstdcallcfunction(L, set_fontSize);
			LuaDLL.lua_setfield(L, -2, "set_fontSize");
			LuaDLL.lua_pushstdcallcfunction(L, get_fontStyle);
			LuaDLL.lua_setfield(L, -2, "get_fontStyle");
			LuaDLL.lua_pushstdcallcfunction(L, set_fontStyle);
			LuaDLL.lua_setfield(L, -2, "set_fontStyle");
			LuaDLL.lua_pushstdcallcfunction(L, get_alignment);
			LuaDLL.lua_setfield(L, -2, "get_alignment");
			LuaDLL.lua_pushstdcallcfunction(L, set_alignment);
			LuaDLL.lua_setfield(L, -2, "set_alignment");
			LuaDLL.lua_pushstdcallcfunction(L, get_applyGradient);
			LuaDLL.lua_setfield(L, -2, "get_applyGradient");
			LuaDLL.lua_pushstdcallcfunction(L, set_applyGradient);
			LuaDLL.lua_setfield(L, -2, "set_applyGradient");
			LuaDLL.lua_pushstdcallcfunction(L, get_gradientTop);
			LuaDLL.lua_setfield(L, -2, "get_gradientTop");
			LuaDLL.lua_pushstdcallcfunction(L, set_gradientTop);
			LuaDLL.lua_setfield(L, -2, "set_gradientTop");
			LuaDLL.lua_pushstdcallcfunction(L, get_gradientBottom);
			LuaDLL.lua_setfield(L, -2, "get_gradientBottom");
			LuaDLL.lua_pushstdcallcfunction(L, set_gradientBottom);
			LuaDLL.lua_setfield(L, -2, "set_gradientBottom");
			LuaDLL.lua_pushstdcallcfunction(L, get_spacingX);
			LuaDLL.lua_setfield(L, -2, "get_spacingX");
			LuaDLL.lua_pushstdcallcfunction(L, set_spacingX);
			LuaDLL.lua_setfield(L, -2, "set_spacingX");
			LuaDLL.lua_pushstdcallcfunction(L, get_spacingY);
			LuaDLL.lua_setfield(L, -2, "get_spacingY");
			LuaDLL.lua_pushstdcallcfunction(L, set_spacingY);
			LuaDLL.lua_setfield(L, -2, "set_spacingY");
			LuaDLL.lua_pushstdcallcfunction(L, get_supportEncoding);
			LuaDLL.lua_setfield(L, -2, "get_supportEncoding");
			LuaDLL.lua_pushstdcallcfunction(L, set_supportEncoding);
			LuaDLL.lua_setfield(L, -2, "set_supportEncoding");
			LuaDLL.lua_pushstdcallcfunction(L, get_symbolStyle);
			LuaDLL.lua_setfield(L, -2, "get_symbolStyle");
			LuaDLL.lua_pushstdcallcfunction(L, set_symbolStyle);
			LuaDLL.lua_setfield(L, -2, "set_symbolStyle");
			LuaDLL.lua_pushstdcallcfunction(L, get_overflowMethod);
			LuaDLL.lua_setfield(L, -2, "get_overflowMethod");
			LuaDLL.lua_pushstdcallcfunction(L, set_overflowMethod);
			LuaDLL.lua_setfield(L, -2, "set_overflowMethod");
			LuaDLL.lua_pushstdcallcfunction(L, get_lineWidth);
			LuaDLL.lua_setfield(L, -2, "get_lineWidth");
			LuaDLL.lua_pushstdcallcfunction(L, set_lineWidth);
			LuaDLL.lua_setfield(L, -2, "set_lineWidth");
			LuaDLL.lua_pushstdcallcfunction(L, get_lineHeight);
			LuaDLL.lua_setfield(L, -2, "get_lineHeight");
			LuaDLL.lua_pushstdcallcfunction(L, set_lineHeight);
			LuaDLL.lua_setfield(L, -2, "set_lineHeight");
			LuaDLL.lua_pushstdcallcfunction(L, get_multiLine);
			LuaDLL.lua_setfield(L, -2, "get_multiLine");
			LuaDLL.lua_pushstdcallcfunction(L, set_multiLine);
			LuaDLL.lua_setfield(L, -2, "set_multiLine");
			LuaDLL.lua_pushstdcallcfunction(L, get_localCorners);
			LuaDLL.lua_setfield(L, -2, "get_localCorners");
			LuaDLL.lua_pushstdcallcfunction(L, get_worldCorners);
			LuaDLL.lua_setfield(L, -2, "get_worldCorners");
			LuaDLL.lua_pushstdcallcfunction(L, get_drawingDimensions);
			LuaDLL.lua_setfield(L, -2, "get_drawingDimensions");
			LuaDLL.lua_pushstdcallcfunction(L, get_maxLineCount);
			LuaDLL.lua_setfield(L, -2, "get_maxLineCount");
			LuaDLL.lua_pushstdcallcfunction(L, set_maxLineCount);
			LuaDLL.lua_setfield(L, -2, "set_maxLineCount");
			LuaDLL.lua_pushstdcallcfunction(L, get_effectStyle);
			LuaDLL.lua_setfield(L, -2, "get_effectStyle");
			LuaDLL.lua_pushstdcallcfunction(L, set_effectStyle);
			LuaDLL.lua_setfield(L, -2, "set_effectStyle");
			LuaDLL.lua_pushstdcallcfunction(L, get_effectColor);
			LuaDLL.lua_setfield(L, -2, "get_effectColor");
			LuaDLL.lua_pushstdcallcfunction(L, set_effectColor);
			LuaDLL.lua_setfield(L, -2, "set_effectColor");
			LuaDLL.lua_pushstdcallcfunction(L, get_effectDistance);
			LuaDLL.lua_setfield(L, -2, "get_effectDistance");
			LuaDLL.lua_pushstdcallcfunction(L, set_effectDistance);
			LuaDLL.lua_setfield(L, -2, "set_effectDistance");
			LuaDLL.lua_pushstdcallcfunction(L, get_shrinkToFit);
			LuaDLL.lua_setfield(L, -2, "get_shrinkToFit");
			LuaDLL.lua_pushstdcallcfunction(L, set_shrinkToFit);
			LuaDLL.lua_setfield(L, -2, "set_shrinkToFit");
			LuaDLL.lua_pushstdcallcfunction(L, get_processedText);
			LuaDLL.lua_setfield(L, -2, "get_processedText");
			LuaDLL.lua_pushstdcallcfunction(L, get_printedSize);
			LuaDLL.lua_setfield(L, -2, "get_printedSize");
			LuaDLL.lua_pushstdcallcfunction(L, get_localSize);
			LuaDLL.lua_setfield(L, -2, "get_localSize");
			LuaDLL.lua_pushstdcallcfunction(L, get_keepCrispWhenShrunk);
			LuaDLL.lua_setfield(L, -2, "get_keepCrispWhenShrunk");
			LuaDLL.lua_pushstdcallcfunction(L, set_keepCrispWhenShrunk);
			LuaDLL.lua_setfield(L, -2, "set_keepCrispWhenShrunk");
			LuaDLL.lua_pushstdcallcfunction(L, GetSides);
			LuaDLL.lua_setfield(L, -2, "GetSides");
			LuaDLL.lua_pushstdcallcfunction(L, MarkAsChanged);
			LuaDLL.lua_setfield(L, -2, "MarkAsChanged");
			LuaDLL.lua_pushstdcallcfunction(L, ProcessText);
			LuaDLL.lua_setfield(L, -2, "ProcessText");
			LuaDLL.lua_pushstdcallcfunction(L, MakePixelPerfect);
			LuaDLL.lua_setfield(L, -2, "MakePixelPerfect");
			LuaDLL.lua_pushstdcallcfunction(L, AssumeNaturalSize);
			LuaDLL.lua_setfield(L, -2, "AssumeNaturalSize");
			LuaDLL.lua_pushstdcallcfunction(L, GetCharacterIndexAtWorldPosition);
			LuaDLL.lua_setfield(L, -2, "GetCharacterIndexAtWorldPosition");
			LuaDLL.lua_pushstdcallcfunction(L, GetCharacterIndexAtLocalPosition);
			LuaDLL.lua_setfield(L, -2, "GetCharacterIndexAtLocalPosition");
			LuaDLL.lua_pushstdcallcfunction(L, GetWordAtWorldPosistion);
			LuaDLL.lua_setfield(L, -2, "GetWordAtWorldPosistion");
			LuaDLL.lua_pushstdcallcfunction(L, GetWordAtLocalPosistion);
			LuaDLL.lua_setfield(L, -2, "GetWordAtLocalPosistion");
			LuaDLL.lua_pushstdcallcfunction(L, GetWordAtCharacterIndex);
			LuaDLL.lua_setfield(L, -2, "GetWordAtCharacterIndex");
			LuaDLL.lua_pushstdcallcfunction(L, GetUrlAtWorldPosition);
			LuaDLL.lua_setfield(L, -2, "GetUrlAtWorldPosition");
			LuaDLL.lua_pushstdcallcfunction(L, GetUrlAtLocalPosition);
			LuaDLL.lua_setfield(L, -2, "GetUrlAtLocalPosition");
			LuaDLL.lua_pushstdcallcfunction(L, GetUrlAtCharacterIndex);
			LuaDLL.lua_setfield(L, -2, "GetUrlAtCharacterIndex");
			LuaDLL.lua_pushstdcallcfunction(L, GetCharacterIndexWorld);
			LuaDLL.lua_setfield(L, -2, "GetCharacterIndexWorld");
			LuaDLL.lua_pushstdcallcfunction(L, GetCharacterIndexLocal);
			LuaDLL.lua_setfield(L, -2, "GetCharacterIndexLocal");
			LuaDLL.lua_pushstdcallcfunction(L, GetCharacterIndexByIndexKey);
			LuaDLL.lua_setfield(L, -2, "GetCharacterIndexByIndexKey");
			LuaDLL.lua_pushstdcallcfunction(L, PrintOverlay);
			LuaDLL.lua_setfield(L, -2, "PrintOverlay");
			LuaDLL.lua_pushstdcallcfunction(L, CalculateOffsetToFit);
			LuaDLL.lua_setfield(L, -2, "CalculateOffsetToFit");
			LuaDLL.lua_pushstdcallcfunction(L, SetCurrentProgress);
			LuaDLL.lua_setfield(L, -2, "SetCurrentProgress");
			LuaDLL.lua_pushstdcallcfunction(L, SetCurrentPercent);
			LuaDLL.lua_setfield(L, -2, "SetCurrentPercent");
			LuaDLL.lua_pushstdcallcfunction(L, SetCurrentSelection);
			LuaDLL.lua_setfield(L, -2, "SetCurrentSelection");
			LuaDLL.lua_pushstdcallcfunction(L, UpdateNGUIText);
			LuaDLL.lua_setfield(L, -2, "UpdateNGUIText");

			// get_isnil and unbind are added after the label members; unbind is backed by
			// LuaStatic.removeGameObjectFrameCache.
			LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2, "unbind");
			// lua_setglobal pops its value, so the table is duplicated first to keep a copy on the
			// stack for the steps below.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUILabel");
			// mtpUILabel is a new table whose __index is the method table. setglobal pops it, and
			// the final pop removes the method table, leaving the stack as it was on entry.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUILabel");
			LuaDLL.lua_pop(L, 1);
		}

		/// <summary>
		/// Must run after Register for this class and after mtpUIWidget has been set as a global,
		/// since both are read by name here.
		/// </summary>
		public static void SetMtLink(System.IntPtr L)
		{
			// Making mtpUIWidget the metatable of mtUILabel sends lookups that miss the method
			// table through mtpUIWidget's __index field. If that global is still nil,
			// lua_setmetatable sets no metatable at all.
			LuaDLL.lua_getglobal(L, "mtUILabel");
			LuaDLL.lua_getglobal(L, "mtpUIWidget");
			LuaDLL.lua_setmetatable(L, -2);

			// The new table gets a name field holding "UILabel" and a __gc field bound to
			// LuaStatic.GameObjectGC; it is later published as the global UILabel.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UILabel");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");
			// The stack now holds the method table, the named table and an empty table. After
			// createcstable is fetched, each pushvalue(-4) copies the next of those three, because
			// every push moves earlier items one place deeper. The call therefore receives
			// mtUILabel, the named table and the empty table in that order.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			// On success, lua_pcall pops the function and its three arguments and keeps no
			// results. The empty table is back on top and becomes the metatable of the named
			// table.
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			// setglobal pops the named table into the global UILabel, and the final pop drops
			// mtUILabel, so the stack ends as it started.
			LuaDLL.lua_setglobal(L, "UILabel");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
