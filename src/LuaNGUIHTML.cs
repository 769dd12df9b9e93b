/*
 * Exposes an NGUIHTML component's fields and methods to Lua as C functions. Each function reads
 * its arguments from the Lua stack and returns the count of values it pushes back. Instance
 * accessors take the wrapped object at stack index 1 and the new value at index 2. The current*
 * accessors work on NGUIHTML's static fields and read their value at index 1. Register collects
 * the functions into the global table mtNGUIHTML plus a proxy mtpNGUIHTML whose __index points at
 * it. SetMtLink must run afterward, since it fetches mtNGUIHTML, chains it to mtpMonoBehaviour and
 * builds the global NGUIHTML table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
namespace LuaInterface {
public class LuaNGUIHTML {
	
	public LuaNGUIHTML()
	{
	}
	
	/// <summary>
	/// Refers to the same dictionary instance as LuaStatic.objs, not a copy; get_isnil looks
	/// wrapped objects up in it by userdata address.
	/// </summary>
	public static readonly Dictionary<System.Int64, System.Object> objs = LuaStatic.objs;

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_html(System.IntPtr L)
{
	// Funcs.GetObj resolves stack slot 1 to the wrapped object; the as-cast yields null both when
	// nothing is bound and when the object is not an NGUIHTML, and either case takes the error
	// path below.
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		// Every instance accessor shares this error path: traceback receives the message, then
		// lua_error raises a Lua error, and the return after it exists only so the method has a
		// value to give back.
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	LuaDLL.lua_pushstring(L, self.html);
	
	// The return value is the number of results left on the Lua stack: getters give 1, setters
	// give 0.
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_html(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	// Slot 2 holds the new value and slot 1 the object, as in every instance setter here.
	self.html = LuaDLL.lua_tostring(L, 2);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_currentRoot(System.IntPtr L)
{
	// A null root still goes through addGameObject2Lua, with an empty type name, so the function
	// reports one result in both branches.
	if (NGUIHTML.currentRoot == null)
	{
		LuaStatic.addGameObject2Lua(L, null, string.Empty);
	}
	else
	{
		LuaStatic.addGameObject2Lua(L, NGUIHTML.currentRoot, "UIRoot");
	}
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_currentRoot(System.IntPtr L)
{
	// Static setter with no self argument, so the value sits at slot 1; nil clears the static
	// root, and any other value is hard-cast to UIRoot, which throws InvalidCastException if it
	// maps to another type.
	if (!LuaDLL.lua_isnil(L, 1))
	{
		 NGUIHTML.currentRoot = (UIRoot)Funcs.GetObj(L, 1);
	}
	else
	{
		NGUIHTML.currentRoot = null;
	}
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_currentDepth(System.IntPtr L)
{
	LuaDLL.lua_pushinteger(L, NGUIHTML.currentDepth);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_currentDepth(System.IntPtr L)
{
	// lua_tointeger turns a non-numeric argument into 0, so calling this without a number resets
	// the static depth to 0.
	NGUIHTML.currentDepth = LuaDLL.lua_tointeger(L, 1);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_currentLabelOverflow(System.IntPtr L)
{
	// Enums cross into Lua as plain integers, cast in both directions.
	LuaDLL.lua_pushinteger(L, (int)NGUIHTML.currentLabelOverflow);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_currentLabelOverflow(System.IntPtr L)
{
	// The int-to-enum cast has no range check, so for example 7 is stored even if UILabel.Overflow
	// defines no member with that value.
	NGUIHTML.currentLabelOverflow = (UILabel.Overflow)LuaDLL.lua_tointeger(L, 1);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_currentLabelCrispness(System.IntPtr L)
{
	LuaDLL.lua_pushinteger(L, (int)NGUIHTML.currentLabelCrispness);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_currentLabelCrispness(System.IntPtr L)
{
	// Same unchecked integer conversion, into UILabel.Crispness.
	NGUIHTML.currentLabelCrispness = (UILabel.Crispness)LuaDLL.lua_tointeger(L, 1);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_currentDefaultFont(System.IntPtr L)
{
	// Same null handling as get_currentRoot, with "Font" as the type name when a font is set.
	if (NGUIHTML.currentDefaultFont == null)
	{
		LuaStatic.addGameObject2Lua(L, null, string.Empty);
	}
	else
	{
		LuaStatic.addGameObject2Lua(L, NGUIHTML.currentDefaultFont, "Font");
	}
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_currentDefaultFont(System.IntPtr L)
{
	// nil clears the static default font; any other value must map to a Font or the cast throws.
	if (!LuaDLL.lua_isnil(L, 1))
	{
		 NGUIHTML.currentDefaultFont = (Font)Funcs.GetObj(L, 1);
	}
	else
	{
		NGUIHTML.currentDefaultFont = null;
	}
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get__html(System.IntPtr L)
{
	// _html is a field separate from html and is exposed under its own get__html and set__html
	// names.
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	LuaDLL.lua_pushstring(L, self._html);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set__html(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	self._html = LuaDLL.lua_tostring(L, 2);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_maxLineWidth(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	LuaDLL.lua_pushinteger(L, self.maxLineWidth);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_maxLineWidth(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	// Like every integer setter here, a non-numeric slot 2 stores 0.
	self.maxLineWidth = LuaDLL.lua_tointeger(L, 2);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_autoScroll(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	LuaDLL.lua_pushinteger(L, (int)self.autoScroll);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_autoScroll(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	// Same unchecked int-to-enum conversion as the other enum setters, here into
	// NGUIHTML.AutoScrollType.
	self.autoScroll = (NGUIHTML.AutoScrollType)LuaDLL.lua_tointeger(L, 2);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_depth(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	LuaDLL.lua_pushinteger(L, self.depth);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_depth(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	self.depth = LuaDLL.lua_tointeger(L, 2);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_labelOverflow(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	LuaDLL.lua_pushinteger(L, (int)self.labelOverflow);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_labelOverflow(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	self.labelOverflow = (UILabel.Overflow)LuaDLL.lua_tointeger(L, 2);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_labelCrispness(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	LuaDLL.lua_pushinteger(L, (int)self.labelCrispness);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_labelCrispness(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	self.labelCrispness = (UILabel.Crispness)LuaDLL.lua_tointeger(L, 2);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_defaultFont(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	// A null font is passed with an empty type name, a set one with "Font".
	if (self.defaultFont == null)
	{
		LuaStatic.addGameObject2Lua(L, null, string.Empty);
	}
	else
	{
		LuaStatic.addGameObject2Lua(L, self.defaultFont, "Font");
	}
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_defaultFont(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	// nil in slot 2 clears the font; otherwise the hard cast requires slot 2 to map to a Font.
	if (!LuaDLL.lua_isnil(L, 2))
	{
		 self.defaultFont = (Font)Funcs.GetObj(L, 2);
	}
	else
	{
		self.defaultFont = null;
	}
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_height(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	LuaDLL.lua_pushinteger(L, self.height);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_height(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	self.height = LuaDLL.lua_tointeger(L, 2);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_width(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	LuaDLL.lua_pushinteger(L, self.width);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_width(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	self.width = LuaDLL.lua_tointeger(L, 2);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_target(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	// A null target is passed with an empty type name, a set one with "Transform".
	if (self.target == null)
	{
		LuaStatic.addGameObject2Lua(L, null, string.Empty);
	}
	else
	{
		LuaStatic.addGameObject2Lua(L, self.target, "Transform");
	}
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_target(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	// nil in slot 2 clears the target; otherwise slot 2 must map to a Transform or the cast
	// throws.
	if (!LuaDLL.lua_isnil(L, 2))
	{
		 self.target = (Transform)Funcs.GetObj(L, 2);
	}
	else
	{
		self.target = null;
	}
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_forceUpdateNow(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	LuaDLL.lua_pushboolean(L, self.forceUpdateNow);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int set_forceUpdateNow(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	// lua_toboolean follows Lua truthiness: only nil and false give false, so 0 or an empty string
	// set the flag to true.
	self.forceUpdateNow = LuaDLL.lua_toboolean(L, 2);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int ForceHtmlText(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	String text = null;
	// The text from slot 2 is handed straight to NGUIHTML.ForceHtmlText with no check here on what
	// slot 2 holds.
	text = LuaDLL.lua_tostring(L, 2);
	self.ForceHtmlText(text);
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int ForceUpdate(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	// Takes nothing beyond self and pushes nothing, hence the return of 0.
	self.ForceUpdate();
	
	return 0;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int TotlaHeight(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	// TotlaHeight keeps the component's own spelling, and Register exports it under that same
	// name, so Lua scripts must call TotlaHeight.
	System.Int32 o  = self.TotlaHeight();
	LuaDLL.lua_pushinteger(L, o);
	
	return 1;
}
[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int TotalWidth(System.IntPtr L)
{
	NGUIHTML self = Funcs.GetObj(L, 1) as NGUIHTML;
	if (self == null)
	{
		LuaStatic.traceback(L, "nullobj call");
		LuaDLL.lua_error(L);
		return 1;
	}
	System.Int32 o  = self.TotalWidth();
	LuaDLL.lua_pushinteger(L, o);
	
	return 1;
}

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int get_isnil(IntPtr L)
{
	// lua_touserdata gives the raw address of the userdata at slot 1, and that address converted
	// to Int64 is the key into objs.
	System.IntPtr p = LuaDLL.lua_touserdata(L, 1);
	NGUIHTML o = null;
	System.Object outo = null;
	// An address missing from objs counts as nil, so true is pushed; a found entry reports whether
	// the stored object compares equal to null.
	if (objs.TryGetValue(p.ToInt64(), out outo))
	{
		o = (NGUIHTML)outo;
		LuaDLL.lua_pushboolean(L, o == null);
	}
	else
	{
		LuaDLL.lua_pushboolean(L, true);
	}
	
	return 1;
}

/// <summary>
/// Builds the method table with one field per wrapper plus unbind, mapped to
/// LuaStatic.removeGameObjectFrameCache, and leaves the Lua stack as it found it.
/// </summary>
public static void Register(System.IntPtr L)
{
	LuaDLL.lua_newtable(L);
	LuaDLL.lua_pushstdcallcfunction(L, get_html);
	LuaDLL.lua_setfield(L, -2, "get_html");
	LuaDLL.lua_pushstdcallcfunction(L, set_html);
	LuaDLL.lua_setfield(L, -2, "set_html");
	LuaDLL.lua_pushstdcallcfunction(L, get_currentRoot);
	LuaDLL.lua_setfield(L, -2, "get_currentRoot");
	LuaDLL.lua_pushstdcallcfunction(L, set_currentRoot);
	LuaDLL.lua_setfield(L, -2, "set_currentRoot");
	LuaDLL.lua_pushstdcallcfunction(L, get_currentDepth);
	LuaDLL.lua_setfield(L, -2, "get_currentDepth");
	LuaDLL.lua_pushstdcallcfunction(L, set_currentDepth);
	LuaDLL.lua_setfield(L, -2, "set_currentDepth");
	LuaDLL.lua_pushstdcallcfunction(L, get_currentLabelOverflow);
	LuaDLL.lua_setfield(L, -2, "get_currentLabelOverflow");
	LuaDLL.lua_pushstdcallcfunction(L, set_currentLabelOverflow);
	LuaDLL.lua_setfield(L, -2, "set_currentLabelOverflow");
	LuaDLL.lua_pushstdcallcfunction(L, get_currentLabelCrispness);
	LuaDLL.lua_setfield(L, -2, "get_currentLabelCrispness");
	LuaDLL.lua_pushstdcallcfunction(L, set_currentLabelCrispness);
	LuaDLL.lua_setfield(L, -2, "set_currentLabelCrispness");
	LuaDLL.lua_pushstdcallcfunction(L, get_currentDefaultFont);
	LuaDLL.lua_setfield(L, -2, "get_currentDefaultFont");
	LuaDLL.lua_pushstdcallcfunction(L, set_currentDefaultFont);
	LuaDLL.lua_setfield(L, -2, "set_currentDefaultFont");
	LuaDLL.lua_pushstdcallcfunction(L, get__html);
	LuaDLL.lua_setfield(L, -2, "get__html");
	LuaDLL.lua_pushstdcallcfunction(L, set__html);
	LuaDLL.lua_setfield(L, -2, "set__html");
	LuaDLL.lua_pushstdcallcfunction(L, get_maxLineWidth);
	LuaDLL.lua_setfield(L, -2, "get_maxLineWidth");
	LuaDLL.lua_pushstdcallcfunction(L, set_maxLineWidth);
	LuaDLL.lua_setfield(L, -2, "set_maxLineWidth");
	LuaDLL.lua_pushstdcallcfunction(L, get_autoScroll);
	LuaDLL.lua_setfield(L, -2, "get_autoScroll");
	LuaDLL.lua_pushstdcallcfunction(L, set_autoScroll);
	LuaDLL.lua_setfield(L, -2, "set_autoScroll");
	LuaDLL.lua_pushstdcallcfunction(L, get_depth);
	LuaDLL.lua_setfield(L, -2, "get_depth");
	LuaDLL.lua_pushstdcallcfunction(L, set_depth);
	LuaDLL.lua_setfield(L, -2, "set_depth");
	LuaDLL.lua_pushstdcallcfunction(L, get_labelOverflow);
	LuaDLL.lua_setfield(L, -2, "get_labelOverflow");
	LuaDLL.lua_pushstdcallcfunction(L, set_labelOverflow);
	LuaDLL.lua_setfield(L, -2, "set_labelOverflow");
	LuaDLL.lua_pushstdcallcfunction(L, get_labelCrispness);
	LuaDLL.lua_setfield(L, -2, "get_labelCrispness");
	LuaDLL.lua_pushstdcallcfunction(L, set_labelCrispness);
	LuaDLL.lua_setfield(L, -2, "set_labelCrispness");
	LuaDLL.lua_pushstdcallcfunction(L, get_defaultFont);
	LuaDLL.lua_setfield(L, -2, "get_defaultFont");
	LuaDLL.lua_pushstdcallcfunction(L, set_defaultFont);
	LuaDLL.lua_setfield(L, -2, "set_defaultFont");
	LuaDLL.lua_pushstdcallcfunction(L, get_height);
	LuaDLL.lua_setfield(L, -2, "get_height");
	LuaDLL.lua_pushstdcallcfunction(L, set_height);
	LuaDLL.lua_setfield(L, -2, "set_height");
	LuaDLL.lua_pushstdcallcfunction(L, get_width);
	LuaDLL.lua_setfield(L, -2, "get_width");
	LuaDLL.lua_pushstdcallcfunction(L, set_width);
	LuaDLL.lua_setfield(L, -2, "set_width");
	LuaDLL.lua_pushstdcallcfunction(L, get_target);
	LuaDLL.lua_setfield(L, -2, "get_target");
	LuaDLL.lua_pushstdcallcfunction(L, set_target);
	LuaDLL.lua_setfield(L, -2, "set_target");
	LuaDLL.lua_pushstdcallcfunction(L, get_forceUpdateNow);
	LuaDLL.lua_setfield(L, -2, "get_forceUpdateNow");
	LuaDLL.lua_pushstdcallcfunction(L, set_forceUpdateNow);
	LuaDLL.lua_setfield(L, -2, "set_forceUpdateNow");
	LuaDLL.lua_pushstdcallcfunction(L, ForceHtmlText);
	LuaDLL.lua_setfield(L, -2, "ForceHtmlText");
	LuaDLL.lua_pushstdcallcfunction(L, ForceUpdate);
	LuaDLL.lua_setfield(L, -2, "ForceUpdate");
	LuaDLL.lua_pushstdcallcfunction(L, TotlaHeight);
	LuaDLL.lua_setfield(L, -2, "TotlaHeight");
	LuaDLL.lua_pushstdcallcfunction(L, TotalWidth);
	LuaDLL.lua_setfield(L, -2, "TotalWidth");
	LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
	LuaDLL.lua_setfield(L, -2, "get_isnil");
	LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
	LuaDLL.lua_setfield(L, -2, "unbind");
	// setglobal consumes this copy, so the table itself stays on the stack for the proxy built
	// next.
	LuaDLL.lua_pushvalue(L, -1);
	LuaDLL.lua_setglobal(L, "mtNGUIHTML");

	// mtpNGUIHTML is a fresh table whose __index is mtNGUIHTML, so lookups on values that use it
	// fall through to the wrappers.
	LuaDLL.lua_newtable(L);
	LuaDLL.lua_pushvalue(L, -2);
	LuaDLL.lua_setfield(L, -2, "__index");
	LuaDLL.lua_setglobal(L, "mtpNGUIHTML");

	// Pops the method table still at the top, balancing the stack.
	LuaDLL.lua_pop(L, 1);
}

/// <summary>
/// Must run after Register for this type, and for the chain to take effect, after mtpMonoBehaviour
/// exists; a nil global there would leave mtNGUIHTML with no metatable.
/// </summary>
public static void SetMtLink(System.IntPtr L)
{
	LuaDLL.lua_getglobal(L, "mtNGUIHTML");
	LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
	// Pops mtpMonoBehaviour and makes it the metatable of mtNGUIHTML, so names not found in
	// mtNGUIHTML are looked up through its __index.
	LuaDLL.lua_setmetatable(L, -2);

	// This table, holding name and __gc, becomes the global NGUIHTML.
	LuaDLL.lua_newtable(L);
	LuaDLL.lua_pushstring(L, "NGUIHTML");
	LuaDLL.lua_setfield(L, -2, "name");
	LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
	LuaDLL.lua_setfield(L, -2, "__gc");
	// This second table becomes the metatable of the global NGUIHTML after createcstable has been
	// called with it.
	LuaDLL.lua_newtable(L);
	LuaDLL.lua_getglobal(L, "createcstable");
	// With mtNGUIHTML, the named table, the second table and createcstable at -4 to -1, each
	// pushvalue(-4) copies the next one along, so the arguments arrive as mtNGUIHTML, named table,
	// second table.
	LuaDLL.lua_pushvalue(L, -4);
	LuaDLL.lua_pushvalue(L, -4);
	LuaDLL.lua_pushvalue(L, -4);
	// A pcall with 0 results pops the function and its three arguments, leaving the two new tables
	// on top.
	LuaDLL.lua_pcall(L, 3, 0, 0);
	// Pops the second table and sets it as the metatable of the named table beneath it.
	LuaDLL.lua_setmetatable(L, -2);
	LuaDLL.lua_setglobal(L, "NGUIHTML");

	// Pops mtNGUIHTML, the last value left from the first getglobal.
	LuaDLL.lua_pop(L, 1);
}
}
}
