/*
 * Exposes UIAtlas to Lua through property getters and setters, wrappers for its instance methods,
 * a static relation check and a liveness check. Every entry point except CheckIfRelated and
 * get_isnil resolves argument 1 with Funcs.GetObj and raises a Lua error when it is not a UIAtlas.
 * Those entry points then convert arguments and results: objects through Funcs.GetObj and
 * LuaStatic.addGameObject2Lua, numbers, booleans and strings directly, and the sprite list as a
 * 1-based Lua array. Register must precede SetMtLink, which reads mtUIAtlas back, chains it to
 * mtpMonoBehaviour and hands it to createcstable to build the global UIAtlas table.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
    public class LuaUIAtlas
    {
        /// <summary>
        /// The shared LuaStatic.objs dictionary, which in this class only get_isnil reads.
        /// </summary>
        public static readonly Dictionary<long, System.Object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_texture(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                // A handle that is not a UIAtlas fails as a Lua error with a traceback instead of
                // returning nil. Every wrapper but CheckIfRelated and get_isnil opens with this
                // guard.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Only a getter is registered for texture, so scripts cannot assign it. A null texture
            // takes the empty-type-name path of addGameObject2Lua.
            if (o.texture == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, o.texture, "Texture");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_pixelSize(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, o.pixelSize);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_pixelSize(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Lua numbers are doubles, so the cast to float rounds: 0.1 becomes 0.100000001490116.
            // A non-numeric argument arrives as 0.
            o.pixelSize = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_spriteMaterial(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (o.spriteMaterial == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, o.spriteMaterial, "Material");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_spriteMaterial(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Nil clears the material. Any other value is cast directly, so an object that is not
            // a Material throws InvalidCastException.
            if (!LuaDLL.lua_isnil(L, 2))
                o.spriteMaterial = (Material)Funcs.GetObj(L, 2);
            else
                o.spriteMaterial = null;

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_spriteList(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int i = 0;
            // The result table is created before the loop, so an empty spriteList returns an empty
            // Lua table, not nil.
            LuaDLL.lua_newtable(L);

            foreach (UISpriteData v_cs0 in o.spriteList)
            {
                if (v_cs0 == null)
                {
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                }
                else
                {
                    // Each element is tagged UISpriteData, while a null entry goes through the
                    // empty-type-name path instead.
                    LuaStatic.addGameObject2Lua(L, v_cs0, "UISpriteData");
                }
                i++;
                // With the element on top, the index is pushed and lua_insert moves it beneath the
                // element, leaving table, index, element. lua_settable(-3) then stores
                // table[index] = element and pops both. For two sprites this yields {[1]=first,
                // [2]=second}.
                LuaDLL.lua_pushnumber(L, i);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);

            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_spriteList(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The old list is replaced before any element is read. If a cast throws partway, the
            // atlas keeps only the elements converted so far.
            o.spriteList = new List<UISpriteData>();

            // lua_objlen gives the array length of the table at argument 2. For {a, b, c} it is 3,
            // and the loop reads indices 1 to 3.
            int v_i0 = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < v_i0; i++)
            {
                UISpriteData v_c = null;
                LuaDLL.lua_pushinteger(L, i + 1);
                // Index -2 reaches the table only because the key was just pushed above it, so the
                // table must be the last argument. With a third argument present, -2 would point
                // at that argument instead.
                LuaDLL.lua_gettable(L, -2);
                if (!LuaDLL.lua_isnil(L, -1))
                    v_c = (UISpriteData)Funcs.GetObj(L, -1);
                else
                    v_c = null;
                // Popping the element puts the table back at -2 for the next iteration.
                LuaDLL.lua_pop(L, 1);

                o.spriteList.Add(v_c);


            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_premultipliedAlpha(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // premultipliedAlpha is read-only from Lua, because no setter is registered for it.
            LuaDLL.lua_pushboolean(L, o.premultipliedAlpha);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_replacement(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (o.replacement == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, o.replacement, "UIAtlas");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_replacement(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Nil clears the replacement. Otherwise the value must be a UIAtlas, or the cast
            // throws.
            if (!LuaDLL.lua_isnil(L, 2))
                o.replacement = (UIAtlas)Funcs.GetObj(L, 2);
            else
                o.replacement = null;

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_alone(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, o.alone);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_alone(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // lua_toboolean follows Lua truthiness, so passing 0 sets alone to true.
            o.alone = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_externalMaterialImagePath(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Like premultipliedAlpha, this value has only a getter registered.
            LuaDLL.lua_pushstring(L, o.externalMaterialImagePath);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int MarkAsChanged(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            o.MarkAsChanged();
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetSprite(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            string a_s;

            a_s = LuaDLL.lua_tostring(L, 2);
            var tmp = o.GetSprite(a_s);

            // The returned object is tagged with its runtime class name unless argument 3 supplies
            // one. lua_isstring also accepts numbers, so GetSprite(atlas, "icon", 5) tags the
            // result as "5".
            string type = tmp == null ? string.Empty : tmp.GetType().Name;

            if (LuaDLL.lua_isstring(L, 3))
            {
                type = LuaDLL.lua_tostring(L, 3);
            }

            if (tmp == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, tmp, type);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SortAlphabetically(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Sorts through UIAtlas.SortAlphabetically and returns no values.
            o.SortAlphabetically();
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int CheckIfRelated(IntPtr L)
        {
            // This static wrapper takes no self argument and has no guard. Either argument may be
            // nil and then reaches UIAtlas.CheckIfRelated as null, while a non-nil value that is
            // not a UIAtlas throws InvalidCastException.
            UIAtlas a_a = null;
            if (!LuaDLL.lua_isnil(L, 1))
                a_a = (UIAtlas)Funcs.GetObj(L, 1);
            else
                a_a = null;
            UIAtlas a_b = null;
            if (!LuaDLL.lua_isnil(L, 2))
                a_b = (UIAtlas)Funcs.GetObj(L, 2);
            else
                a_b = null;
            var tmp = UIAtlas.CheckIfRelated(a_a, a_b);
            LuaDLL.lua_pushboolean(L, tmp);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetExternalMaterial(IntPtr L)
        {
            UIAtlas o = Funcs.GetObj(L, 1) as UIAtlas;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Material a_material = null;
            // The material may be nil and is then passed as null. Argument 3 supplies the string
            // handed to UIAtlas.SetExternalMaterial alongside it.
            if (!LuaDLL.lua_isnil(L, 2))
                a_material = (Material)Funcs.GetObj(L, 2);
            else
                a_material = null;
            string a_s;

            a_s = LuaDLL.lua_tostring(L, 3);
            o.SetExternalMaterial(a_material, a_s);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // Reports true when the userdata has no objs entry or its atlas compares equal to
            // null. Unlike the other wrappers, it never raises.
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIAtlas o = null;
            if (objs.TryGetValue(p.ToInt64(), out object obj))
            {
                o = (UIAtlas)obj;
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
            // Every wrapper above, plus unbind backed by LuaStatic.removeGameObjectFrameCache,
            // goes into one method table. texture, premultipliedAlpha and
            // externalMaterialImagePath get only getter entries.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_texture);
            LuaDLL.lua_setfield(L, -2, "get_texture");
            LuaDLL.lua_pushstdcallcfunction(L, get_pixelSize);
            LuaDLL.lua_setfield(L, -2, "get_pixelSize");
            LuaDLL.lua_pushstdcallcfunction(L, set_pixelSize);
            LuaDLL.lua_setfield(L, -2, "set_pixelSize");
            LuaDLL.lua_pushstdcallcfunction(L, get_spriteMaterial);
            LuaDLL.lua_setfield(L, -2, "get_spriteMaterial");
            LuaDLL.lua_pushstdcallcfunction(L, set_spriteMaterial);
            LuaDLL.lua_setfield(L, -2, "set_spriteMaterial");
            LuaDLL.lua_pushstdcallcfunction(L, get_spriteList);
            LuaDLL.lua_setfield(L, -2, "get_spriteList");
            LuaDLL.lua_pushstdcallcfunction(L, set_spriteList);
            LuaDLL.lua_setfield(L, -2, "set_spriteList");
            LuaDLL.lua_pushstdcallcfunction(L, get_premultipliedAlpha);
            LuaDLL.lua_setfield(L, -2, "get_premultipliedAlpha");
            LuaDLL.lua_pushstdcallcfunction(L, get_replacement);
            LuaDLL.lua_setfield(L, -2, "get_replacement");
            LuaDLL.lua_pushstdcallcfunction(L, set_replacement);
            LuaDLL.lua_setfield(L, -2, "set_replacement");
            LuaDLL.lua_pushstdcallcfunction(L, get_alone);
            LuaDLL.lua_setfield(L, -2, "get_alone");
            LuaDLL.lua_pushstdcallcfunction(L, set_alone);
            LuaDLL.lua_setfield(L, -2, "set_alone");
            LuaDLL.lua_pushstdcallcfunction(L, get_externalMaterialImagePath);
            LuaDLL.lua_setfield(L, -2, "get_externalMaterialImagePath");
            LuaDLL.lua_pushstdcallcfunction(L, MarkAsChanged);
            LuaDLL.lua_setfield(L, -2, "MarkAsChanged");
            LuaDLL.lua_pushstdcallcfunction(L, GetSprite);
            LuaDLL.lua_setfield(L, -2, "GetSprite");
            LuaDLL.lua_pushstdcallcfunction(L, SortAlphabetically);
            LuaDLL.lua_setfield(L, -2, "SortAlphabetically");
            LuaDLL.lua_pushstdcallcfunction(L, CheckIfRelated);
            LuaDLL.lua_setfield(L, -2, "CheckIfRelated");
            LuaDLL.lua_pushstdcallcfunction(L, SetExternalMaterial);
            LuaDLL.lua_setfield(L, -2, "SetExternalMaterial");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            // pushvalue keeps a second reference, so the table becomes both the global mtUIAtlas
            // and, below, the __index of mtpUIAtlas. The closing pop restores the stack height.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIAtlas");
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");

            LuaDLL.lua_setglobal(L, "mtpUIAtlas");

            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            // Sets mtpMonoBehaviour as the metatable of mtUIAtlas. It then builds a table holding
            // name and a __gc of LuaStatic.GameObjectGC, followed by an empty table, leaving
            // mtUIAtlas, that table and the empty table on the stack.
            LuaDLL.lua_getglobal(L, "mtUIAtlas");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIAtlas");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_getglobal(L, "createcstable");
            // Each pushvalue -4 reaches one slot further along because the previous push shifted
            // everything down. Thus createcstable is called with mtUIAtlas, the name/__gc table
            // and the empty table in that order, and pcall requests no results.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // The empty table becomes the metatable of the name/__gc table, which is stored as the
            // global UIAtlas. The final pop drops mtUIAtlas.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIAtlas");
            LuaDLL.lua_pop(L, 1);
        }
    } 

} 
