/*
 * Exposes the static text settings and helper methods of NGUIText to a Lua state as native
 * callbacks. Every callback reads its arguments from Lua stack slots starting at 1, forwards them
 * to NGUIText, pushes any result and returns how many values it pushed. The setters write
 * NGUIText's static fields, so a change made from Lua affects every later NGUIText call, whether
 * it comes from Lua or from C#. Register builds a table of all callbacks and publishes it as the
 * globals mtNGUIText and mtpNGUIText. SetMtLink reads mtNGUIText back, so Register must run first
 * on the same state.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;
		public class LuaNGUIText
	{
		public LuaNGUIText()
		{
		}
		/// <summary>
		/// Refers to the same dictionary instance as LuaStatic.objs rather than holding a copy, so
		/// entries added through either name are visible through both.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary< long,object > objs = LuaStatic.objs;
		/// <summary>
		/// Pushes the current bitmap font, or a null object with an empty class name when none is
		/// set, and reports one return value. The class name "UIFont" tells the wrapper how to
		/// label the pushed object for Lua.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_bitmapFont(IntPtr L)
		{
			if( NGUIText.bitmapFont == null )
			{
				LuaStatic.addGameObject2Lua( L ,null,string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua( L , NGUIText.bitmapFont, "UIFont" );
			}
			return 1;
		}
		/// <summary>
		/// A Lua nil clears the font. Any other value is fetched with Funcs.GetObj and cast to
		/// UIFont, so a value that is not a UIFont throws an InvalidCastException. The setter
		/// pushes nothing and reports zero results.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_bitmapFont(IntPtr L)
		{
			if( !LuaDLL.lua_isnil( L, 1 ) )
			{
				NGUIText.bitmapFont=(UIFont)Funcs.GetObj( L , 1 ) ;
			}
			else
			{
				NGUIText.bitmapFont = null;
			}
			return 0;
		}
		/// <summary>
		/// Same null handling as get_bitmapFont, but the object is labelled "Font" for Lua.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_dynamicFont(IntPtr L)
		{
			if( NGUIText.dynamicFont == null )
			{
				LuaStatic.addGameObject2Lua( L ,null,string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua( L , NGUIText.dynamicFont, "Font" );
			}
			return 1;
		}
		/// <summary>
		/// A nil argument clears the dynamic font. Otherwise the object in slot 1 must be a
		/// UnityEngine.Font, or the cast throws.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_dynamicFont(IntPtr L)
		{
			if( !LuaDLL.lua_isnil( L, 1 ) )
			{
				NGUIText.dynamicFont=(UnityEngine.Font)Funcs.GetObj( L , 1 ) ;
			}
			else
			{
				NGUIText.dynamicFont = null;
			}
			return 0;
		}
		/// <summary>
		/// Pushes the shared glyph as a "GlyphInfo" object. When no glyph is set, a null object is
		/// pushed instead.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_glyph(IntPtr L)
		{
			if( NGUIText.glyph == null )
			{
				LuaStatic.addGameObject2Lua( L ,null,string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua( L , NGUIText.glyph, "GlyphInfo" );
			}
			return 1;
		}
		/// <summary>
		/// The explicit cast to NGUIText.GlyphInfo fails for any object of another type. Nil stores
		/// null.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_glyph(IntPtr L)
		{
			if( !LuaDLL.lua_isnil( L, 1 ) )
			{
				NGUIText.glyph=(NGUIText.GlyphInfo)Funcs.GetObj( L , 1 ) ;
			}
			else
			{
				NGUIText.glyph = null;
			}
			return 0;
		}
		/// <summary>
		/// Integer fields go to Lua as Lua integers, and the method returns 1 because exactly one
		/// value was pushed.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_fontSize(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L,NGUIText.fontSize);
			return 1;
		}
		/// <summary>
		/// Reads slot 1 with no type check, so a non-numeric argument is converted by lua_tointeger
		/// and not rejected.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_fontSize(IntPtr L)
		{
			NGUIText.fontSize=LuaDLL.lua_tointeger( L , 1 );
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_fontScale(IntPtr L)
		{
			LuaDLL.lua_pushnumber(L,NGUIText.fontScale);
			return 1;
		}
		/// <summary>
		/// Lua numbers are doubles and are narrowed to float here. For example, 0.1 is stored as
		/// about 0.100000001, so reading it back through get_fontScale can give a slightly
		/// different number.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_fontScale(IntPtr L)
		{
			NGUIText.fontScale=(float)LuaDLL.lua_tonumber( L , 1 );
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_pixelDensity(IntPtr L)
		{
			LuaDLL.lua_pushnumber(L,NGUIText.pixelDensity);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_pixelDensity(IntPtr L)
		{
			NGUIText.pixelDensity=(float)LuaDLL.lua_tonumber( L , 1 );
			return 0;
		}
		/// <summary>
		/// The enum travels to Lua as its underlying integer value, so Lua scripts compare against
		/// numbers, not names.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_fontStyle(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L,(int)NGUIText.fontStyle);
			return 1;
		}
		/// <summary>
		/// C# allows any integer to be cast to an enum, so whatever integer arrives in slot 1 is
		/// stored, even one with no matching FontStyle member.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_fontStyle(IntPtr L)
		{
			NGUIText.fontStyle=(UnityEngine.FontStyle)LuaDLL.lua_tointeger( L , 1 );
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_alignment(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L,(int)NGUIText.alignment);
			return 1;
		}
		/// <summary>
		/// Same integer-to-enum conversion as set_fontStyle, with no range check.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_alignment(IntPtr L)
		{
			NGUIText.alignment=(NGUIText.Alignment)LuaDLL.lua_tointeger( L , 1 );
			return 0;
		}
		/// <summary>
		/// Color is a struct and can never be null, so there is no nil branch. The value is pushed
		/// through the same wrapper as objects, with the label "Color".
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_tint(IntPtr L)
		{
			LuaStatic.addGameObject2Lua( L , NGUIText.tint, "Color");
			return 1;
		}
		/// <summary>
		/// A nil argument resets the tint to new Color(), which is all zeros: black with zero
		/// alpha. A non-nil value must be a boxed Color, or the unboxing cast throws.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_tint(IntPtr L)
		{
			if( !LuaDLL.lua_isnil( L, 1 ) )
			{
				NGUIText.tint=(UnityEngine.Color)Funcs.GetObj( L , 1 ) ;
			}
			else
			{
				UnityEngine.Color PDD_ = new UnityEngine.Color();
				NGUIText.tint = PDD_;
			}
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_rectWidth(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L,NGUIText.rectWidth);
			return 1;
		}
		/// <summary>
		/// Width, height and maxLines share the plain integer get/set pattern, and none of them is
		/// range-checked here.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_rectWidth(IntPtr L)
		{
			NGUIText.rectWidth=LuaDLL.lua_tointeger( L , 1 );
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_rectHeight(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L,NGUIText.rectHeight);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_rectHeight(IntPtr L)
		{
			NGUIText.rectHeight=LuaDLL.lua_tointeger( L , 1 );
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_maxLines(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L,NGUIText.maxLines);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_maxLines(IntPtr L)
		{
			NGUIText.maxLines=LuaDLL.lua_tointeger( L , 1 );
			return 0;
		}
		/// <summary>
		/// Booleans are pushed as Lua booleans, not as numbers.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_gradient(IntPtr L)
		{
			LuaDLL.lua_pushboolean(L,NGUIText.gradient);
			return 1;
		}
		/// <summary>
		/// lua_toboolean follows Lua truthiness: only nil and false give false. Passing 0 from Lua
		/// therefore turns the gradient on.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_gradient(IntPtr L)
		{
			NGUIText.gradient=LuaDLL.lua_toboolean( L , 1 ) ;
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_gradientBottom(IntPtr L)
		{
			LuaStatic.addGameObject2Lua( L , NGUIText.gradientBottom, "Color");
			return 1;
		}
		/// <summary>
		/// Nil resets the bottom gradient colour to all zeros, exactly as set_tint does.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_gradientBottom(IntPtr L)
		{
			if( !LuaDLL.lua_isnil( L, 1 ) )
			{
				NGUIText.gradientBottom=(UnityEngine.Color)Funcs.GetObj( L , 1 ) ;
			}
			else
			{
				UnityEngine.Color PDD_ = new UnityEngine.Color();
				NGUIText.gradientBottom = PDD_;
			}
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_gradientTop(IntPtr L)
		{
			LuaStatic.addGameObject2Lua( L , NGUIText.gradientTop, "Color");
			return 1;
		}
		/// <summary>
		/// Same nil-to-zero Color rule as set_gradientBottom, applied to the top colour.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_gradientTop(IntPtr L)
		{
			if( !LuaDLL.lua_isnil( L, 1 ) )
			{
				NGUIText.gradientTop=(UnityEngine.Color)Funcs.GetObj( L , 1 ) ;
			}
			else
			{
				UnityEngine.Color PDD_ = new UnityEngine.Color();
				NGUIText.gradientTop = PDD_;
			}
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_encoding(IntPtr L)
		{
			LuaDLL.lua_pushboolean(L,NGUIText.encoding);
			return 1;
		}
		/// <summary>
		/// Any value other than nil or false enables encoding, which is the same truthiness rule as
		/// set_gradient.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_encoding(IntPtr L)
		{
			NGUIText.encoding=LuaDLL.lua_toboolean( L , 1 ) ;
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_spacingX(IntPtr L)
		{
			LuaDLL.lua_pushnumber(L,NGUIText.spacingX);
			return 1;
		}
		/// <summary>
		/// Spacing values are narrowed from double to float in the same way as fontScale.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_spacingX(IntPtr L)
		{
			NGUIText.spacingX=(float)LuaDLL.lua_tonumber( L , 1 );
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_spacingY(IntPtr L)
		{
			LuaDLL.lua_pushnumber(L,NGUIText.spacingY);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_spacingY(IntPtr L)
		{
			NGUIText.spacingY=(float)LuaDLL.lua_tonumber( L , 1 );
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_premultiply(IntPtr L)
		{
			LuaDLL.lua_pushboolean(L,NGUIText.premultiply);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_premultiply(IntPtr L)
		{
			NGUIText.premultiply=LuaDLL.lua_toboolean( L , 1 ) ;
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_symbolStyle(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L,(int)NGUIText.symbolStyle);
			return 1;
		}
		/// <summary>
		/// Stores the integer as a SymbolStyle value with no range check.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_symbolStyle(IntPtr L)
		{
			NGUIText.symbolStyle=(NGUIText.SymbolStyle)LuaDLL.lua_tointeger( L , 1 );
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_finalSize(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L,NGUIText.finalSize);
			return 1;
		}
		/// <summary>
		/// The final* and baseline fields are plain read/write fields here. Nothing in this class
		/// recomputes them after a write.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_finalSize(IntPtr L)
		{
			NGUIText.finalSize=LuaDLL.lua_tointeger( L , 1 );
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_finalSpacingX(IntPtr L)
		{
			LuaDLL.lua_pushnumber(L,NGUIText.finalSpacingX);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_finalSpacingX(IntPtr L)
		{
			NGUIText.finalSpacingX=(float)LuaDLL.lua_tonumber( L , 1 );
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_finalLineHeight(IntPtr L)
		{
			LuaDLL.lua_pushnumber(L,NGUIText.finalLineHeight);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_finalLineHeight(IntPtr L)
		{
			NGUIText.finalLineHeight=(float)LuaDLL.lua_tonumber( L , 1 );
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_baseline(IntPtr L)
		{
			LuaDLL.lua_pushnumber(L,NGUIText.baseline);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_baseline(IntPtr L)
		{
			NGUIText.baseline=(float)LuaDLL.lua_tonumber( L , 1 );
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_useSymbols(IntPtr L)
		{
			LuaDLL.lua_pushboolean(L,NGUIText.useSymbols);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_useSymbols(IntPtr L)
		{
			NGUIText.useSymbols=LuaDLL.lua_toboolean( L , 1 ) ;
			return 0;
		}
		/// <summary>
		/// Calls the parameterless NGUIText.Update. This overload and the boolean overload are
		/// registered under separate keys, Update and Update_2, because a Lua table can hold only
		/// one value per name.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Update(IntPtr L)
		{
			NGUIText.Update();
			return 0;
		}
		/// <summary>
		/// Forwards slot 1 as the boolean argument of NGUIText.Update. Lua truthiness applies, so
		/// an absent argument (nil) passes false.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Update_2(IntPtr L)
		{
			System.Boolean p1= false;
			p1=LuaDLL.lua_toboolean( L , 1 );
			NGUIText.Update( p1 );
			return 0;
		}
		/// <summary>
		/// Passes the string in slot 1 to NGUIText.Prepare and returns nothing to Lua.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Prepare(IntPtr L)
		{
			System.String p1 = null;
			p1=LuaDLL.lua_tostring( L , 1 );
			NGUIText.Prepare( p1 );
			return 0;
		}
		/// <summary>
		/// Arguments are the text, then two integers. An optional fourth argument overrides the
		/// class name used to label the result for Lua.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetSymbol(IntPtr L)
		{
			System.String p1 = null;
			p1=LuaDLL.lua_tostring( L , 1 );
			System.Int32 p2= 0;
			p2=LuaDLL.lua_tointeger( L , 2 );
			System.Int32 p3= 0;
			p3=LuaDLL.lua_tointeger( L , 3 );
			BMSymbol ret = NGUIText.GetSymbol( p1,  p2,  p3 );
			// The default label is the runtime type name of the returned symbol. A null result
			// gets an empty name.
			System.String clsName = ret == null ? string.Empty : ret.GetType().Name;
			// lua_isstring is also true for numbers, so a numeric fourth argument is converted to
			// its string form and used as the label.
			if(LuaDLL.lua_isstring(L, 4))
				clsName = LuaDLL.lua_tostring(L, 4);
			// A null symbol is pushed as a null object with no class name, whatever label was
			// requested. One value is returned either way.
			if( ret == null )
			{
				LuaStatic.addGameObject2Lua( L ,null,string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua( L , ret, clsName );
			}
			return 1;
		}
		/// <summary>
		/// Takes two integers from slots 1 and 2 and returns the glyph width as a Lua number,
		/// widened from float.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetGlyphWidth(IntPtr L)
		{
			System.Int32 p1= 0;
			p1=LuaDLL.lua_tointeger( L , 1 );
			System.Int32 p2= 0;
			p2=LuaDLL.lua_tointeger( L , 2 );
			System.Single xPDD_ = 0;
			xPDD_ = NGUIText.GetGlyphWidth( p1, p2 );
			LuaDLL.lua_pushnumber(L,xPDD_);
			return 1;
		}
		/// <summary>
		/// Works like GetSymbol, with the optional label override in slot 3.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetGlyph(IntPtr L)
		{
			System.Int32 p1= 0;
			p1=LuaDLL.lua_tointeger( L , 1 );
			System.Int32 p2= 0;
			p2=LuaDLL.lua_tointeger( L , 2 );
			NGUIText.GlyphInfo ret = NGUIText.GetGlyph( p1,  p2 );
			System.String clsName = ret == null ? string.Empty : ret.GetType().Name;
			if(LuaDLL.lua_isstring(L, 3))
				clsName = LuaDLL.lua_tostring(L, 3);
			if( ret == null )
			{
				LuaStatic.addGameObject2Lua( L ,null,string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua( L , ret, clsName );
			}
			return 1;
		}
		/// <summary>
		/// Reads a string and an integer index, then returns the float result as a Lua number.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ParseAlpha(IntPtr L)
		{
			System.String p1 = null;
			p1=LuaDLL.lua_tostring( L , 1 );
			System.Int32 p2= 0;
			p2=LuaDLL.lua_tointeger( L , 2 );
			System.Single xPDD_ = 0;
			xPDD_ = NGUIText.ParseAlpha( p1, p2 );
			LuaDLL.lua_pushnumber(L,xPDD_);
			return 1;
		}
		/// <summary>
		/// Color is a struct, so there is no null branch. The default label is "Color", and an
		/// optional third argument replaces it.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ParseColor(IntPtr L)
		{
			System.String p1 = null;
			p1=LuaDLL.lua_tostring( L , 1 );
			System.Int32 p2= 0;
			p2=LuaDLL.lua_tointeger( L , 2 );
			UnityEngine.Color ret = NGUIText.ParseColor( p1,  p2 );
			// GetType() on a struct boxes it, and the name it yields is always that of
			// UnityEngine.Color.
			System.String clsName = ret.GetType().Name;
			if(LuaDLL.lua_isstring(L, 3))
				clsName = LuaDLL.lua_tostring(L, 3);
			LuaStatic.addGameObject2Lua( L , ret,clsName );
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ParseColor24(IntPtr L)
		{
			System.String p1 = null;
			p1=LuaDLL.lua_tostring( L , 1 );
			System.Int32 p2= 0;
			p2=LuaDLL.lua_tointeger( L , 2 );
			// Same calling pattern as ParseColor, forwarded to ParseColor24.
			UnityEngine.Color ret = NGUIText.ParseColor24( p1,  p2 );
			System.String clsName = ret.GetType().Name;
			if(LuaDLL.lua_isstring(L, 3))
				clsName = LuaDLL.lua_tostring(L, 3);
			LuaStatic.addGameObject2Lua( L , ret,clsName );
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ParseColor32(IntPtr L)
		{
			System.String p1 = null;
			p1=LuaDLL.lua_tostring( L , 1 );
			System.Int32 p2= 0;
			p2=LuaDLL.lua_tointeger( L , 2 );
			// Same calling pattern as ParseColor, forwarded to ParseColor32.
			UnityEngine.Color ret = NGUIText.ParseColor32( p1,  p2 );
			System.String clsName = ret.GetType().Name;
			if(LuaDLL.lua_isstring(L, 3))
				clsName = LuaDLL.lua_tostring(L, 3);
			LuaStatic.addGameObject2Lua( L , ret,clsName );
			return 1;
		}
		/// <summary>
		/// Returns the string that NGUIText.EncodeColor produces for the colour in slot 1.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int EncodeColor(IntPtr L)
		{
			UnityEngine.Color p1 ;
			System.String ret;
			// The initial value is overwritten in both branches below, so it only satisfies
			// definite assignment.
			UnityEngine.Color oktemp = new UnityEngine.Color() ;
			p1=oktemp;
			// Nil encodes an all-zero colour. A non-Color object in slot 1 makes the unboxing cast
			// throw.
			if( !LuaDLL.lua_isnil( L, 1 ) )
			{
				p1=(UnityEngine.Color)Funcs.GetObj( L , 1 ) ;
			}
			else
			{
				UnityEngine.Color PDD_ = new UnityEngine.Color();
				p1 = PDD_;
			}
			ret = NGUIText.EncodeColor( p1 );
			LuaDLL.lua_pushstring(L,ret);
			return 1;
		}
		/// <summary>
		/// The number in slot 1 is narrowed to float before encoding, and the resulting string is
		/// pushed.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int EncodeAlpha(IntPtr L)
		{
			System.Single p1= 0;
			p1=(float)LuaDLL.lua_tonumber( L , 1 );
			System.String ret;
			ret = NGUIText.EncodeAlpha( p1 );
			LuaDLL.lua_pushstring(L,ret);
			return 1;
		}
		/// <summary>
		/// Same nil and cast rules as EncodeColor, forwarded to EncodeColor24.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int EncodeColor24(IntPtr L)
		{
			UnityEngine.Color p1 ;
			System.String ret;
			UnityEngine.Color oktemp = new UnityEngine.Color() ;
			p1=oktemp;
			if( !LuaDLL.lua_isnil( L, 1 ) )
			{
				p1=(UnityEngine.Color)Funcs.GetObj( L , 1 ) ;
			}
			else
			{
				UnityEngine.Color PDD_ = new UnityEngine.Color();
				p1 = PDD_;
			}
			ret = NGUIText.EncodeColor24( p1 );
			LuaDLL.lua_pushstring(L,ret);
			return 1;
		}
		/// <summary>
		/// Same nil and cast rules as EncodeColor, forwarded to EncodeColor32.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int EncodeColor32(IntPtr L)
		{
			UnityEngine.Color p1 ;
			System.String ret;
			UnityEngine.Color oktemp = new UnityEngine.Color() ;
			p1=oktemp;
			if( !LuaDLL.lua_isnil( L, 1 ) )
			{
				p1=(UnityEngine.Color)Funcs.GetObj( L , 1 ) ;
			}
			else
			{
				UnityEngine.Color PDD_ = new UnityEngine.Color();
				p1 = PDD_;
			}
			ret = NGUIText.EncodeColor32( p1 );
			LuaDLL.lua_pushstring(L,ret);
			return 1;
		}
		/// <summary>
		/// Passes the text in slot 1 through NGUIText.StripSymbols and pushes the returned string.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int StripSymbols(IntPtr L)
		{
			System.String p1 = null;
			p1=LuaDLL.lua_tostring( L , 1 );
			System.String ret;
			ret = NGUIText.StripSymbols( p1 );
			LuaDLL.lua_pushstring(L,ret);
			return 1;
		}
		/// <summary>
		/// The Vector2 result is written by LuaStatic.WriteVector2ToLua as one Lua value, which is
		/// why the method returns 1.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CalculatePrintedSize(IntPtr L)
		{
			System.String p1 = null;
			p1=LuaDLL.lua_tostring( L , 1 );
			UnityEngine.Vector2 ret = NGUIText.CalculatePrintedSize( p1 );
			LuaStatic.WriteVector2ToLua( L , ret );
			return 1;
		}
		/// <summary>
		/// Pushes the integer offset computed for the text in slot 1.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CalculateOffsetToFit(IntPtr L)
		{
			System.String p1 = null;
			p1=LuaDLL.lua_tostring( L , 1 );
			System.Int32 ret = NGUIText.CalculateOffsetToFit( p1 );
			LuaDLL.lua_pushinteger(L,ret);
			return 1;
		}
		/// <summary>
		/// Pushes the string NGUIText returns for the text in slot 1.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetEndOfLineThatFits(IntPtr L)
		{
			System.String p1 = null;
			p1=LuaDLL.lua_tostring( L , 1 );
			System.String ret = NGUIText.GetEndOfLineThatFits( p1 );
			LuaDLL.lua_pushstring(L,ret);
			return 1;
		}
		/// <summary>
		/// Builds one table that maps each callback's name to its function, then publishes it. The
		/// stack is left as it was found.
		/// </summary>
		public static void Register(IntPtr L)
		{
			// The new table stays at index -1 while functions are pushed on top of it, so each
			// lua_setfield with index -2 stores a function into this table and pops it.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_bitmapFont ));
			LuaDLL.lua_setfield(L, -2, "get_bitmapFont");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_bitmapFont ));
			LuaDLL.lua_setfield(L, -2, "set_bitmapFont");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_dynamicFont ));
			LuaDLL.lua_setfield(L, -2, "get_dynamicFont");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_dynamicFont ));
			LuaDLL.lua_setfield(L, -2, "set_dynamicFont");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_glyph ));
			LuaDLL.lua_setfield(L, -2, "get_glyph");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_glyph ));
			LuaDLL.lua_setfield(L, -2, "set_glyph");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_fontSize ));
			LuaDLL.lua_setfield(L, -2, "get_fontSize");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_fontSize ));
			LuaDLL.lua_setfield(L, -2, "set_fontSize");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_fontScale ));
			LuaDLL.lua_setfield(L, -2, "get_fontScale");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_fontScale ));
			LuaDLL.lua_setfield(L, -2, "set_fontScale");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_pixelDensity ));
			LuaDLL.lua_setfield(L, -2, "get_pixelDensity");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_pixelDensity ));
			LuaDLL.lua_setfield(L, -2, "set_pixelDensity");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_fontStyle ));
			LuaDLL.lua_setfield(L, -2, "get_fontStyle");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_fontStyle ));
			LuaDLL.lua_setfield(L, -2, "set_fontStyle");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_alignment ));
			LuaDLL.lua_setfield(L, -2, "get_alignment");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_alignment ));
			LuaDLL.lua_setfield(L, -2, "set_alignment");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_tint ));
			LuaDLL.lua_setfield(L, -2, "get_tint");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_tint ));
			LuaDLL.lua_setfield(L, -2, "set_tint");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_rectWidth ));
			LuaDLL.lua_setfield(L, -2, "get_rectWidth");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_rectWidth ));
			LuaDLL.lua_setfield(L, -2, "set_rectWidth");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_rectHeight ));
			LuaDLL.lua_setfield(L, -2, "get_rectHeight");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_rectHeight ));
			LuaDLL.lua_setfield(L, -2, "set_rectHeight");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_maxLines ));
			LuaDLL.lua_setfield(L, -2, "get_maxLines");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_maxLines ));
			LuaDLL.lua_setfield(L, -2, "set_maxLines");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_gradient ));
			LuaDLL.lua_setfield(L, -2, "get_gradient");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_gradient ));
			LuaDLL.lua_setfield(L, -2, "set_gradient");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_gradientBottom ));
			LuaDLL.lua_setfield(L, -2, "get_gradientBottom");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_gradientBottom ));
			LuaDLL.lua_setfield(L, -2, "set_gradientBottom");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_gradientTop ));
			LuaDLL.lua_setfield(L, -2, "get_gradientTop");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_gradientTop ));
			LuaDLL.lua_setfield(L, -2, "set_gradientTop");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_encoding ));
			LuaDLL.lua_setfield(L, -2, "get_encoding");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_encoding ));
			LuaDLL.lua_setfield(L, -2, "set_encoding");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_spacingX ));
			LuaDLL.lua_setfield(L, -2, "get_spacingX");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_spacingX ));
			LuaDLL.lua_setfield(L, -2, "set_spacingX");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_spacingY ));
			LuaDLL.lua_setfield(L, -2, "get_spacingY");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_spacingY ));
			LuaDLL.lua_setfield(L, -2, "set_spacingY");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_premultiply ));
			LuaDLL.lua_setfield(L, -2, "get_premultiply");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_premultiply ));
			LuaDLL.lua_setfield(L, -2, "set_premultiply");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_symbolStyle ));
			LuaDLL.lua_setfield(L, -2, "get_symbolStyle");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_symbolStyle ));
			LuaDLL.lua_setfield(L, -2, "set_symbolStyle");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_finalSize ));
			LuaDLL.lua_setfield(L, -2, "get_finalSize");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_finalSize ));
			LuaDLL.lua_setfield(L, -2, "set_finalSize");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_finalSpacingX ));
			LuaDLL.lua_setfield(L, -2, "get_finalSpacingX");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_finalSpacingX ));
			LuaDLL.lua_setfield(L, -2, "set_finalSpacingX");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_finalLineHeight ));
			LuaDLL.lua_setfield(L, -2, "get_finalLineHeight");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_finalLineHeight ));
			LuaDLL.lua_setfield(L, -2, "set_finalLineHeight");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_baseline ));
			LuaDLL.lua_setfield(L, -2, "get_baseline");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_baseline ));
			LuaDLL.lua_setfield(L, -2, "set_baseline");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.get_useSymbols ));
			LuaDLL.lua_setfield(L, -2, "get_useSymbols");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction( LuaNGUIText.set_useSymbols ));
			LuaDLL.lua_setfield(L, -2, "set_useSymbols");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.Update));
			LuaDLL.lua_setfield(L, -2, "Update");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.Update_2));
			LuaDLL.lua_setfield(L, -2, "Update_2");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.Prepare));
			LuaDLL.lua_setfield(L, -2, "Prepare");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.GetSymbol));
			LuaDLL.lua_setfield(L, -2, "GetSymbol");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.GetGlyphWidth));
			LuaDLL.lua_setfield(L, -2, "GetGlyphWidth");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.GetGlyph));
			LuaDLL.lua_setfield(L, -2, "GetGlyph");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.ParseAlpha));
			LuaDLL.lua_setfield(L, -2, "ParseAlpha");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.ParseColor));
			LuaDLL.lua_setfield(L, -2, "ParseColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.ParseColor24));
			LuaDLL.lua_setfield(L, -2, "ParseColor24");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.ParseColor32));
			LuaDLL.lua_setfield(L, -2, "ParseColor32");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.EncodeColor));
			LuaDLL.lua_setfield(L, -2, "EncodeColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.EncodeAlpha));
			LuaDLL.lua_setfield(L, -2, "EncodeAlpha");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.EncodeColor24));
			LuaDLL.lua_setfield(L, -2, "EncodeColor24");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.EncodeColor32));
			LuaDLL.lua_setfield(L, -2, "EncodeColor32");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.StripSymbols));
			LuaDLL.lua_setfield(L, -2, "StripSymbols");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.CalculatePrintedSize));
			LuaDLL.lua_setfield(L, -2, "CalculatePrintedSize");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.CalculateOffsetToFit));
			LuaDLL.lua_setfield(L, -2, "CalculateOffsetToFit");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaNGUIText.GetEndOfLineThatFits));
			LuaDLL.lua_setfield(L, -2, "GetEndOfLineThatFits");
			// The key "unbind" maps to a LuaStatic helper, not to an NGUIText member.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// The table is duplicated because lua_setglobal pops its value, and the original copy
			// is still needed for the __index table below.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtNGUIText");
			// Creates a second table whose __index is the function table, so indexing that table
			// falls back to the callbacks. It is stored as mtpNGUIText.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpNGUIText");
			// Pops the original function table, so Register leaves the stack with the same height
			// it started with.
			LuaDLL.lua_pop(L,1);
		}
		/// <summary>
		/// Builds the NGUIText global from the function table saved by Register. mtNGUIText must
		/// already exist, because this method reads it back first.
		/// </summary>
		public static void SetMtLink(IntPtr L)
		{
			// Stack after this line: function table. The next table (meta) gets a name field and a
			// __gc handler that points to LuaStatic.GameObjectGC.
			LuaDLL.lua_getglobal(L,"mtNGUIText");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L,"NGUIText");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			// Stack at this point: function table, meta, a fresh empty table, and then the
			// createcstable global.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L,"createcstable");
			// Each pushvalue with index -4 copies a value that sits deeper in the stack as it
			// grows. Together the three pushes place the function table, meta and the fresh table,
			// in that order, as the arguments to createcstable.
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			// Calls createcstable with those three arguments and keeps no results, which leaves
			// the function table, meta and the fresh table on the stack.
			LuaDLL.lua_pcall(L,3,0,0);
			// The fresh table becomes the metatable of meta, and the fresh table is popped.
			LuaDLL.lua_setmetatable(L,-2);
			// Publishes meta as the global NGUIText.
			LuaDLL.lua_setglobal(L,"NGUIText");
			// Pops the function table that lua_getglobal pushed at the start, restoring the
			// caller's stack.
			LuaDLL.lua_pop(L,1);
		}
	}
}
