/*
 * Exposes a scroll view component's members to Lua scripts as static C callbacks that read
 * arguments from the Lua stack and push results back. Each per-instance callback except get_isnil
 * takes the target at stack index 1 and resolves it through Funcs.GetObj. It raises a Lua error
 * when that yields no UIScrollView, and otherwise reads further arguments from index 2 onward.
 * Getters and value-returning methods push one result and return 1, while setters and void methods
 * return 0. Register must run first: it gathers the callbacks into a method table published as the
 * global mtUIScrollView, plus a wrapper published as mtpUIScrollView whose __index points at it.
 * SetMtLink then chains that method table to mtpMonoBehaviour and builds the global UIScrollView
 * table through the Lua function createcstable.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
namespace LuaInterface {
/// <summary>
/// Holds no instance state. All members are static and the constructor does nothing, so the class
/// only groups the callbacks and the two registration steps.
/// </summary>
public class LuaUIScrollView {
    public LuaUIScrollView(){}
    /// <summary>
    /// Refers to the same dictionary object as LuaStatic.objs rather than a copy, so entries added
    /// or removed through LuaStatic are what get_isnil sees. Keys are userdata pointer values
    /// widened to long.
    /// </summary>
    public static readonly Dictionary<long,object> objs = LuaStatic.objs;
	/// <summary>
	/// Pattern shared by the instance callbacks: the value at index 1 goes through GetObj and an
	/// as-cast, so a missing object and an object of another type both end in the same nullobj
	/// traceback and Lua error. The return 1 after lua_error only matters if lua_error hands
	/// control back. A null panel is still pushed through addGameObject2Lua, with no type name, so
	/// Lua gets one value either way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_panel(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if ( o.panel == null) {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else {
            LuaStatic.addGameObject2Lua(L, o.panel, "UIPanel");
        }
        return 1;    
    }
    /// <summary>
    /// Only a getter is registered for isDragging, as for the canMove and shouldMove flags below,
    /// so scripts can read these flags but not set them.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_isDragging(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushboolean(L, o.isDragging);
        return 1;    
    }
    /// <summary>
    /// Bounds is a struct, so addGameObject2Lua receives a boxed copy taken at this call, tagged
    /// with the type name Bounds.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_bounds(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaStatic.addGameObject2Lua(L, o.bounds, "Bounds");
        return 1;        
    }
    /// <summary>
    /// The result reaches Lua as a true boolean, not as a number, so scripts can test it directly
    /// in conditions.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_canMoveHorizontally(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushboolean(L, o.canMoveHorizontally);
        return 1;    
    }
    /// <summary>
    /// Vertical counterpart of get_canMoveHorizontally, with the same null-object handling and a
    /// single boolean result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_canMoveVertically(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushboolean(L, o.canMoveVertically);
        return 1;    
    }
    /// <summary>
    /// Read-only from Lua like the canMove flags. The value is whatever the component reports at
    /// the moment of the call.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_shouldMoveHorizontally(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushboolean(L, o.shouldMoveHorizontally);
        return 1;    
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_shouldMoveVertically(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushboolean(L, o.shouldMoveVertically);
        return 1;    
    }
    /// <summary>
    /// The Vector3 goes out through LuaStatic.WriteVector3ToLua. set_currentMomentum reads its
    /// argument with the matching ReadVector3FromLua helper.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_currentMomentum(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
         LuaStatic.WriteVector3ToLua(L, o.currentMomentum);
        return 1;        
    }
    /// <summary>
    /// Argument 2 holds the new momentum. The zero vector built first is overwritten by
    /// ReadVector3FromLua before use, so only the Lua-side value is stored. The callback returns 0
    /// because a setter leaves no result for Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_currentMomentum(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        UnityEngine.Vector3 k;
		k = new UnityEngine.Vector3();
        
        k = LuaStatic.ReadVector3FromLua(L,2);
        o.currentMomentum = k;
        return 0;
    }

    /// <summary>
    /// Static property: no object is read from the stack and any arguments are ignored. The result
    /// is a new Lua table indexed from 1, built from UIScrollView.list, and null entries go through
    /// the same helper with no type name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_list(System.IntPtr L) {
        int k = 0;
        LuaDLL.lua_newtable(L);
        foreach (var it in UIScrollView.list) 
        {
            if (it == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, it, "UIScrollView");
            }
            // Stack trace for one element. After the helper's push the stack is [table, obj].
            // Pushing k gives [table, obj, k], lua_insert(-2) turns this into [table, k, obj], and
            // lua_settable(-3) stores table[k] = obj and pops both. With three entries the keys
            // are 1, 2 and 3, because k is incremented before use.
            ++k;
            LuaDLL.lua_pushnumber(L, k);
            LuaDLL.lua_insert(L, -2);
            LuaDLL.lua_settable(L, -3);
        }

        return 1;        
    }
    /// <summary>
    /// Replaces the static list with a fresh BetterList before any element is read, so an empty Lua
    /// table leaves an empty list. Its length comes from index 1, but lua_gettable(-2) also expects
    /// the table to sit just below the pushed key, that is, to be the top value on entry.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_list(System.IntPtr L) {
        UIScrollView.list = new BetterList<UIScrollView>();
        int len = LuaDLL.lua_objlen(L, 1);
        for(int i=0; i<len; ++i) {
            UIScrollView ret = null;
            // Reads table[i+1] because Lua arrays start at 1 while the loop counts from 0. For a
            // length of 3 the keys read are 1, 2 and 3.
            LuaDLL.lua_pushinteger(L, i+1);
            LuaDLL.lua_gettable(L, -2);
            // A nil slot becomes a null entry, so positions in the list match the table. A non-nil
            // value that is not a UIScrollView makes the direct cast throw InvalidCastException.
            if (!LuaDLL.lua_isnil(L, -1))
            {
                ret = (UIScrollView)Funcs.GetObj(L, -1);
            }
            else
            {
                ret = null;
            }
            // Pops the fetched value so the table is back on top for the next lua_gettable(-2).
            LuaDLL.lua_pop(L, 1);
            UIScrollView.list.Add(ret);
        }
        return 0;        
    }
    /// <summary>
    /// Enums cross the boundary as their underlying integer, so scripts work with numeric values
    /// rather than member names.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_movement(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushinteger(L, (int)o.movement);
        return 1;    
    }

    /// <summary>
    /// The integer at index 2 is cast to the enum with no range check, so a number outside the
    /// defined members is stored as is. Under the Lua C API, a non-numeric argument reads as 0.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_movement(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.movement = (UIScrollView.Movement)LuaDLL.lua_tointeger(L, 2);
        return 0;        
    }
    /// <summary>
    /// Returns the drag effect as its integer value, the same form set_dragEffect expects back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_dragEffect(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushinteger(L, (int)o.dragEffect);
        return 1;    
    }

    /// <summary>
    /// Same unchecked integer-to-enum cast as set_movement, here into UIScrollView.DragEffect.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_dragEffect(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.dragEffect = (UIScrollView.DragEffect)LuaDLL.lua_tointeger(L, 2);
        return 0;        
    }
    /// <summary>
    /// Pushes the flag as a Lua boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_restrictWithinPanel(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushboolean(L, o.restrictWithinPanel);
        return 1;    
    }

    /// <summary>
    /// lua_toboolean follows Lua truth rules: only nil and false give false. A script passing 0
    /// therefore turns the flag on, while an omitted argument reads as nil and turns it off.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_restrictWithinPanel(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.restrictWithinPanel = LuaDLL.lua_toboolean(L, 2);
        return 0;        
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_disableDragIfFits(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushboolean(L, o.disableDragIfFits);
        return 1;    
    }
    /// <summary>
    /// Same truth rule as set_restrictWithinPanel: any value other than nil or false enables the
    /// flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_disableDragIfFits(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.disableDragIfFits = LuaDLL.lua_toboolean(L, 2);
        return 0;        
    }

    /// <summary>
    /// Pushes the flag as a Lua boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_smoothDragStart(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushboolean(L, o.smoothDragStart);
        return 1;    
    }
    /// <summary>
    /// Argument 2 is read with Lua truth rules, so passing 0 still counts as true.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_smoothDragStart(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.smoothDragStart = LuaDLL.lua_toboolean(L, 2);
        return 0;        
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_iOSDragEmulation(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushboolean(L, o.iOSDragEmulation);
        return 1;    
    }
    /// <summary>
    /// Same boolean conversion as the other flag setters. A missing argument clears the flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_iOSDragEmulation(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.iOSDragEmulation = LuaDLL.lua_toboolean(L, 2);
        return 0;        
    }
    /// <summary>
    /// The float is widened to a Lua number when pushed. The paired setter narrows it back with a
    /// float cast, so a value set from Lua with more precision than a float is rounded on the way
    /// in.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_scrollWheelFactor(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushnumber(L, o.scrollWheelFactor);
        return 1;    
    }
    /// <summary>
    /// lua_tonumber yields 0 for a value that is neither a number nor a numeric string, so a wrong
    /// argument sets the factor to 0 instead of raising an error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_scrollWheelFactor(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.scrollWheelFactor = (float)LuaDLL.lua_tonumber(L, 2);
        return 0;        
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_momentumAmount(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushnumber(L, o.momentumAmount);
        return 1;    
    }
    /// <summary>
    /// Same number handling as set_scrollWheelFactor: the value is narrowed to float, and a
    /// non-numeric argument becomes 0.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_momentumAmount(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.momentumAmount = (float)LuaDLL.lua_tonumber(L, 2);
        return 0;        
    }
    /// <summary>
    /// A present scroll bar is tagged with the type name UIProgressBar, the declared type of the
    /// field, while a missing one is pushed with no type name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_horizontalScrollBar(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if ( o.horizontalScrollBar == null) {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else {
            LuaStatic.addGameObject2Lua(L, o.horizontalScrollBar, "UIProgressBar");
        }
        return 1;    
    }
    /// <summary>
    /// Nil at index 2 clears the reference. Any other value is fetched with GetObj and cast
    /// directly, so a value of the wrong type throws InvalidCastException instead of producing the
    /// nullobj Lua error used for argument 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_horizontalScrollBar(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if (!LuaDLL.lua_isnil(L, 2))
        {
            o.horizontalScrollBar = (UIProgressBar)Funcs.GetObj(L, 2);
        }
        else
        {
            o.horizontalScrollBar = null;
        }
        return 0;        
    }
    /// <summary>
    /// Vertical counterpart of get_horizontalScrollBar, with the same UIProgressBar tag and null
    /// handling.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_verticalScrollBar(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if ( o.verticalScrollBar == null) {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else {
            LuaStatic.addGameObject2Lua(L, o.verticalScrollBar, "UIProgressBar");
        }
        return 1;    
    }
    /// <summary>
    /// Same nil-clears, otherwise direct-cast rule as set_horizontalScrollBar.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_verticalScrollBar(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if (!LuaDLL.lua_isnil(L, 2))
        {
            o.verticalScrollBar = (UIProgressBar)Funcs.GetObj(L, 2);
        }
        else
        {
            o.verticalScrollBar = null;
        }
        return 0;        
    }
    /// <summary>
    /// ShowCondition is passed as its integer value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_showScrollBars(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushinteger(L, (int)o.showScrollBars);
        return 1;    
    }

    /// <summary>
    /// The integer from index 2 is cast to UIScrollView.ShowCondition without validation.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_showScrollBars(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.showScrollBars = (UIScrollView.ShowCondition)LuaDLL.lua_tointeger(L, 2);
        return 0;        
    }
    /// <summary>
    /// The Vector2 is written with LuaStatic.WriteVector2ToLua, the two-component counterpart of
    /// the Vector3 helper used for momentum.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_customMovement(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaStatic.WriteVector2ToLua(L, o.customMovement);
        return 1;    
    }
    /// <summary>
    /// Reads a two-component vector from index 2 and stores it. The call returns 0 because nothing
    /// is pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_customMovement(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        UnityEngine.Vector2 k;
		k = new UnityEngine.Vector2();
        
        // The default vector built above is discarded.
        k = LuaStatic.ReadVector2FromLua(L, 2);
        o.customMovement = k;
        return 0;
    }

    /// <summary>
    /// The pivot is typed as UIWidget.Pivot rather than an enum nested in the scroll view, but it
    /// crosses to Lua as an integer in the same way.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_contentPivot(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushinteger(L, (int)o.contentPivot);
        return 1;    
    }

    /// <summary>
    /// Casts the integer at index 2 to UIWidget.Pivot without a range check.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_contentPivot(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.contentPivot = (UIWidget.Pivot)LuaDLL.lua_tointeger(L, 2);
        return 0;        
    }
    /// <summary>
    /// Tip objects are plain GameObjects and are tagged GameObject. A null field is pushed through
    /// the helper with no type name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_verticalTipTop(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if ( o.verticalTipTop == null) {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else {
            LuaStatic.addGameObject2Lua(L, o.verticalTipTop, "GameObject");
        }
        return 1;    
    }
    /// <summary>
    /// Nil at index 2 clears the tip object. Any other value must be a GameObject, or the direct
    /// cast throws.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_verticalTipTop(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if (!LuaDLL.lua_isnil(L, 2))
        {
            o.verticalTipTop = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
        }
        else
        {
            o.verticalTipTop = null;
        }
        return 0;        
    }
    /// <summary>
    /// Same as get_verticalTipTop, for the bottom tip object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_verticalTipBottom(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if ( o.verticalTipBottom == null) {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else {
            LuaStatic.addGameObject2Lua(L, o.verticalTipBottom, "GameObject");
        }
        return 1;    
    }
    /// <summary>
    /// Same nil-clears, direct-cast rule as set_verticalTipTop.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_verticalTipBottom(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if (!LuaDLL.lua_isnil(L, 2))
        {
            o.verticalTipBottom = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
        }
        else
        {
            o.verticalTipBottom = null;
        }
        return 0;        
    }
    /// <summary>
    /// Same as get_verticalTipTop, for the left tip object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_horizontalTipLeft(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if ( o.horizontalTipLeft == null) {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else {
            LuaStatic.addGameObject2Lua(L, o.horizontalTipLeft, "GameObject");
        }
        return 1;    
    }
    /// <summary>
    /// Nil at index 2 clears the left tip object. Otherwise the value is cast to GameObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_horizontalTipLeft(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if (!LuaDLL.lua_isnil(L, 2))
        {
            o.horizontalTipLeft = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
        }
        else
        {
            o.horizontalTipLeft = null;
        }
        return 0;        
    }
    /// <summary>
    /// Same as get_verticalTipTop, for the right tip object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_horizontalTipRight(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if ( o.horizontalTipRight == null) {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else {
            LuaStatic.addGameObject2Lua(L, o.horizontalTipRight, "GameObject");
        }
        return 1;    
    }
    /// <summary>
    /// Nil at index 2 clears the right tip object. Otherwise the value is cast to GameObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_horizontalTipRight(System.IntPtr L) {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        if (!LuaDLL.lua_isnil(L, 2))
        {
            o.horizontalTipRight = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
        }
        else
        {
            o.horizontalTipRight = null;
        }
        return 0;        
    }
    /// <summary>
    /// Lua has no overloading, so each C# overload is registered under its own name. This one
    /// forwards a single flag, and RestrictWithinBounds_2 forwards three. The bool result comes
    /// back as one Lua boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int RestrictWithinBounds(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        bool k = false;
        k = LuaDLL.lua_toboolean(L, 2);
        bool ret = o.RestrictWithinBounds(k);
        LuaDLL.lua_pushboolean(L, ret);
        return 1;
    }
    /// <summary>
    /// Arguments 2, 3 and 4 map in order to the three flags. An omitted trailing argument reads as
    /// nil and so passes false.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int RestrictWithinBounds_2(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        bool k = false;
        k = LuaDLL.lua_toboolean(L, 2);
        bool k2 = false;
        k2 = LuaDLL.lua_toboolean(L, 3);
        bool k3 = false;
        k3 = LuaDLL.lua_toboolean(L, 4);
        bool ret = o.RestrictWithinBounds(k, k2, k3);
        LuaDLL.lua_pushboolean(L, ret);
        return 1;
    }
    /// <summary>
    /// Void methods forward the call and return 0, leaving no result on the stack for Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int DisableSpring(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.DisableSpring();
        return 0;
    }
    /// <summary>
    /// Parameterless overload of UpdateScrollbars. The one-flag overload is registered separately
    /// as UpdateScrollbars_2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int UpdateScrollbars(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.UpdateScrollbars();
        return 0;
    }
    /// <summary>
    /// Forwards the flag at index 2, read with Lua truth rules, to the one-argument
    /// UpdateScrollbars overload.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int UpdateScrollbars_2(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        bool k = false;
        k = LuaDLL.lua_toboolean(L, 2);
        o.UpdateScrollbars(k);
        return 0;
    }
    /// <summary>
    /// Arguments 2 and 3 are read as numbers and narrowed to float, and argument 4 is read as a Lua
    /// truth value. For example, a call with (sv, 0.5, 1, false) passes 0.5f, 1f and false.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetDragAmount(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        float k = 0;
        k = (float)LuaDLL.lua_tonumber(L, 2);
        float k2 = 0;
        k2 = (float)LuaDLL.lua_tonumber(L, 3);
        bool k3 = false;
        k3 = LuaDLL.lua_toboolean(L, 4);
        o.SetDragAmount(k, k2, k3);
        return 0;
    }
    /// <summary>
    /// Forwards two numbers narrowed to float and pushes the returned Vector3 through
    /// WriteVector3ToLua, so Lua receives one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int CalcPosByDragAmount(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        float k = 0;
        k = (float)LuaDLL.lua_tonumber(L, 2);
        float k2 = 0;
        k2 = (float)LuaDLL.lua_tonumber(L, 3);
        UnityEngine.Vector3 ret = o.CalcPosByDragAmount(k, k2);
        LuaStatic.WriteVector3ToLua(L, ret);
        return 1;
    }
    /// <summary>
    /// Same argument layout as SetDragAmount: two floats from indexes 2 and 3, then a boolean from
    /// index 4.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetDragDistance(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        float k = 0;
        k = (float)LuaDLL.lua_tonumber(L, 2);
        float k2 = 0;
        k2 = (float)LuaDLL.lua_tonumber(L, 3);
        bool k3 = false;
        k3 = LuaDLL.lua_toboolean(L, 4);
        o.SetDragDistance(k, k2, k3);
        return 0;
    }
    /// <summary>
    /// Same argument handling as CalcPosByDragAmount. The resulting Vector3 is pushed as the single
    /// return value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int CalcPosByDragDistance(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        float k = 0;
        k = (float)LuaDLL.lua_tonumber(L, 2);
        float k2 = 0;
        k2 = (float)LuaDLL.lua_tonumber(L, 3);
        UnityEngine.Vector3 ret = o.CalcPosByDragDistance(k, k2);
        LuaStatic.WriteVector3ToLua(L, ret);
        return 1;
    }
    /// <summary>
    /// Nil at index 2 passes a null Transform, and any other value is cast directly, throwing
    /// InvalidCastException on a wrong type. Argument 3 becomes a float, or 0 when it is not
    /// numeric.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int DragToMakeVisible(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        UnityEngine.Transform k = null;
        if (!LuaDLL.lua_isnil(L, 2))
        {
            k = (UnityEngine.Transform)Funcs.GetObj(L, 2);
        }
        else
        {
            k = null;
        }
        float k2 = 0;
        k2 = (float)LuaDLL.lua_tonumber(L, 3);
        o.DragToMakeVisible(k, k2);
        return 0;
    }
    /// <summary>
    /// The type tag defaults to the runtime type name of the returned Bounds, and a string at index
    /// 2 replaces it. Under the Lua C API a number there also passes lua_isstring and is then used
    /// in its text form.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetClipBounds(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        UnityEngine.Bounds ret = o.GetClipBounds();
        string format = ret.GetType().Name;
        if (LuaDLL.lua_isstring(L, 2))
        {
            format = LuaDLL.lua_tostring(L, 2);
        }
        LuaStatic.addGameObject2Lua(L, ret, format);
        return 1;
    }
    /// <summary>
    /// Forwards the call with no arguments and returns no result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int InvalidateBounds(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.InvalidateBounds();
        return 0;
    }
    /// <summary>
    /// Forwards the call with no arguments and returns no result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int ResetPosition(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.ResetPosition();
        return 0;
    }
    /// <summary>
    /// Forwards the call with no arguments and returns no result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int UpdatePosition(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.UpdatePosition();
        return 0;
    }
    /// <summary>
    /// Invokes the component's OnScrollBar directly, letting a script trigger it without a scroll
    /// bar change.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int OnScrollBar(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.OnScrollBar();
        return 0;
    }
    /// <summary>
    /// Both locals start as zero vectors, but k2 is overwritten by ReadVector3FromLua and then
    /// copied into k. Only the Vector3 read from index 2 reaches MoveRelative.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int MoveRelative(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        UnityEngine.Vector3 k;
		k = new UnityEngine.Vector3();
		 UnityEngine.Vector3 k2;
		k2 = new UnityEngine.Vector3();
        k2 = LuaStatic.ReadVector3FromLua(L,2);
        k = k2;
		o.MoveRelative(k);
		return 0;
    }
    /// <summary>
    /// Same argument path as MoveRelative: the Vector3 at index 2 is the only value passed to
    /// MoveAbsolute.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int MoveAbsolute(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        UnityEngine.Vector3 k;
		k = new UnityEngine.Vector3();
		 UnityEngine.Vector3 k2;
		k2 = new UnityEngine.Vector3();
        k2 = LuaStatic.ReadVector3FromLua(L,2);
        k = k2;
		o.MoveAbsolute(k);
		return 0;
    }
    /// <summary>
    /// The pressed state comes from index 2 under Lua truth rules, so nil or an omitted argument
    /// passes false.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Press(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        bool k = false;
        k = LuaDLL.lua_toboolean(L, 2);
        o.Press(k);
        return 0;
    }
    /// <summary>
    /// Calls Drag with no arguments. Only the object at index 1 is needed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Drag(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        o.Drag();
        return 0;
    }
    /// <summary>
    /// The scroll amount at index 2 is narrowed to float, and a non-numeric value passes 0.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Scroll(System.IntPtr L)
    {
        UIScrollView o = Funcs.GetObj(L, 1) as UIScrollView;
        if (o == null) {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        float k = 0;
        k = (float)LuaDLL.lua_tonumber(L, 2);
        o.Scroll(k);
        return 0;
    }
	/// <summary>
	/// Unlike the other callbacks, this one does not use GetObj. It takes the raw userdata pointer
	/// at index 1 and looks it up in objs. It pushes true when the pointer has no entry or the
	/// stored value compares equal to null, and false otherwise. A stored value of another type
	/// would make the cast throw.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isnil(System.IntPtr L) {
		System.IntPtr p = LuaDLL.lua_touserdata(L, 1);
		UIScrollView obj = null;
		object temp = null;
		if (objs.TryGetValue(p.ToInt64(), out temp))
		{
			obj = (UIScrollView)(temp);
            LuaDLL.lua_pushboolean(L, (obj == null));
        }
        else
        {
            LuaDLL.lua_pushboolean(L, true);
        }
        return 1;
    }
    /// <summary>
    /// Builds the method table on the stack. Each entry pairs lua_pushstdcallcfunction with
    /// lua_setfield(-2), so the table stays at -2 while the function is on top, and setfield pops
    /// only the function. The Lua-visible keys match the C# method names.
    /// </summary>
    public static void Register(System.IntPtr L) {
        LuaDLL.lua_newtable(L);
		
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_panel));
        LuaDLL.lua_setfield(L, -2, "get_panel");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isDragging));
        LuaDLL.lua_setfield(L, -2, "get_isDragging");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_bounds));
        LuaDLL.lua_setfield(L, -2, "get_bounds");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_canMoveHorizontally));
        LuaDLL.lua_setfield(L, - 2, "get_canMoveHorizontally");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_canMoveVertically));
        LuaDLL.lua_setfield(L, - 2, "get_canMoveVertically");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_shouldMoveHorizontally));
        LuaDLL.lua_setfield(L, - 2, "get_shouldMoveHorizontally");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_shouldMoveVertically));
        LuaDLL.lua_setfield(L, - 2, "get_shouldMoveVertically");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_currentMomentum));
        LuaDLL.lua_setfield(L, - 2, "get_currentMomentum");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_currentMomentum));
        LuaDLL.lua_setfield(L, - 2, "set_currentMomentum");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_list));
        LuaDLL.lua_setfield(L, - 2, "get_list");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_list));
        LuaDLL.lua_setfield(L, - 2, "set_list");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_movement));
        LuaDLL.lua_setfield(L, - 2, "get_movement");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_movement));
        LuaDLL.lua_setfield(L, - 2, "set_movement");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_dragEffect));
        LuaDLL.lua_setfield(L, - 2, "get_dragEffect");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_dragEffect));
        LuaDLL.lua_setfield(L, - 2, "set_dragEffect");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_restrictWithinPanel));
        LuaDLL.lua_setfield(L, - 2, "get_restrictWithinPanel");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_restrictWithinPanel));
        LuaDLL.lua_setfield(L, - 2, "set_restrictWithinPanel");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_disableDragIfFits));
        LuaDLL.lua_setfield(L, - 2, "get_disableDragIfFits");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_disableDragIfFits));
        LuaDLL.lua_setfield(L, - 2, "set_disableDragIfFits");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_smoothDragStart));
        LuaDLL.lua_setfield(L, - 2, "get_smoothDragStart");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_smoothDragStart));
        LuaDLL.lua_setfield(L, - 2, "set_smoothDragStart");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_iOSDragEmulation));
        LuaDLL.lua_setfield(L, - 2, "get_iOSDragEmulation");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_iOSDragEmulation));
        LuaDLL.lua_setfield(L, - 2, "set_iOSDragEmulation");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_scrollWheelFactor));
        LuaDLL.lua_setfield(L, - 2, "get_scrollWheelFactor");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_scrollWheelFactor));
        LuaDLL.lua_setfield(L, - 2, "set_scrollWheelFactor");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_momentumAmount));
        LuaDLL.lua_setfield(L, - 2, "get_momentumAmount");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_momentumAmount));
        LuaDLL.lua_setfield(L, - 2, "set_momentumAmount");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_horizontalScrollBar));
        LuaDLL.lua_setfield(L, - 2, "get_horizontalScrollBar");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_horizontalScrollBar));
        LuaDLL.lua_setfield(L, - 2, "set_horizontalScrollBar");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_verticalScrollBar));
        LuaDLL.lua_setfield(L, - 2, "get_verticalScrollBar");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_verticalScrollBar));
        LuaDLL.lua_setfield(L, - 2, "set_verticalScrollBar");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_showScrollBars));
        LuaDLL.lua_setfield(L, - 2, "get_showScrollBars");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_showScrollBars));
        LuaDLL.lua_setfield(L, - 2, "set_showScrollBars");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_customMovement));
        LuaDLL.lua_setfield(L, - 2, "get_customMovement");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_customMovement));
        LuaDLL.lua_setfield(L, - 2, "set_customMovement");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_contentPivot));
        LuaDLL.lua_setfield(L, - 2, "get_contentPivot");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_contentPivot));
        LuaDLL.lua_setfield(L, - 2, "set_contentPivot");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_verticalTipTop));
        LuaDLL.lua_setfield(L, - 2, "get_verticalTipTop");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_verticalTipTop));
        LuaDLL.lua_setfield(L, - 2, "set_verticalTipTop");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_verticalTipBottom));
        LuaDLL.lua_setfield(L, - 2, "get_verticalTipBottom");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_verticalTipBottom));
        LuaDLL.lua_setfield(L, - 2, "set_verticalTipBottom");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_horizontalTipLeft));
        LuaDLL.lua_setfield(L, - 2, "get_horizontalTipLeft");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_horizontalTipLeft));
        LuaDLL.lua_setfield(L, - 2, "set_horizontalTipLeft");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_horizontalTipRight));
        LuaDLL.lua_setfield(L, - 2, "get_horizontalTipRight");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_horizontalTipRight));
        LuaDLL.lua_setfield(L, - 2, "set_horizontalTipRight");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RestrictWithinBounds));
        LuaDLL.lua_setfield(L, -2, "RestrictWithinBounds");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RestrictWithinBounds_2));
        LuaDLL.lua_setfield(L, -2, "RestrictWithinBounds_2");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(DisableSpring));
        LuaDLL.lua_setfield(L, -2, "DisableSpring");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdateScrollbars));
        LuaDLL.lua_setfield(L, -2, "UpdateScrollbars");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdateScrollbars_2));
        LuaDLL.lua_setfield(L, -2, "UpdateScrollbars_2");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetDragAmount));
        LuaDLL.lua_setfield(L, -2, "SetDragAmount");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CalcPosByDragAmount));
        LuaDLL.lua_setfield(L, -2, "CalcPosByDragAmount");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetDragDistance));
        LuaDLL.lua_setfield(L, -2, "SetDragDistance");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CalcPosByDragDistance));
        LuaDLL.lua_setfield(L, -2, "CalcPosByDragDistance");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(DragToMakeVisible));
        LuaDLL.lua_setfield(L, -2, "DragToMakeVisible");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetClipBounds));
        LuaDLL.lua_setfield(L, -2, "GetClipBounds");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(InvalidateBounds));
        LuaDLL.lua_setfield(L, -2, "InvalidateBounds");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ResetPosition));
        LuaDLL.lua_setfield(L, -2, "ResetPosition");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdatePosition));
        LuaDLL.lua_setfield(L, -2, "UpdatePosition");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(OnScrollBar));
        LuaDLL.lua_setfield(L, -2, "OnScrollBar");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(MoveRelative));
        LuaDLL.lua_setfield(L, -2, "MoveRelative");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(MoveAbsolute));
        LuaDLL.lua_setfield(L, -2, "MoveAbsolute");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Press));
        LuaDLL.lua_setfield(L, -2, "Press");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Drag));
        LuaDLL.lua_setfield(L, -2, "Drag");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Scroll));
        LuaDLL.lua_setfield(L, -2, "Scroll");
		
        // get_isnil and unbind are added last. unbind is bound to
        // LuaStatic.removeGameObjectFrameCache rather than to a member of this class.
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
        LuaDLL.lua_setfield(L, -2, "get_isnil");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
		LuaDLL.lua_setfield(L, -2, "unbind");
        // The copy lets setglobal publish the method table as mtUIScrollView while the original
        // stays on the stack for the next step.
        LuaDLL.lua_pushvalue(L, -1);
        LuaDLL.lua_setglobal(L, "mtUIScrollView");
        // Creates the wrapper {__index = method table} and publishes it as mtpUIScrollView. The
        // final pop removes the method table, so Register leaves the stack depth as it found it.
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushvalue(L, -2);
        LuaDLL.lua_setfield(L, -2, "__index");
        LuaDLL.lua_setglobal(L, "mtpUIScrollView");
        LuaDLL.lua_pop(L, 1);
    }
    /// <summary>
    /// Must run after Register for this class and after mtpMonoBehaviour has been set, since both
    /// are read back as globals here.
    /// </summary>
    public static void SetMtLink(System.IntPtr L) {
        LuaDLL.lua_getglobal(L, "mtUIScrollView");
        LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
       
        // Pops mtpMonoBehaviour and makes it the metatable of mtUIScrollView, so a key missing
        // from this method table is looked up through mtpMonoBehaviour's __index field.
        LuaDLL.lua_setmetatable(L, -2);
        // Builds a table holding name = UIScrollView and __gc bound to LuaStatic.GameObjectGC,
        // followed by a second, empty table.
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushstring(L, "UIScrollView");
        LuaDLL.lua_setfield(L, -2, "name");
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
        LuaDLL.lua_setfield(L, -2, "__gc");
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_getglobal(L, "createcstable");
        
        // Before these pushes the stack is [mt, nameTable, emptyTable, createcstable]. Each
        // pushvalue(-4) copies the next of the three tables, giving [..., createcstable, mt,
        // nameTable, emptyTable]. pcall passes those three to createcstable, requests no results
        // and pops the function and its arguments, which on success leaves [mt, nameTable,
        // emptyTable]. setmetatable(-2) then makes the last table the metatable of nameTable.
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pcall(L, 3, 0, 0); LuaDLL.lua_setmetatable(L, -2);
        // nameTable becomes the global UIScrollView. The final pop removes mtUIScrollView,
        // returning the stack to its starting depth.
        LuaDLL.lua_setglobal(L, "UIScrollView");
        LuaDLL.lua_pop(L, 1);
    }
}
}
