/*
 * Exposes a UIFont's properties and methods to Lua through static callbacks that take the Lua
 * state and return how many values they pushed. Each instance callback resolves its receiver from
 * stack slot 1 with Funcs.GetObj, forwards to the matching UIFont member, and converts results
 * back. Object results go out through LuaStatic.addGameObject2Lua with a class name, and object
 * arguments come back in through Funcs.GetObj. Register collects the callbacks into the globals
 * mtUIFont and mtpUIFont. SetMtLink then chains mtUIFont to mtpMonoBehaviour and publishes a
 * UIFont class table, so Register has to run first.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Carries no instance state; only the static callbacks, the shared object map and the two
	/// registration steps matter.
	/// </summary>
	public class LuaUIFont
	{
		public LuaUIFont()
		{
		}

		/// <summary>
		/// Holds the same Dictionary reference as LuaStatic.objs, not a copy, so entries added or
		/// removed there are visible here; keys are userdata addresses converted to Int64, as
		/// get_isnil shows.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		/// <summary>
		/// Every instance callback opens this way: the "as" cast yields null whenever slot 1 does
		/// not resolve to a UIFont, and that raises a Lua error with a "nullobj call" traceback
		/// before the font is touched. Getters return 1 for the one value they push.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_bmFont(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			BMFont result_icall;
			result_icall = obj_icall.bmFont;
			// A null property still pushes one value, with an empty class name, so the Lua caller
			// always gets exactly one result; "BMFont" selects the binding name for the non-null
			// case.
			if (result_icall == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, result_icall, "BMFont");
			}
			return 1;
		}

		/// <summary>
		/// Setters read the new value from slot 2 and return 0 because they push nothing.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_bmFont(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			BMFont value_rarg;
			// An explicit nil becomes null without calling Funcs.GetObj, so Lua can clear the
			// reference; any other value is resolved and cast to BMFont.
			if (!LuaDLL.lua_isnil(L, 2))
			{
				value_rarg = (BMFont)Funcs.GetObj(L, 2);
			}
			else
			{
				value_rarg = null;
			}
			obj_icall.bmFont = value_rarg;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_texWidth(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Integer properties are pushed as Lua integers.
			LuaDLL.lua_pushinteger(L, obj_icall.texWidth);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_texWidth(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int value_rarg;
			// Slot 2 is not type-checked: a value lua_tointeger cannot convert arrives as 0, so
			// set_texWidth(font, "abc") stores 0.
			value_rarg = LuaDLL.lua_tointeger(L, 2);
			obj_icall.texWidth = value_rarg;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_texHeight(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, obj_icall.texHeight);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_texHeight(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int value_rarg;
			value_rarg = LuaDLL.lua_tointeger(L, 2);
			obj_icall.texHeight = value_rarg;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_hasSymbols(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Read-only properties such as this one have a get_ callback only, and Register adds
			// no set_ entry for them.
			LuaDLL.lua_pushboolean(L, obj_icall.hasSymbols);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_symbols(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Builds a new Lua array. result_index starts at 0 and is incremented before each
			// store, so keys are 1-based: three symbols give keys 1, 2 and 3. An empty list
			// returns an empty table.
			int result_index = 0;
			LuaDLL.lua_newtable(L);
			List<BMSymbol>.Enumerator enump_result = obj_icall.symbols.GetEnumerator();
			try
			{
				while (enump_result.MoveNext())
				{
					BMSymbol element_icall = enump_result.Current;
					// Null entries are still pushed and still take an index, so positions in the
					// Lua table match positions in the list.
					if (element_icall == null)
					{
						LuaStatic.addGameObject2Lua(L, null, string.Empty);
					}
					else
					{
						LuaStatic.addGameObject2Lua(L, element_icall, "BMSymbol");
					}
					result_index++;
					// The stack holds table, value. Pushing the key and moving it below the value
					// gives table, key, value; lua_settable at -3 pops both, leaving only the
					// table for the next pass and for the return.
					LuaDLL.lua_pushnumber(L, result_index);
					LuaDLL.lua_insert(L, -2);
					LuaDLL.lua_settable(L, -3);
				}
			}
			finally
			{
				// Disposing the struct enumerator in finally does what a foreach would.
				enump_result.Dispose();
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_atlas(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UIAtlas result_icall;
			// Same null handling as get_bmFont; the non-null atlas is bound under the name
			// "UIAtlas".
			result_icall = obj_icall.atlas;
			if (result_icall == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, result_icall, "UIAtlas");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_atlas(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UIAtlas value_rarg;
			if (!LuaDLL.lua_isnil(L, 2))
			{
				// Clearing works as in set_bmFont: nil stores null, any other value is resolved
				// through Funcs.GetObj.
				value_rarg = (UIAtlas)Funcs.GetObj(L, 2);
			}
			else
			{
				value_rarg = null;
			}
			obj_icall.atlas = value_rarg;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_material(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Material result_icall;
			result_icall = obj_icall.material;
			if (result_icall == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, result_icall, "Material");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_material(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Material value_rarg;
			if (!LuaDLL.lua_isnil(L, 2))
			{
				value_rarg = (Material)Funcs.GetObj(L, 2);
			}
			else
			{
				value_rarg = null;
			}
			obj_icall.material = value_rarg;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_premultipliedAlphaShader(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Read-only boolean; there is no matching setter.
			LuaDLL.lua_pushboolean(L, obj_icall.premultipliedAlphaShader);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_packedFontShader(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, obj_icall.packedFontShader);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_texture(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Texture result_icall;
			result_icall = obj_icall.texture;
			if (result_icall == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				// The name passed is "Texture2D" whatever concrete Texture the property returns.
				// MatchSymbol instead uses the runtime type name.
				LuaStatic.addGameObject2Lua(L, result_icall, "Texture2D");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_uvRect(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Conversion to Lua is left to LuaStatic.WriteRectToLua. set_uvRect reads it back with
			// LuaStatic.ReadRectFromLua from slot 2, so both helpers share one layout.
			LuaStatic.WriteRectToLua(L, obj_icall.uvRect);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_uvRect(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Rect value_rarg;
			value_rarg = default(Rect);
			// The default(Rect) assignment is replaced at once; the stored value comes wholly from
			// ReadRectFromLua at slot 2.
			value_rarg = LuaStatic.ReadRectFromLua(L, 2);
			obj_icall.uvRect = value_rarg;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_spriteName(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The sprite name goes out as a Lua string; set_spriteName takes it from slot 2 with
			// lua_tostring.
			LuaDLL.lua_pushstring(L, obj_icall.spriteName);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_spriteName(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string value_rarg;
			value_rarg = LuaDLL.lua_tostring(L, 2);
			obj_icall.spriteName = value_rarg;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isValid(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, obj_icall.isValid);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_size(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// size and defaultSize each have a get_ and a set_ pair that move plain integers.
			LuaDLL.lua_pushinteger(L, obj_icall.size);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_size(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int value_rarg;
			value_rarg = LuaDLL.lua_tointeger(L, 2);
			obj_icall.size = value_rarg;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_defaultSize(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, obj_icall.defaultSize);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_defaultSize(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int value_rarg;
			value_rarg = LuaDLL.lua_tointeger(L, 2);
			obj_icall.defaultSize = value_rarg;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_sprite(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UISpriteData result_icall;
			// Read-only; the sprite data is bound under "UISpriteData", and a null result still
			// yields one value.
			result_icall = obj_icall.sprite;
			if (result_icall == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, result_icall, "UISpriteData");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_replacement(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UIFont result_icall;
			result_icall = obj_icall.replacement;
			if (result_icall == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				// The replacement is bound under the same class name as the receiver.
				LuaStatic.addGameObject2Lua(L, result_icall, "UIFont");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_replacement(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UIFont value_rarg;
			if (!LuaDLL.lua_isnil(L, 2))
			{
				value_rarg = (UIFont)Funcs.GetObj(L, 2);
			}
			else
			{
				value_rarg = null;
			}
			obj_icall.replacement = value_rarg;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isDynamic(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, obj_icall.isDynamic);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_dynamicFont(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Font result_icall;
			result_icall = obj_icall.dynamicFont;
			if (result_icall == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, result_icall, "Font");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_dynamicFont(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Font value_rarg;
			if (!LuaDLL.lua_isnil(L, 2))
			{
				value_rarg = (Font)Funcs.GetObj(L, 2);
			}
			else
			{
				value_rarg = null;
			}
			obj_icall.dynamicFont = value_rarg;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_dynamicFontStyle(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The enum goes to Lua as its underlying integer, and set_dynamicFontStyle casts the
			// integer back. Lua code therefore works with FontStyle's numeric values, not its
			// names.
			LuaDLL.lua_pushinteger(L, (int)obj_icall.dynamicFontStyle);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_dynamicFontStyle(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			FontStyle value_rarg;
			// The cast takes any integer; nothing checks that it names a defined FontStyle member.
			value_rarg = (FontStyle)(LuaDLL.lua_tointeger(L, 2));
			obj_icall.dynamicFontStyle = value_rarg;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int MarkAsChanged(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// MarkAsChanged and UpdateUVRect use only the receiver and push nothing, so they
			// return 0.
			obj_icall.MarkAsChanged();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int UpdateUVRect(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj_icall.UpdateUVRect();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int MatchSymbol(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Arguments sit at slots 2 to 4: MatchSymbol(font, text, 5, 3) passes offset 5 and
			// length 3 to UIFont.MatchSymbol. A non-numeric offset or length becomes 0.
			string sequence_rarg = null;
			sequence_rarg = LuaDLL.lua_tostring(L, 2);
			int offset_rarg = 0;
			offset_rarg = LuaDLL.lua_tointeger(L, 3);
			int length_rarg = 0;
			length_rarg = LuaDLL.lua_tointeger(L, 4);
			BMSymbol result_icall;
			result_icall = obj_icall.MatchSymbol(sequence_rarg, offset_rarg, length_rarg);
			// The binding name defaults to the match's runtime type name, and an optional fifth
			// argument replaces it. lua_isstring is also true for numbers, so a numeric fifth
			// argument is converted and used as the name.
			string className_rarg = result_icall == null ? string.Empty : result_icall.GetType().Name;
			if (LuaDLL.lua_isstring(L, 5))
			{
				className_rarg = LuaDLL.lua_tostring(L, 5);
			}
			// With no match one null value is pushed, so the call still returns a single result.
			if (result_icall == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, result_icall, className_rarg);
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int AddSymbol(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string sequence_rarg = null;
			// Sequence and sprite name come from slots 2 and 3; nothing is pushed back.
			sequence_rarg = LuaDLL.lua_tostring(L, 2);
			string spriteName_rarg = null;
			spriteName_rarg = LuaDLL.lua_tostring(L, 3);
			obj_icall.AddSymbol(sequence_rarg, spriteName_rarg);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int RemoveSymbol(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string sequence_rarg = null;
			sequence_rarg = LuaDLL.lua_tostring(L, 2);
			// Only the sequence at slot 2 is read; the call returns no values.
			obj_icall.RemoveSymbol(sequence_rarg);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int RenameSymbol(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string sequence_rarg = null;
			sequence_rarg = LuaDLL.lua_tostring(L, 2);
			string newName_rarg = null;
			newName_rarg = LuaDLL.lua_tostring(L, 3);
			// Slot 2 holds the existing sequence and slot 3 the new name; nothing is returned to
			// Lua.
			obj_icall.RenameSymbol(sequence_rarg, newName_rarg);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int UsesSprite(IntPtr L)
		{
			UIFont obj_icall = Funcs.GetObj(L, 1) as UIFont;
			if (obj_icall == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string s_rarg = null;
			s_rarg = LuaDLL.lua_tostring(L, 2);
			bool result_icall;
			result_icall = obj_icall.UsesSprite(s_rarg);
			// UsesSprite's answer is the single Lua result.
			LuaDLL.lua_pushboolean(L, result_icall);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CheckIfRelated(IntPtr L)
		{
			// The one static forward here: there is no receiver check, slots 1 and 2 are two
			// fonts, and either may be nil, which passes null to UIFont.CheckIfRelated.
			UIFont a_rarg = null;
			if (!LuaDLL.lua_isnil(L, 1))
			{
				a_rarg = (UIFont)Funcs.GetObj(L, 1);
			}
			else
			{
				a_rarg = null;
			}
			UIFont b_rarg = null;
			if (!LuaDLL.lua_isnil(L, 2))
			{
				b_rarg = (UIFont)Funcs.GetObj(L, 2);
			}
			else
			{
				b_rarg = null;
			}
			bool result_icall;
			result_icall = UIFont.CheckIfRelated(a_rarg, b_rarg);
			LuaDLL.lua_pushboolean(L, result_icall);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// Skips Funcs.GetObj and looks up the userdata address in objs directly. A missing
			// entry counts as nil and pushes true, as does an entry holding null. Unlike the other
			// callbacks, it never raises an error for an unknown receiver.
			IntPtr obj_intptr = LuaDLL.lua_touserdata(L, 1);
			UIFont obj_icall = null;
			object obj_obj;
			if (objs.TryGetValue(obj_intptr.ToInt64(), out obj_obj))
			{
				obj_icall = (UIFont)(obj_obj);
				LuaDLL.lua_pushboolean(L, obj_icall == null);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}


		public static void Register(IntPtr L)
		{
			// A new table t sits on top. Each pushstdcallcfunction and setfield pair stores one
			// callback in t under its Lua name and pops it, so t is the only value left between
			// pairs.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_bmFont));
			LuaDLL.lua_setfield(L, -2, "get_bmFont");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_bmFont));
			LuaDLL.lua_setfield(L, -2, "set_bmFont");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_texWidth));
			LuaDLL.lua_setfield(L, -2, "get_texWidth");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_texWidth));
			LuaDLL.lua_setfield(L, -2, "set_texWidth");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_texHeight));
			LuaDLL.lua_setfield(L, -2, "get_texHeight");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_texHeight));
			LuaDLL.lua_setfield(L, -2, "set_texHeight");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hasSymbols));
			LuaDLL.lua_setfield(L, -2, "get_hasSymbols");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_symbols));
			LuaDLL.lua_setfield(L, -2, "get_symbols");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_atlas));
			LuaDLL.lua_setfield(L, -2, "get_atlas");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_atlas));
			LuaDLL.lua_setfield(L, -2, "set_atlas");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_material));
			LuaDLL.lua_setfield(L, -2, "get_material");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_material));
			LuaDLL.lua_setfield(L, -2, "set_material");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_premultipliedAlphaShader));
			LuaDLL.lua_setfield(L, -2, "get_premultipliedAlphaShader");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_packedFontShader));
			LuaDLL.lua_setfield(L, -2, "get_packedFontShader");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_texture));
			LuaDLL.lua_setfield(L, -2, "get_texture");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_uvRect));
			LuaDLL.lua_setfield(L, -2, "get_uvRect");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_uvRect));
			LuaDLL.lua_setfield(L, -2, "set_uvRect");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_spriteName));
			LuaDLL.lua_setfield(L, -2, "get_spriteName");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_spriteName));
			LuaDLL.lua_setfield(L, -2, "set_spriteName");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isValid));
			LuaDLL.lua_setfield(L, -2, "get_isValid");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_size));
			LuaDLL.lua_setfield(L, -2, "get_size");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_size));
			LuaDLL.lua_setfield(L, -2, "set_size");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_defaultSize));
			LuaDLL.lua_setfield(L, -2, "get_defaultSize");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_defaultSize));
			LuaDLL.lua_setfield(L, -2, "set_defaultSize");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_sprite));
			LuaDLL.lua_setfield(L, -2, "get_sprite");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_replacement));
			LuaDLL.lua_setfield(L, -2, "get_replacement");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_replacement));
			LuaDLL.lua_setfield(L, -2, "set_replacement");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isDynamic));
			LuaDLL.lua_setfield(L, -2, "get_isDynamic");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_dynamicFont));
			LuaDLL.lua_setfield(L, -2, "get_dynamicFont");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_dynamicFont));
			LuaDLL.lua_setfield(L, -2, "set_dynamicFont");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_dynamicFontStyle));
			LuaDLL.lua_setfield(L, -2, "get_dynamicFontStyle");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_dynamicFontStyle));
			LuaDLL.lua_setfield(L, -2, "set_dynamicFontStyle");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(MarkAsChanged));
			LuaDLL.lua_setfield(L, -2, "MarkAsChanged");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdateUVRect));
			LuaDLL.lua_setfield(L, -2, "UpdateUVRect");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(MatchSymbol));
			LuaDLL.lua_setfield(L, -2, "MatchSymbol");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddSymbol));
			LuaDLL.lua_setfield(L, -2, "AddSymbol");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RemoveSymbol));
			LuaDLL.lua_setfield(L, -2, "RemoveSymbol");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RenameSymbol));
			LuaDLL.lua_setfield(L, -2, "RenameSymbol");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UsesSprite));
			LuaDLL.lua_setfield(L, -2, "UsesSprite");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CheckIfRelated));
			LuaDLL.lua_setfield(L, -2, "CheckIfRelated");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			// The "unbind" entry is served by LuaStatic.removeGameObjectFrameCache, not by a
			// UIFont-specific callback.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// t is copied because lua_setglobal pops its value; afterwards t is the global
			// mtUIFont and is still on the stack.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIFont");
			// A second table p gets __index = t, leaving the stack as t, p. setglobal publishes p
			// as mtpUIFont, and the final pop removes t, so Register leaves the stack as it found
			// it. Any value whose metatable is mtpUIFont looks up missing keys in mtUIFont.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIFont");
			LuaDLL.lua_pop(L, 1);
		}

		/// <summary>
		/// Reads globals made elsewhere: mtUIFont comes from Register, and mtpMonoBehaviour has to
		/// exist before this runs.
		/// </summary>
		public static void SetMtLink(IntPtr L)
		{
			// The stack becomes mtUIFont, mtpMonoBehaviour. lua_setmetatable pops the latter and
			// makes it mtUIFont's metatable, so keys missing from mtUIFont are looked up through
			// mtpMonoBehaviour's __index.
			LuaDLL.lua_getglobal(L, "mtUIFont");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);
			// The next table records the name "UIFont" and maps __gc to LuaStatic.GameObjectGC, so
			// collection of the wrapper goes through LuaStatic.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UIFont");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			// The new class table becomes the metatable of the table above, which is published
			// as the global UIFont.
			LuaDLL.lua_newtable(L);
			// The stack is mtUIFont, named table, class table, createcstable. Each pushvalue(-4)
			// copies the next of the three tables, because the stack grows by one with each push.
			// The call is thus createcstable(mtUIFont, named table, class table), and lua_pcall
			// with 0 results pops the function and its arguments.
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// lua_setmetatable pops the class table and applies it to the metatable at -2, which
			// setglobal then pops.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "UIFont");
			// Pops mtUIFont, which has stayed at the bottom since the first getglobal.
			LuaDLL.lua_pop(L, 1);
		}
	}
}
