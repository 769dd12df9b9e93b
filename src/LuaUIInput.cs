/*
 * Exposes the UIInput component to Lua as C callbacks: a getter and usually a setter per field or
 * property, and one wrapper per instance method. Instance callbacks take the target at Lua stack
 * index 1 and any new value at index 2. Register puts them all in one table, publishes it as the
 * global mtUIInput, and adds a global mtpUIInput whose __index points at it. SetMtLink must run
 * afterwards: it reads mtUIInput back, chains it to mtpMonoBehaviour and builds the UIInput global
 * through the Lua function createcstable. Each callback's int return is the number of results it
 * pushed, as the Lua C API expects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//
//为unity的工具类型UIInput导出Api给lua使用
//
namespace LuaInterface
{
	/// <summary>
	/// Only static members, so no per-instance state is kept; the one shared structure is objs.
	/// </summary>
	public class LuaUIInput
	{
        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs at the time this class is
        /// initialized; Dictionary is a reference type, so nothing is copied. Keys are Lua userdata
        /// addresses stored as long, which get_isnil uses to find the C# object behind a Lua value.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
	
		//---[attributefunc]---
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_current(IntPtr L)
		{
			// current is static, so no receiver is read from the stack. A null value still goes
			// through addGameObject2Lua, with an empty type name, rather than being pushed as a
			// plain nil.
			if (UIInput.current==null)
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			else 	
				LuaStatic.addGameObject2Lua(L, UIInput.current,"UIInput");
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_current(IntPtr L)
		{
			// For a static setter the new value sits at index 1, since there is no receiver
			// argument. A nil clears current; otherwise GetObj's result is cast, and the cast
			// throws InvalidCastException if it is a non-null object of another type.
			if (!LuaDLL.lua_isnil(L, 1))
				UIInput.current = (UIInput)Funcs.GetObj(L,1);
			else 
				UIInput.current = null;
			// Nothing is pushed back, so zero results are reported.
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_selection(IntPtr L)
		{
			// Same pattern as get_current, applied to the static selection field.
			if (UIInput.selection==null)
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			else 	
				LuaStatic.addGameObject2Lua(L, UIInput.selection,"UIInput");
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_selection(IntPtr L)
		{
			// Same as set_current: the value is at index 1, nil clears it, and anything else is
			// cast to UIInput.
			if (!LuaDLL.lua_isnil(L, 1))
				UIInput.selection = (UIInput)Funcs.GetObj(L,1);
			else 
				UIInput.selection = null;
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_label(IntPtr L)
		{
			// The as-cast turns both a missing object and an object of another type into null, so
			// both cases are reported the same way below.
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                // The message goes to LuaStatic.traceback, then lua_error raises a Lua error. A
                // call whose first argument is nil or not a UIInput therefore aborts the Lua call
                // instead of dereferencing null.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// A missing label is handed over as null with an empty type name; otherwise the helper
			// is told to wrap it as UILabel.
			if (o.label==null)
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			else 	
				LuaStatic.addGameObject2Lua(L, o.label,"UILabel");
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_label(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// Index 1 is the input and index 2 the new label. Nil clears the reference; other
			// values take an unchecked cast that throws for a non-null object of another type.
			if (!LuaDLL.lua_isnil(L, 2))
				o.label = (UILabel)Funcs.GetObj(L,2);
			else 
				o.label = null;
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_inputType(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// The enum crosses to Lua as its underlying integer, so scripts compare against
			// numbers, not member names.
			LuaDLL.lua_pushinteger(L, (int)o.inputType);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_inputType(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// The integer is cast straight to the enum with no range check, so a number matching
			// no named InputType member is still stored as is.
			o.inputType = (UIInput.InputType)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_keyboardType(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Pushed as its underlying integer, like inputType.
			LuaDLL.lua_pushinteger(L, (int)o.keyboardType);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_keyboardType(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Same unchecked integer-to-enum cast as set_inputType.
			o.keyboardType = (UIInput.KeyboardType)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_hideInput(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Pushed as a Lua boolean.
			LuaDLL.lua_pushboolean(L, o.hideInput);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_hideInput(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Lua truthiness applies: only nil and false give false, so passing 0 or an empty
			// string sets hideInput to true.
			o.hideInput = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_validation(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// validation is exported as its underlying integer value.
			LuaDLL.lua_pushinteger(L, (int)o.validation);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_validation(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Any integer is accepted and cast to UIInput.Validation unchecked; unnamed values are
			// stored as they are.
			o.validation = (UIInput.Validation)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_characterLimit(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// characterLimit is already an int and is pushed unchanged.
			LuaDLL.lua_pushinteger(L, o.characterLimit);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_characterLimit(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// A Lua integer wider than 32 bits is truncated by lua_tointeger, so a very large limit
			// can wrap to a different or negative number.
			o.characterLimit = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_savedAs(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// The saved key string is pushed as is.
			LuaDLL.lua_pushstring(L, o.savedAs);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_savedAs(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Whatever lua_tostring returns for index 2 is assigned directly, with no further
			// checking.
			o.savedAs = LuaDLL.lua_tostring(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_selectOnTab(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// selectOnTab is a GameObject, so it is wrapped under the type name GameObject rather
			// than UIInput; null takes the empty-name branch.
			if (o.selectOnTab==null)
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			else 	
				LuaStatic.addGameObject2Lua(L, o.selectOnTab,"GameObject");
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_selectOnTab(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// Nil clears the tab target; any other value must be a GameObject, or the cast throws.
			if (!LuaDLL.lua_isnil(L, 2))
				o.selectOnTab = (GameObject)Funcs.GetObj(L,2);
			else 
				o.selectOnTab = null;
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_activeTextColor(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// Color is a struct, so the argument is a boxed copy of the field. Editing that Lua
			// value does not change the input until it is written back with set_activeTextColor.
			// There is no null branch because a struct is never null.
			LuaStatic.addGameObject2Lua(L, o.activeTextColor,"Color");
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_activeTextColor(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// Nil resets the field to new Color(), whose components are all zero (transparent
			// black). Otherwise GetObj's result is unboxed to Color, which throws if it is null or
			// anything other than a boxed Color.
			if (!LuaDLL.lua_isnil(L, 2))
				o.activeTextColor = (Color)Funcs.GetObj(L,2);
			else 
				o.activeTextColor = new Color();
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_caretColor(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// Same boxed-copy behaviour as get_activeTextColor.
			LuaStatic.addGameObject2Lua(L, o.caretColor,"Color");
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_caretColor(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// Nil gives all-zero Color; any other value must unbox to Color, as in
			// set_activeTextColor.
			if (!LuaDLL.lua_isnil(L, 2))
				o.caretColor = (Color)Funcs.GetObj(L,2);
			else 
				o.caretColor = new Color();
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_selectionColor(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// Returns a boxed copy, so write back through set_selectionColor to change it.
			LuaStatic.addGameObject2Lua(L, o.selectionColor,"Color");
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_selectionColor(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// Same nil-to-zero and unboxing rules as the other color setters.
			if (!LuaDLL.lua_isnil(L, 2))
				o.selectionColor = (Color)Funcs.GetObj(L,2);
			else 
				o.selectionColor = new Color();
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_defaultText(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// The placeholder text is pushed as a Lua string.
			LuaDLL.lua_pushstring(L, o.defaultText);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_defaultText(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// The string from index 2 is assigned directly.
			o.defaultText = LuaDLL.lua_tostring(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_inputShouldBeHidden(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Read-only from Lua: Register adds no setter for inputShouldBeHidden.
			LuaDLL.lua_pushboolean(L, o.inputShouldBeHidden);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_value(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Reads the value property, not a raw field.
			LuaDLL.lua_pushstring(L, o.value);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_value(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Assigning the value property runs its setter, so whatever that setter does on the
			// component happens during this Lua call.
			o.value = LuaDLL.lua_tostring(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_selected(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Pushed as a Lua boolean.
			LuaDLL.lua_pushboolean(L, o.selected);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_selected(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Lua truthiness applies, as in set_hideInput; a 0 argument still means true.
			o.selected = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isSelected(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Pushed as a Lua boolean.
			LuaDLL.lua_pushboolean(L, o.isSelected);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_isSelected(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Any value other than nil or false selects.
			o.isSelected = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_cursorPosition(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// The caret index is pushed as an integer.
			LuaDLL.lua_pushinteger(L, o.cursorPosition);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_cursorPosition(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// No clamp against the text length is applied here; the number goes straight to the
			// property.
			o.cursorPosition = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_selectionStart(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Pushed as an integer.
			LuaDLL.lua_pushinteger(L, o.selectionStart);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_selectionStart(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Stored without checking it against selectionEnd or the text length.
			o.selectionStart = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_selectionEnd(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Pushed as an integer.
			LuaDLL.lua_pushinteger(L, o.selectionEnd);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_selectionEnd(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Stored without checking it against selectionStart.
			o.selectionEnd = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_caret(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// caret is read-only from Lua. A missing caret is handed over as null with an empty
			// type name; otherwise it is wrapped as UITexture.
			if (o.caret==null)
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			else 	
				LuaStatic.addGameObject2Lua(L, o.caret,"UITexture");
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isFull(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Pushed as a Lua boolean.
			LuaDLL.lua_pushboolean(L, o.isFull);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_isFull(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null) 
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// Lua truthiness decides the stored flag.
			o.isFull = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		//---[method]---
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Validate(IntPtr L)
		{
			// Method wrappers use the same receiver check as the property accessors.
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			string arg0 = null;
			arg0=LuaDLL.lua_tostring(L, 2);
			// The text from index 2 is passed through and the returned string becomes the single
			// Lua result.
			string returnValue = o.Validate(arg0);
			LuaDLL.lua_pushstring(L,returnValue);
			return 1;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Submit(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			// This wrapper and the four after it take only the receiver and push nothing, so each
			// returns 0 once the call completes.
			o.Submit();
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int UpdateLabel(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			o.UpdateLabel();
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int RemoveFocus(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			o.RemoveFocus();
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SaveValue(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			o.SaveValue();
			return 0;
		}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int LoadValue(IntPtr L)
		{
			UIInput o=Funcs.GetObj(L,1) as UIInput;
			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
			o.LoadValue();
			return 0;
		}

 
        //---[helpfunc]---

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// Unlike the other callbacks, this skips Funcs.GetObj: it takes the raw userdata
			// address at index 1 and looks it up in objs directly.
			IntPtr oldp = LuaDLL.lua_touserdata(L, 1);
			UIInput o = null;
			object oo = null;
			// An address with no entry in objs reads as nil, so the result is true.
			if(objs.TryGetValue(oldp.ToInt64(), out oo))
			{
				// The entry is cast to UIInput, which throws for an entry of another type; a
				// stored null then also reports true.
				o = (UIInput)(oo);
				LuaDLL.lua_pushboolean(L, o == null);
			}
			else
			{
                LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

        public static void Register(IntPtr L)
		{
			// One table receives every export. Each pair below pushes a callback, then setfield at
			// -2 pops it into the table under its Lua name, leaving the table on top again.
			LuaDLL.lua_newtable(L);
			// Lua names match the C# method names, so scripts call get_value or set_value
			// explicitly rather than using a property.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_current));
			LuaDLL.lua_setfield(L,-2,"get_current");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_current));
			LuaDLL.lua_setfield(L,-2,"set_current");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_selection));
			LuaDLL.lua_setfield(L,-2,"get_selection");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_selection));
			LuaDLL.lua_setfield(L,-2,"set_selection");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_label));
			LuaDLL.lua_setfield(L,-2,"get_label");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_label));
			LuaDLL.lua_setfield(L,-2,"set_label");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_inputType));
			LuaDLL.lua_setfield(L,-2,"get_inputType");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_inputType));
			LuaDLL.lua_setfield(L,-2,"set_inputType");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_keyboardType));
			LuaDLL.lua_setfield(L,-2,"get_keyboardType");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_keyboardType));
			LuaDLL.lua_setfield(L,-2,"set_keyboardType");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hideInput));
			LuaDLL.lua_setfield(L,-2,"get_hideInput");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_hideInput));
			LuaDLL.lua_setfield(L,-2,"set_hideInput");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_validation));
			LuaDLL.lua_setfield(L,-2,"get_validation");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_validation));
			LuaDLL.lua_setfield(L,-2,"set_validation");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_characterLimit));
			LuaDLL.lua_setfield(L,-2,"get_characterLimit");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_characterLimit));
			LuaDLL.lua_setfield(L,-2,"set_characterLimit");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_savedAs));
			LuaDLL.lua_setfield(L,-2,"get_savedAs");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_savedAs));
			LuaDLL.lua_setfield(L,-2,"set_savedAs");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_selectOnTab));
			LuaDLL.lua_setfield(L,-2,"get_selectOnTab");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_selectOnTab));
			LuaDLL.lua_setfield(L,-2,"set_selectOnTab");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_activeTextColor));
			LuaDLL.lua_setfield(L,-2,"get_activeTextColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_activeTextColor));
			LuaDLL.lua_setfield(L,-2,"set_activeTextColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_caretColor));
			LuaDLL.lua_setfield(L,-2,"get_caretColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_caretColor));
			LuaDLL.lua_setfield(L,-2,"set_caretColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_selectionColor));
			LuaDLL.lua_setfield(L,-2,"get_selectionColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_selectionColor));
			LuaDLL.lua_setfield(L,-2,"set_selectionColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_defaultText));
			LuaDLL.lua_setfield(L,-2,"get_defaultText");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_defaultText));
			LuaDLL.lua_setfield(L,-2,"set_defaultText");
			// Only the getter is registered for inputShouldBeHidden.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_inputShouldBeHidden));
			LuaDLL.lua_setfield(L,-2,"get_inputShouldBeHidden");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_value));
			LuaDLL.lua_setfield(L,-2,"get_value");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_value));
			LuaDLL.lua_setfield(L,-2,"set_value");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_selected));
			LuaDLL.lua_setfield(L,-2,"get_selected");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_selected));
			LuaDLL.lua_setfield(L,-2,"set_selected");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isSelected));
			LuaDLL.lua_setfield(L,-2,"get_isSelected");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_isSelected));
			LuaDLL.lua_setfield(L,-2,"set_isSelected");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cursorPosition));
			LuaDLL.lua_setfield(L,-2,"get_cursorPosition");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_cursorPosition));
			LuaDLL.lua_setfield(L,-2,"set_cursorPosition");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_selectionStart));
			LuaDLL.lua_setfield(L,-2,"get_selectionStart");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_selectionStart));
			LuaDLL.lua_setfield(L,-2,"set_selectionStart");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_selectionEnd));
			LuaDLL.lua_setfield(L,-2,"get_selectionEnd");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_selectionEnd));
			LuaDLL.lua_setfield(L,-2,"set_selectionEnd");
			// Only the getter is registered for caret.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_caret));
			LuaDLL.lua_setfield(L,-2,"get_caret");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isFull));
			LuaDLL.lua_setfield(L,-2,"get_isFull");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_isFull));
			LuaDLL.lua_setfield(L,-2,"set_isFull");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Validate));
			LuaDLL.lua_setfield(L,-2,"Validate");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Submit));
			LuaDLL.lua_setfield(L,-2,"Submit");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdateLabel));
			LuaDLL.lua_setfield(L,-2,"UpdateLabel");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RemoveFocus));
			LuaDLL.lua_setfield(L,-2,"RemoveFocus");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SaveValue));
			LuaDLL.lua_setfield(L,-2,"SaveValue");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LoadValue));
			LuaDLL.lua_setfield(L,-2,"LoadValue");
			// get_isnil and unbind are helpers not mirrored from UIInput; unbind points at a
			// LuaStatic callback rather than one defined in this class.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			
			// Duplicates the table so setglobal can pop the copy into mtUIInput while the original
			// stays on the stack for the next step.
			LuaDLL.lua_pushvalue(L,-1);
			LuaDLL.lua_setglobal(L,"mtUIInput");

			// A second, empty table gets __index set to the function table; pushvalue -2 reaches
			// past the new table to it. A table whose metatable is mtpUIInput then looks up
			// missing keys in mtUIInput.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			
			// setglobal pops the proxy table, and the final pop removes the function table, so
			// Register leaves the stack as it found it.
			LuaDLL.lua_setglobal(L, "mtpUIInput");

			LuaDLL.lua_pop(L,1);					
		}

		public static void SetMtLink(IntPtr L)
		{
			// Needs Register to have run and mtpMonoBehaviour to exist already. mtUIInput gets
			// mtpMonoBehaviour as its metatable, so if that table carries __index the way
			// mtpUIInput does, lookups that miss here continue there.
			LuaDLL.lua_getglobal(L,"mtUIInput");
			LuaDLL.lua_getglobal(L,"mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L,-2);

			// The stack now holds only mtUIInput. This new table becomes the UIInput global,
			// carrying a name field and a __gc handler from LuaStatic.GameObjectGC.
			LuaDLL.lua_newtable(L);				
            LuaDLL.lua_pushstring(L,"UIInput");		//lua下的类名字
			LuaDLL.lua_setfield(L, -2, "name");			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L,-2,"__gc");
					
			// A third table, left on top for createcstable and then used as the global table's
			// metatable.
			LuaDLL.lua_newtable(L);
			
			// The stack is now mtUIInput, the global table, the third table and createcstable.
			// Each pushvalue(-4) copies one of the first three, and each push shifts the next one
			// to -4, so createcstable receives them in that order.
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			// A protected call with three arguments, no results and no message handler.
			LuaDLL.lua_pcall(L, 3, 0, 0);
			
			// Pops the third table and makes it the metatable of the global table.
			LuaDLL.lua_setmetatable(L,-2);									
			// Pops the global table into UIInput, leaving only mtUIInput on the stack.
			LuaDLL.lua_setglobal(L,"UIInput");


			// Removes mtUIInput, so SetMtLink also leaves the stack balanced.
			LuaDLL.lua_pop(L,1);			
		}
	}
}
