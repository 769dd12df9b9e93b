/*
 * Exposes the members of an NGUI UIPopupList component to Lua as native callbacks that read their
 * arguments from the Lua stack of L. Each instance callback gets the component from argument 1
 * through Funcs.GetObj and raises a Lua error when that is not a UIPopupList. Getters then push
 * one result and return 1. Setters read argument 2 into the member and return 0. Register gathers
 * the callbacks into a table published as the global mtUIPopupList, plus a wrapper table
 * mtpUIPopupList whose __index points at it. SetMtLink reads mtUIPopupList, so it must run after
 * Register; it chains that table to the widget-container table and builds the global UIPopupList
 * table.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// All members are static, and the class keeps no state of its own apart from objs; each
    /// callback receives its input only through the Lua stack of L and the objects it looks up.
    /// </summary>
    public class LuaUIPopupList
    {
        /// <summary>
        /// Refers to the dictionary instance that LuaStatic.objs held when this class was
        /// initialized; if LuaStatic.objs were later reassigned, this field would keep the old
        /// instance. get_isnil uses it to map a userdata address, widened to a long, to the C#
        /// object bound to it.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// The MonoPInvokeCallback attribute marks each method as one that native Lua code calls
        /// back, which AOT platforms require. Funcs.GetObj followed by 'as' turns both a missing
        /// object and an object of another type into null, so both cases take the error branch.
        /// traceback prepares the message and lua_error raises it to the Lua caller; the return
        /// after it only satisfies the int signature. A null font is pushed through the same helper
        /// with an empty type name; a non-null one is tagged 'Object', its declared type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ambigiousFont(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (list.ambigiousFont == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, list.ambigiousFont, "Object");
            }
            return 1;
        }

        /// <summary>
        /// Nil in argument 2 clears the member explicitly. Any other value is fetched with
        /// Funcs.GetObj and cast to UnityEngine.Object, so any Unity object passes here. A non-null
        /// object of an unrelated type makes the cast throw InvalidCastException rather than raise
        /// a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ambigiousFont(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                list.ambigiousFont = (UnityEngine.Object) Funcs.GetObj(L, 2);
            }
            else
            {
                list.ambigiousFont = null;
            }
            return 0;
        }

        /// <summary>
        /// isOpen is read-only from Lua: Register installs no set_isOpen, so this getter is the
        /// only accessor for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isOpen(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, list.isOpen);
            return 1;
        }

        /// <summary>
        /// value crosses as a plain Lua string and needs no null branch; set_value below stores
        /// whatever lua_tostring yields from argument 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_value(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushstring(L, list.value);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_value(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_tostring also converts numbers, so set_value(obj, 5) stores the string "5".
            list.value = LuaDLL.lua_tostring(L, 2);
            return 0;
        }

        /// <summary>
        /// selectIndex is pushed as a Lua integer, so Lua code can compare it directly with numeric
        /// indices.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_selectIndex(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, list.selectIndex);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_selectIndex(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_tointeger yields 0 for an argument that is neither a number nor a numeric
            // string, so set_selectIndex(obj, "abc") stores 0; the value is not range-checked
            // against items here.
            list.selectIndex = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_selection(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushstring(L, list.selection);
            return 1;
        }

        /// <summary>
        /// selection follows the same rules as value: it is pushed with lua_pushstring and stored
        /// through lua_tostring, with numbers converted to their string form.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_selection(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            list.selection = LuaDLL.lua_tostring(L, 2);
            return 0;
        }

        /// <summary>
        /// Reads the static UIPopupList.current, so no component argument is read and there is no
        /// null-object error path. A null current is pushed through the helper with an empty type
        /// name; otherwise it is tagged 'UIPopupList'.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_current(IntPtr L)
        {
            if (UIPopupList.current == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, UIPopupList.current, "UIPopupList");
            }
            return 1;
        }

        /// <summary>
        /// Because current is static, the new value comes from index 1, not from index 2 as in the
        /// instance setters. Nil clears it; any other value is cast directly to UIPopupList, which
        /// throws for an object of another type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_current(IntPtr L)
        {
            if (!LuaDLL.lua_isnil(L, 1))
            {
                UIPopupList.current = (UIPopupList) Funcs.GetObj(L, 1);
            }
            else
            {
                UIPopupList.current = null;
            }
            return 0;
        }

        /// <summary>
        /// Uses the same null-or-tagged pattern as get_ambigiousFont and tags a non-null atlas as
        /// 'UIAtlas'.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_atlas(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (list.atlas == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, list.atlas, "UIAtlas");
            }
            return 1;
        }

        /// <summary>
        /// Nil maps to null. Any other value must be a UIAtlas, because the direct cast throws for
        /// other types.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_atlas(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                list.atlas = (UIAtlas) Funcs.GetObj(L, 2);
            }
            else
            {
                list.atlas = null;
            }
            return 0;
        }

        /// <summary>
        /// A non-null bitmap font is tagged 'UIFont'; null goes through the empty-type-name path.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_bitmapFont(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (list.bitmapFont == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, list.bitmapFont, "UIFont");
            }
            return 1;
        }

        /// <summary>
        /// Mirrors set_atlas, with the direct cast requiring a UIFont.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_bitmapFont(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                list.bitmapFont = (UIFont) Funcs.GetObj(L, 2);
            }
            else
            {
                list.bitmapFont = null;
            }
            return 0;
        }

        /// <summary>
        /// The dynamic font is tagged 'Font', the Unity font type, which keeps it apart from the
        /// 'UIFont' bitmap font above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_trueTypeFont(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (list.trueTypeFont == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, list.trueTypeFont, "Font");
            }
            return 1;
        }

        /// <summary>
        /// Mirrors set_atlas, with the direct cast requiring a UnityEngine.Font.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_trueTypeFont(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                list.trueTypeFont = (UnityEngine.Font) Funcs.GetObj(L, 2);
            }
            else
            {
                list.trueTypeFont = null;
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fontSize(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, list.fontSize);
            return 1;
        }

        /// <summary>
        /// fontSize receives the raw lua_tointeger result with no bounds check, so zero or negative
        /// sizes reach the component unchanged.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fontSize(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            list.fontSize = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// Enums cross the boundary as their integer values: FontStyle.Bold is pushed as 1, and
        /// set_fontStyle(obj, 1) turns 1 back into Bold.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fontStyle(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, (int) list.fontStyle);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fontStyle(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The integer-to-enum cast performs no validation, so a number such as 9, which has no
            // named FontStyle member, is still stored.
            list.fontStyle = (UnityEngine.FontStyle) LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// Sprites are exchanged by name as strings, not as objects, so no type tag or null branch
        /// is involved.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_backgroundSprite(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushstring(L, list.backgroundSprite);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_backgroundSprite(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            list.backgroundSprite = LuaDLL.lua_tostring(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_highlightSprite(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushstring(L, list.highlightSprite);
            return 1;
        }

        /// <summary>
        /// highlightSprite is stored the same way as backgroundSprite, from the string form of
        /// argument 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_highlightSprite(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            list.highlightSprite = LuaDLL.lua_tostring(L, 2);
            return 0;
        }

        /// <summary>
        /// position is exchanged as the integer value of UIPopupList.Position.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_position(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, (int) list.position);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_position(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // As with fontStyle, the cast back accepts any integer, whether or not it names a
            // Position member.
            list.position = (UIPopupList.Position) LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// alignment travels as the integer value of NGUIText.Alignment, and set_alignment casts
        /// the number back without checking it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_alignment(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, (int) list.alignment);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_alignment(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            list.alignment = (NGUIText.Alignment) LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// Builds a new Lua array from items. For each string the stack goes to [table, str], then
        /// [table, str, n] after the counter is pushed, then [table, n, str] once lua_insert moves
        /// the key under the value. lua_settable(-3) then stores table[n] = str and pops both,
        /// leaving only the table. Keys start at 1 because num is incremented before it is pushed.
        /// For items {"Low", "High"} the result is {[1]="Low", [2]="High"}; an empty list yields an
        /// empty table.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_items(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            LuaDLL.lua_newtable(L);
            using (List<string>.Enumerator enumerator = list.items.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string str = enumerator.Current;
                    LuaDLL.lua_pushstring(L, str);
                    num++;
                    LuaDLL.lua_pushnumber(L, num);
                    LuaDLL.lua_insert(L, -2);
                    LuaDLL.lua_settable(L, -3);
                }
                // Returning inside the using block still disposes the enumerator before the method
                // exits; the single result is the table left on top.
                return 1;
            }
        }

        /// <summary>
        /// Replaces items with a fresh list and fills it from the Lua array at index 2, reading
        /// entries 1 through lua_objlen. Each lua_gettable(L, -2) resolves -2 to the value just
        /// below the pushed key, which is the array only while it is the top argument. Callers
        /// therefore pass exactly the component and the array. For {"a", "b"} the loop pushes 1,
        /// swaps it for "a", pops it, and repeats for 2. A nil argument has length 0, which leaves
        /// items empty.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_items(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            list.items = new List<string>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                string item = null;
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, -2);
                item = LuaDLL.lua_tostring(L, -1);
                // Popping the fetched element restores the stack, so -2 still reaches the array on
                // the next pass.
                LuaDLL.lua_pop(L, 1);
                list.items.Add(item);
            }
            return 0;
        }

        /// <summary>
        /// padding is a Vector2 that LuaStatic.WriteVector2ToLua converts to its Lua form;
        /// set_padding reads it back from argument 2 with ReadVector2FromLua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_padding(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector2ToLua(L, list.padding);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_padding(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Vector2 vector = new Vector2();
            vector = LuaStatic.ReadVector2FromLua(L, 2);
            list.padding = vector;
            return 0;
        }

        /// <summary>
        /// Color is a value type and cannot be null, so unlike the object getters this one has no
        /// null branch; after the guard the color is pushed tagged as 'Color'.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_textColor(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.addGameObject2Lua(L, list.textColor, "Color");
            return 1;
        }

        /// <summary>
        /// Nil resets the color to new Color(), whose components are all zero: r = g = b = a = 0, a
        /// fully transparent black. A non-nil value goes through a direct (Color) cast, which
        /// throws unless Funcs.GetObj returned a Color.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_textColor(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                list.textColor = (Color) Funcs.GetObj(L, 2);
            }
            else
            {
                list.textColor = new UnityEngine.Color();
            }
            return 0;
        }

        /// <summary>
        /// Follows the same rules as get_textColor and pushes the color tagged 'Color'.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_backgroundColor(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.addGameObject2Lua(L, list.backgroundColor, "Color");
            return 1;
        }

        /// <summary>
        /// As in set_textColor, nil gives the all-zero Color and any other value must be a Color.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_backgroundColor(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                list.backgroundColor = (Color) Funcs.GetObj(L, 2);
            }
            else
            {
                list.backgroundColor = new UnityEngine.Color();
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_highlightColor(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.addGameObject2Lua(L, list.highlightColor, "Color");
            return 1;
        }

        /// <summary>
        /// Follows set_textColor: nil yields r = g = b = a = 0, and other values are cast directly
        /// to Color.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_highlightColor(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                list.highlightColor = (Color) Funcs.GetObj(L, 2);
            }
            else
            {
                list.highlightColor = new UnityEngine.Color();
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isAnimated(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, list.isAnimated);
            return 1;
        }

        /// <summary>
        /// lua_toboolean follows Lua truthiness: only nil and false give false. set_isAnimated(obj,
        /// 0) therefore sets isAnimated to true, and a call with no argument 2 sets it to false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_isAnimated(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            list.isAnimated = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isLocalized(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, list.isLocalized);
            return 1;
        }

        /// <summary>
        /// Uses the same truthiness rule as set_isAnimated, so 0 and empty strings count as true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_isLocalized(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            list.isLocalized = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        /// <summary>
        /// Copies the onChange delegates into a new 1-based Lua table, using the same push-key,
        /// lua_insert and lua_settable sequence as get_items. Null entries are pushed through the
        /// helper with an empty type name and still advance the counter, so each key matches the
        /// list position plus one. Non-null entries are tagged 'EventDelegate'.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_onChange(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int num = 0;
            LuaDLL.lua_newtable(L);
            using (List<EventDelegate>.Enumerator enumerator = list.onChange.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EventDelegate current = enumerator.Current;
                    if (current == null)
                    {
                        LuaStatic.addGameObject2Lua(L, null, string.Empty);
                    }
                    else
                    {
                        LuaStatic.addGameObject2Lua(L, current, "EventDelegate");
                    }
                    num++;
                    LuaDLL.lua_pushnumber(L, num);
                    LuaDLL.lua_insert(L, -2);
                    LuaDLL.lua_settable(L, -3);
                }
                return 1;
            }
        }

        /// <summary>
        /// Rebuilds onChange as a new list from the Lua array at index 2, with the same
        /// top-of-stack requirement and lua_objlen bound as set_items. The existing delegates are
        /// discarded, not merged. Nil elements are stored as null, so list positions follow the
        /// array. Any other element is cast directly to EventDelegate, which throws for other
        /// types.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_onChange(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            list.onChange = new List<EventDelegate>();
            int num = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < num; i++)
            {
                EventDelegate item = null;
                LuaDLL.lua_pushinteger(L, i + 1);
                LuaDLL.lua_gettable(L, -2);
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    item = (EventDelegate) Funcs.GetObj(L, -1);
                }
                else
                {
                    item = null;
                }
                // The element is popped before Add, so the array stays at -2 for the next
                // lua_gettable.
                LuaDLL.lua_pop(L, 1);
                list.onChange.Add(item);
            }
            return 0;
        }

        /// <summary>
        /// Forwards to the component's own Close; nothing is pushed, hence the 0 result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Close(IntPtr L)
        {
            UIPopupList list = Funcs.GetObj(L, 1) as UIPopupList;
            if (list == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            list.Close();
            return 0;
        }

        /// <summary>
        /// Reports whether the userdata at index 1 still has a UIPopupList behind it, without any
        /// Lua error path. The userdata address, widened to a long, is the key into objs, and a
        /// missing key pushes true. A found entry is cast to UIPopupList, which throws if it holds
        /// another type; the result is list == null, so a stored null also yields true. NGUI's
        /// UIPopupList derives from UnityEngine.Object, whose == also treats destroyed objects as
        /// null, so a destroyed component reads as nil too.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
            UIPopupList list = null;
            object obj2 = null;
            if (objs.TryGetValue(ptr.ToInt64(), out obj2))
            {
                list = (UIPopupList) obj2;
                LuaDLL.lua_pushboolean(L, list == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Builds the method table for UIPopupList and leaves the Lua stack as it found it. Each
        /// pushstdcallcfunction and setfield pair stores one callback under its C# name, except
        /// that LuaStatic.removeGameObjectFrameCache is stored as 'unbind'. The stack runs [mt],
        /// [mt, mt], [mt], [mt, p], [mt, p, mt], [mt, p], [mt], then empty.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_ambigiousFont);
            LuaDLL.lua_setfield(L, -2, "get_ambigiousFont");
            LuaDLL.lua_pushstdcallcfunction(L, set_ambigiousFont);
            LuaDLL.lua_setfield(L, -2, "set_ambigiousFont");
            LuaDLL.lua_pushstdcallcfunction(L, get_isOpen);
            LuaDLL.lua_setfield(L, -2, "get_isOpen");
            LuaDLL.lua_pushstdcallcfunction(L, get_value);
            LuaDLL.lua_setfield(L, -2, "get_value");
            LuaDLL.lua_pushstdcallcfunction(L, set_value);
            LuaDLL.lua_setfield(L, -2, "set_value");
            LuaDLL.lua_pushstdcallcfunction(L, get_selectIndex);
            LuaDLL.lua_setfield(L, -2, "get_selectIndex");
            LuaDLL.lua_pushstdcallcfunction(L, set_selectIndex);
            LuaDLL.lua_setfield(L, -2, "set_selectIndex");
            LuaDLL.lua_pushstdcallcfunction(L, get_selection);
            LuaDLL.lua_setfield(L, -2, "get_selection");
            LuaDLL.lua_pushstdcallcfunction(L, set_selection);
            LuaDLL.lua_setfield(L, -2, "set_selection");
            LuaDLL.lua_pushstdcallcfunction(L, get_current);
            LuaDLL.lua_setfield(L, -2, "get_current");
            LuaDLL.lua_pushstdcallcfunction(L, set_current);
            LuaDLL.lua_setfield(L, -2, "set_current");
            LuaDLL.lua_pushstdcallcfunction(L, get_atlas);
            LuaDLL.lua_setfield(L, -2, "get_atlas");
            LuaDLL.lua_pushstdcallcfunction(L, set_atlas);
            LuaDLL.lua_setfield(L, -2, "set_atlas");
            LuaDLL.lua_pushstdcallcfunction(L, get_bitmapFont);
            LuaDLL.lua_setfield(L, -2, "get_bitmapFont");
            LuaDLL.lua_pushstdcallcfunction(L, set_bitmapFont);
            LuaDLL.lua_setfield(L, -2, "set_bitmapFont");
            LuaDLL.lua_pushstdcallcfunction(L, get_trueTypeFont);
            LuaDLL.lua_setfield(L, -2, "get_trueTypeFont");
            LuaDLL.lua_pushstdcallcfunction(L, set_trueTypeFont);
            LuaDLL.lua_setfield(L, -2, "set_trueTypeFont");
            LuaDLL.lua_pushstdcallcfunction(L, get_fontSize);
            LuaDLL.lua_setfield(L, -2, "get_fontSize");
            LuaDLL.lua_pushstdcallcfunction(L, set_fontSize);
            LuaDLL.lua_setfield(L, -2, "set_fontSize");
            LuaDLL.lua_pushstdcallcfunction(L, get_fontStyle);
            LuaDLL.lua_setfield(L, -2, "get_fontStyle");
            LuaDLL.lua_pushstdcallcfunction(L, set_fontStyle);
            LuaDLL.lua_setfield(L, -2, "set_fontStyle");
            LuaDLL.lua_pushstdcallcfunction(L, get_backgroundSprite);
            LuaDLL.lua_setfield(L, -2, "get_backgroundSprite");
            LuaDLL.lua_pushstdcallcfunction(L, set_backgroundSprite);
            LuaDLL.lua_setfield(L, -2, "set_backgroundSprite");
            LuaDLL.lua_pushstdcallcfunction(L, get_highlightSprite);
            LuaDLL.lua_setfield(L, -2, "get_highlightSprite");
            LuaDLL.lua_pushstdcallcfunction(L, set_highlightSprite);
            LuaDLL.lua_setfield(L, -2, "set_highlightSprite");
            LuaDLL.lua_pushstdcallcfunction(L, get_position);
            LuaDLL.lua_setfield(L, -2, "get_position");
            LuaDLL.lua_pushstdcallcfunction(L, set_position);
            LuaDLL.lua_setfield(L, -2, "set_position");
            LuaDLL.lua_pushstdcallcfunction(L, get_alignment);
            LuaDLL.lua_setfield(L, -2, "get_alignment");
            LuaDLL.lua_pushstdcallcfunction(L, set_alignment);
            LuaDLL.lua_setfield(L, -2, "set_alignment");
            LuaDLL.lua_pushstdcallcfunction(L, get_items);
            LuaDLL.lua_setfield(L, -2, "get_items");
            LuaDLL.lua_pushstdcallcfunction(L, set_items);
            LuaDLL.lua_setfield(L, -2, "set_items");
            LuaDLL.lua_pushstdcallcfunction(L, get_padding);
            LuaDLL.lua_setfield(L, -2, "get_padding");
            LuaDLL.lua_pushstdcallcfunction(L, set_padding);
            LuaDLL.lua_setfield(L, -2, "set_padding");
            LuaDLL.lua_pushstdcallcfunction(L, get_textColor);
            LuaDLL.lua_setfield(L, -2, "get_textColor");
            LuaDLL.lua_pushstdcallcfunction(L, set_textColor);
            LuaDLL.lua_setfield(L, -2, "set_textColor");
            LuaDLL.lua_pushstdcallcfunction(L, get_backgroundColor);
            LuaDLL.lua_setfield(L, -2, "get_backgroundColor");
            LuaDLL.lua_pushstdcallcfunction(L, set_backgroundColor);
            LuaDLL.lua_setfield(L, -2, "set_backgroundColor");
            LuaDLL.lua_pushstdcallcfunction(L, get_highlightColor);
            LuaDLL.lua_setfield(L, -2, "get_highlightColor");
            LuaDLL.lua_pushstdcallcfunction(L, set_highlightColor);
            LuaDLL.lua_setfield(L, -2, "set_highlightColor");
            LuaDLL.lua_pushstdcallcfunction(L, get_isAnimated);
            LuaDLL.lua_setfield(L, -2, "get_isAnimated");
            LuaDLL.lua_pushstdcallcfunction(L, set_isAnimated);
            LuaDLL.lua_setfield(L, -2, "set_isAnimated");
            LuaDLL.lua_pushstdcallcfunction(L, get_isLocalized);
            LuaDLL.lua_setfield(L, -2, "get_isLocalized");
            LuaDLL.lua_pushstdcallcfunction(L, set_isLocalized);
            LuaDLL.lua_setfield(L, -2, "set_isLocalized");
            LuaDLL.lua_pushstdcallcfunction(L, get_onChange);
            LuaDLL.lua_setfield(L, -2, "get_onChange");
            LuaDLL.lua_pushstdcallcfunction(L, set_onChange);
            LuaDLL.lua_setfield(L, -2, "set_onChange");
            LuaDLL.lua_pushstdcallcfunction(L, Close);
            LuaDLL.lua_setfield(L, -2, "Close");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // lua_setglobal pops the duplicate, so the original method table stays at -1 for the
            // __index step below.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIPopupList");
            // mtpUIPopupList only delegates lookups: when it is used as a metatable, any key
            // missing from a value is looked up in mtUIPopupList.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIPopupList");
            // Pops the original method table, which both globals still reach.
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Links the UIPopupList method table to its base and creates the global UIPopupList table.
        /// It reads mtUIPopupList, so Register must have run. It also reads mtpUIWidgetContainer,
        /// which must already be set for the chain to exist; if that global is nil,
        /// lua_setmetatable removes the metatable instead. After the link, a key missing from
        /// mtUIPopupList is resolved through the __index entry of mtpUIWidgetContainer.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIPopupList");
            LuaDLL.lua_getglobal(L, "mtpUIWidgetContainer");
            LuaDLL.lua_setmetatable(L, -2);
            // This table, called T here, becomes the global UIPopupList; it carries the type name
            // and a __gc entry pointing at LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIPopupList");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            // The stack is [mt, T, M, createcstable] before the call. Each push moves the rest
            // down one slot, so each pushvalue(-4) copies the next of mt, T and M above the
            // function. createcstable therefore receives (mt, T, M) in that order.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // lua_pcall consumes the function and its three arguments and keeps no results, which
            // returns the stack to [mt, T, M] on success.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // M becomes the metatable of T. setglobal then pops T into the global UIPopupList, and
            // the final pop removes mt, leaving the stack balanced.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIPopupList");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
