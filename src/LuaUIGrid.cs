/*
 * Exposes a UIGrid component to Lua as a set of native callbacks, each reading its arguments from
 * the Lua stack, calling the matching UIGrid member and pushing any result back. Every instance
 * callback takes the grid as argument 1, resolves it with Funcs.GetObj and raises a Lua error when
 * that is not a UIGrid, while the three Sort* callbacks are static and take two Transforms
 * instead. Register gathers all callbacks into one table published as global mtUIGrid and also
 * builds mtpUIGrid, a metatable whose __index is that table. SetMtLink must run afterwards,
 * because it reads mtUIGrid back, chains it to mtpUIWidgetContainer and builds the global UIGrid
 * through createcstable.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Object = UnityEngine.Object;
using Type = System.Type;

namespace LuaInterface {
    public class LuaUIGrid {
        /// <summary>
        /// Shares LuaStatic's map from userdata pointer (as a long) to the bound object; get_isnil
        /// reads it to tell whether a Lua handle still refers to a live grid.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Each callback returns how many values it left on the Lua stack as results: 0 for setters
        /// and void calls, 1 for getters and for queries.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_repositionNow(IntPtr L) {
            // The "as" cast turns both an unknown handle and an object of another type into null,
            // so both reach the error path below.
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                // traceback prepares a message with the Lua stack trace and lua_error raises it,
                // so a script calling a method on a dead or wrong object gets an error instead of
                // a silent no-op; the same guard opens every instance callback.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_toboolean follows Lua truthiness: only nil and false give false, so a missing
            // argument clears the flag and 0 or an empty string set it.
            o.repositionNow = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_arrangement(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The enum goes to Lua as its underlying integer, and set_arrangement casts the same
            // integer back, so scripts can store and restore the value unchanged.
            LuaDLL.lua_pushinteger(L, (int)o.arrangement);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_arrangement(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A C# enum cast accepts any integer, so the number is stored as given even if it
            // matches no named Arrangement member.
            o.arrangement = (UIGrid.Arrangement)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_sorting(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, (int)o.sorting);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_sorting(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            o.sorting = (UIGrid.Sorting)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_pivot(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, (int)o.pivot);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_pivot(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The pivot enum belongs to UIWidget rather than UIGrid, so scripts use the widget
            // pivot numbering here.
            o.pivot = (UIWidget.Pivot)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_maxPerLine(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, o.maxPerLine);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_maxPerLine(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_tointeger yields 0 for a value that is not a number or numeric string, so
            // calling this setter without a second argument sets maxPerLine to 0.
            o.maxPerLine = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cellWidth(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The float widens to a Lua number without loss; the matching setter narrows it back,
            // so a Lua value such as 0.1 is stored as the nearest float.
            LuaDLL.lua_pushnumber(L, o.cellWidth);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_cellWidth(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            o.cellWidth = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cellHeight(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushnumber(L, o.cellHeight);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_cellHeight(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            o.cellHeight = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_animateSmoothly(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, o.animateSmoothly);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_animateSmoothly(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            o.animateSmoothly = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_hideInactive(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, o.hideInactive);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_hideInactive(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            o.hideInactive = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_keepWithinPanel(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, o.keepWithinPanel);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_keepWithinPanel(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            o.keepWithinPanel = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetChildList(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The returned list is walked once to copy each Transform into a fresh Lua array;
            // later changes to the grid are not reflected in the table.
            BetterList<Transform> ret = o.GetChildList();
            int cnt = 0;
            // Stack during the loop: table at -1, then each element is pushed, its key is pushed
            // after it, lua_insert moves the key below the element, and lua_settable(-3) stores
            // table[key] = element and pops both, leaving only the table.
            LuaDLL.lua_newtable(L);
            foreach (var item in ret) {
                // A null entry is still pushed through addGameObject2Lua with an empty type name,
                // so positions stay aligned with the C# list.
                if (item == null) LuaStatic.addGameObject2Lua(L, null, string.Empty);
                else LuaStatic.addGameObject2Lua(L, item, "Transform");
                // cnt is incremented before it is used as the key, so keys start at 1 as Lua
                // arrays expect; three children give keys 1, 2 and 3.
                cnt++;
                LuaDLL.lua_pushnumber(L, cnt);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetChildListCount(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int ret = o.GetChildListCount();
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetChild(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int list = 0;
            list = LuaDLL.lua_tointeger(L, 2);
            Transform ret = o.GetChild(list);
            // The type name defaults to the runtime class of the child, so a subclass of Transform
            // is bound under its own name rather than "Transform".
            string tname = ret != null ? ret.GetType().Name : string.Empty;
            // An optional third argument overrides that name; lua_isstring is also true for
            // numbers, so a numeric third argument is taken as a name in its string form.
            if (LuaDLL.lua_isstring(L, 3)) tname = LuaDLL.lua_tostring(L, 3);
            if (ret == null) LuaStatic.addGameObject2Lua(L, null, string.Empty);
            else LuaStatic.addGameObject2Lua(L, ret, tname);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetIndex(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Transform t = null;
            // An explicit nil becomes a null Transform; any other value goes through a direct
            // cast, which throws InvalidCastException for an object that is not a Transform.
            if (!LuaDLL.lua_isnil(L, 2)) t = (Transform)Funcs.GetObj(L, 2);
            else t = null;
            // The index comes from UIGrid.GetIndex and is pushed unchanged, so it keeps that
            // method's numbering rather than the 1-based keys of GetChildList.
            int ret = o.GetIndex(t);
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AddChild(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Transform t = null;
            if (!LuaDLL.lua_isnil(L, 2)) t = (Transform)Funcs.GetObj(L, 2);
            else t = null;
            o.AddChild(t);
            return 0;
        }

        /// <summary>
        /// The two-argument AddChild overload is registered under its own key, because one table
        /// field can hold only one function; scripts choose the overload by name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AddChild_2(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Transform t = null;
            if (!LuaDLL.lua_isnil(L, 2)) t = (Transform)Funcs.GetObj(L, 2);
            else t = null;
            bool sort = false;
            // A missing third argument reads as false, so AddChild_2 with two arguments passes
            // sort = false to the overload.
            sort = LuaDLL.lua_toboolean(L, 3);
            o.AddChild(t, sort);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RemoveChild(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            Transform t = null;
            if (!LuaDLL.lua_isnil(L, 2)) t = (Transform)Funcs.GetObj(L, 2);
            else t = null;
            // The boolean result of the removal is returned to Lua so scripts can tell whether the
            // grid changed.
            bool ret = o.RemoveChild(t);
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }

        /// <summary>
        /// Static comparer with no grid argument: the two Transforms are arguments 1 and 2, and
        /// there is no nullobj guard, so nil for either one reaches UIGrid.SortByName as null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SortByName(IntPtr L) {
            Transform a = null;
            if (!LuaDLL.lua_isnil(L, 1)) a = (Transform)Funcs.GetObj(L, 1);
            else a = null;
            Transform b = null;
            if (!LuaDLL.lua_isnil(L, 2)) b = (Transform)Funcs.GetObj(L, 2);
            else b = null;
            // The comparer's integer is returned as is, in the sign convention of the UIGrid
            // method.
            int ret = UIGrid.SortByName(a, b);
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SortHorizontal(IntPtr L) {
            Transform a = null;
            if (!LuaDLL.lua_isnil(L, 1)) a = (Transform)Funcs.GetObj(L, 1);
            else a = null;
            Transform b = null;
            if (!LuaDLL.lua_isnil(L, 2)) b = (Transform)Funcs.GetObj(L, 2);
            else b = null;
            int ret = UIGrid.SortHorizontal(a, b);
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SortVertical(IntPtr L) {
            Transform a = null;
            if (!LuaDLL.lua_isnil(L, 1)) a = (Transform)Funcs.GetObj(L, 1);
            else a = null;
            Transform b = null;
            if (!LuaDLL.lua_isnil(L, 2)) b = (Transform)Funcs.GetObj(L, 2);
            else b = null;
            int ret = UIGrid.SortVertical(a, b);
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Reposition(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            o.Reposition();
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ConstrainWithinPanel(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            o.ConstrainWithinPanel();
            return 0;
        }

        /// <summary>
        /// Arguments are the child index (2) and padding (3); a missing padding reads as 0 through
        /// lua_tonumber.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int DragToMakeVisible(IntPtr L) {
            UIGrid o = Funcs.GetObj(L, 1) as UIGrid;
            if (o == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int childIndex = 0;
            childIndex = LuaDLL.lua_tointeger(L, 2);
            float padding = 0f;
            padding = (float)LuaDLL.lua_tonumber(L, 3);
            o.DragToMakeVisible(childIndex, padding);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L) {
            // The userdata pointer is the key into the shared objs map, the same key
            // addGameObject2Lua would have registered the grid under.
            var ptr = LuaDLL.lua_touserdata(L, 1);
            UIGrid obj = null;
            object o = null;
            if (objs.TryGetValue(ptr.ToInt64(), out o)) {
                obj = (UIGrid)o;
                // UnityEngine.Object overloads ==, so a grid that has been destroyed compares
                // equal to null here and the handle reports true.
                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else LuaDLL.lua_pushboolean(L, true);
            return 1;
        }

        public static void Register(IntPtr L) {
            // The new method table stays at index -1, so each pushed function is stored into it
            // with lua_setfield(L, -2, name), which pops the function.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_repositionNow));
            LuaDLL.lua_setfield(L, -2, "set_repositionNow");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_arrangement));
            LuaDLL.lua_setfield(L, -2, "get_arrangement");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_arrangement));
            LuaDLL.lua_setfield(L, -2, "set_arrangement");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_sorting));
            LuaDLL.lua_setfield(L, -2, "get_sorting");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_sorting));
            LuaDLL.lua_setfield(L, -2, "set_sorting");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_pivot));
            LuaDLL.lua_setfield(L, -2, "get_pivot");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_pivot));
            LuaDLL.lua_setfield(L, -2, "set_pivot");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_maxPerLine));
            LuaDLL.lua_setfield(L, -2, "get_maxPerLine");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_maxPerLine));
            LuaDLL.lua_setfield(L, -2, "set_maxPerLine");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cellWidth));
            LuaDLL.lua_setfield(L, -2, "get_cellWidth");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_cellWidth));
            LuaDLL.lua_setfield(L, -2, "set_cellWidth");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cellHeight));
            LuaDLL.lua_setfield(L, -2, "get_cellHeight");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_cellHeight));
            LuaDLL.lua_setfield(L, -2, "set_cellHeight");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_animateSmoothly));
            LuaDLL.lua_setfield(L, -2, "get_animateSmoothly");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_animateSmoothly));
            LuaDLL.lua_setfield(L, -2, "set_animateSmoothly");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hideInactive));
            LuaDLL.lua_setfield(L, -2, "get_hideInactive");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_hideInactive));
            LuaDLL.lua_setfield(L, -2, "set_hideInactive");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_keepWithinPanel));
            LuaDLL.lua_setfield(L, -2, "get_keepWithinPanel");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_keepWithinPanel));
            LuaDLL.lua_setfield(L, -2, "set_keepWithinPanel");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetChildList));
            LuaDLL.lua_setfield(L, -2, "GetChildList");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetChildListCount));
            LuaDLL.lua_setfield(L, -2, "GetChildListCount");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetChild));
            LuaDLL.lua_setfield(L, -2, "GetChild");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetIndex));
            LuaDLL.lua_setfield(L, -2, "GetIndex");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddChild));
            LuaDLL.lua_setfield(L, -2, "AddChild");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddChild_2));
            LuaDLL.lua_setfield(L, -2, "AddChild_2");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RemoveChild));
            LuaDLL.lua_setfield(L, -2, "RemoveChild");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SortByName));
            LuaDLL.lua_setfield(L, -2, "SortByName");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SortHorizontal));
            LuaDLL.lua_setfield(L, -2, "SortHorizontal");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SortVertical));
            LuaDLL.lua_setfield(L, -2, "SortVertical");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Reposition));
            LuaDLL.lua_setfield(L, -2, "Reposition");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ConstrainWithinPanel));
            LuaDLL.lua_setfield(L, -2, "ConstrainWithinPanel");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(DragToMakeVisible));
            LuaDLL.lua_setfield(L, -2, "DragToMakeVisible");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // "unbind" maps to the shared LuaStatic.removeGameObjectFrameCache callback rather
            // than a UIGrid-specific one.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The method table is duplicated so one copy becomes global mtUIGrid while the other
            // stays on the stack for building mtpUIGrid.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIGrid");
            // New table P; after pushing the method table, P.__index is set to it, so any value
            // whose metatable is mtpUIGrid finds these functions by name.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIGrid");
            // Pops the remaining method table, leaving the stack as it was on entry.
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Must follow Register and the registration that defines mtpUIWidgetContainer, since both
        /// globals are read back here.
        /// </summary>
        public static void SetMtLink(IntPtr L) {
            LuaDLL.lua_getglobal(L, "mtUIGrid");
            LuaDLL.lua_getglobal(L, "mtpUIWidgetContainer");
            // Sets the container's metatable on mtUIGrid, so a name not found among the grid
            // functions falls through to the container's __index, giving UIGrid the container
            // methods.
            LuaDLL.lua_setmetatable(L, -2);
            // Stack is now [mtUIGrid, M]; M is the table that ends up as global UIGrid, carrying a
            // name and a __gc handler.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIGrid");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            // Stack becomes [mtUIGrid, M, N, createcstable]; each lua_pushvalue(L, -4) reaches one
            // slot further up as the stack grows, copying mtUIGrid, then M, then N.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // createcstable is called with (mtUIGrid, M, N) and asked for no results, so the stack
            // returns to [mtUIGrid, M, N].
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // N becomes M's metatable and is popped; lua_setglobal then pops M into global UIGrid,
            // and the final pop removes mtUIGrid, balancing the stack.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIGrid");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
