/*
 * Exposes the instance API of UnityEngine.Texture2D to Lua as static callbacks. Each callback
 * takes the Lua state pointer, reads its arguments from fixed stack slots and pushes its results.
 * Instance callbacks take the texture as argument 1 and resolve it through Funcs.GetObj; a value
 * that is not a Texture2D raises a Lua error with a traceback. Register must run first: it
 * collects every callback in a method table, publishes it as the global mtTexture2D and wraps it
 * as the __index of mtpTexture2D. SetMtLink then chains mtTexture2D to mtpTexture and builds the
 * global Texture2D table.
 */
using UnityEngine;
using LuaInterface;
using System;
using System.Collections.Generic;
using AOT;


namespace LuaInterface
{
    public  class LuaTexture2D
    {
        public LuaTexture2D()
        {
        }

        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs, not a copy, so entries added
        /// elsewhere are visible here, as get_isnil relies on.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_format(System.IntPtr L)
        {
            // The as-cast yields null both for a missing object and for an object of another type,
            // and either case ends in lua_error.
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                // lua_error raises a Lua error and does not return normally, so this return only
                // satisfies the int signature.
                return 1;
            }
            // The enum is pushed as its underlying integer, so Lua sees a number; ResizeEx and the
            // Texture2D constructor take the same integers back.
            LuaDLL.lua_pushinteger(L, (int)obj.format);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mipmapCount(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, obj.mipmapCount);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Apply(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_toboolean gives false for nil and for an absent slot, so obj:Apply() with no
            // arguments calls Apply(false, false).
            bool updateMipmaps = false;
            updateMipmaps = LuaDLL.lua_toboolean(L, 2);
            bool makeNoLongerReadable = false;
            makeNoLongerReadable = LuaDLL.lua_toboolean(L, 3);
            obj.Apply(updateMipmaps, makeNoLongerReadable);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Compress(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            bool highQuality = false;
            // An omitted argument reads as false, which selects the non-high-quality compression.
            highQuality = LuaDLL.lua_toboolean(L, 2);
            obj.Compress(highQuality);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int EncodeToJPG(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A null result takes the else branch. Both branches hand exactly one value to
            // addGameObject2Lua, which matches the return of 1.
            System.Byte[] ret = obj.EncodeToJPG();
            if (ret != null)
            {
                ByteArray dba_ret;
                // Wrapping the bytes in ByteArray gives Lua a userdata of that type, and LoadImage
                // accepts that userdata back as argument 2.
                dba_ret = new ByteArray(ret);
                LuaStatic.addGameObject2Lua(L, dba_ret, "ByteArray");
            }
            else
            {

                LuaStatic.addGameObject2Lua(L, null, System.String.Empty);
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int EncodeToPNG(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Same flow as EncodeToJPG: a non-null array is wrapped as ByteArray, and null goes
            // through the else branch.
            System.Byte[] ret = obj.EncodeToPNG();
            if (ret != null)
            {
                ByteArray dba_ret;
                dba_ret = new ByteArray(ret);
                LuaStatic.addGameObject2Lua(L, dba_ret, "ByteArray");
            }
            else
            {

                LuaStatic.addGameObject2Lua(L, null, System.String.Empty);
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetPixel(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int x = 0;
            // Missing or non-numeric coordinates read as 0 through lua_tointeger, so GetPixel(tex)
            // samples pixel (0, 0).
            x = LuaDLL.lua_tointeger(L, 2);
            int y = 0;
            y = LuaDLL.lua_tointeger(L, 3);
            UnityEngine.Color ret = obj.GetPixel(x, y);
            // The default type name comes from the value itself, which for UnityEngine.Color is
            // "Color". An optional string in slot 4 replaces it, so GetPixel(tex, 3, 4, "MyColor")
            // passes "MyColor". lua_isstring also accepts numbers, so a number in slot 4 is used
            // in its string form.
            System.String retTypeStr = ret.GetType().Name;
            if (LuaDLL.lua_isstring(L, 4))
            {
                retTypeStr = LuaDLL.lua_tostring(L, 4);
            }

            LuaStatic.addGameObject2Lua(L, ret, retTypeStr);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetPixelBilinear(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            float u;
            u = 0;
            // u and v are read as Lua doubles and narrowed to float. Missing values become 0,
            // which samples the texture origin.
            u = (float)LuaDLL.lua_tonumber(L, 2);
            float v;
            v = 0;
            v = (float)LuaDLL.lua_tonumber(L, 3);
            UnityEngine.Color ret = obj.GetPixelBilinear(u, v);
            System.String retTypeStr = ret.GetType().Name;
            if (LuaDLL.lua_isstring(L, 4))
            {
                retTypeStr = LuaDLL.lua_tostring(L, 4);
            }

            LuaStatic.addGameObject2Lua(L, ret, retTypeStr);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetPixels(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int x = 0;
            x = LuaDLL.lua_tointeger(L, 2);
            int y = 0;
            y = LuaDLL.lua_tointeger(L, 3);
            int blockWidth = 0;
            blockWidth = LuaDLL.lua_tointeger(L, 4);
            int blockHeight = 0;
            blockHeight = LuaDLL.lua_tointeger(L, 5);
            int miplevel = 0;
            // An absent slot 6 reads as mip level 0, the full-size level.
            miplevel = LuaDLL.lua_tointeger(L, 6);
            UnityEngine.Color[] ret = obj.GetPixels(x, y, blockWidth, blockHeight, miplevel);
            int dba_ret_i = 0;
            // The result table stays just below each pushed element throughout the loop and is the
            // single value returned.
            LuaDLL.lua_newtable(L);
            foreach (Color dba_ret_v in ret)
            {
                LuaStatic.addGameObject2Lua(L, dba_ret_v, "Color");
                dba_ret_i++;

                // After the Color is pushed, its 1-based key is pushed, and lua_insert moves the
                // key beneath the value. lua_settable at -3 then stores table[key] = value and
                // pops both. For three pixels the keys are 1, 2 and 3.
                LuaDLL.lua_pushnumber(L, dba_ret_i);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int LoadImage(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            byte[] bytes;

            bytes = null;

            ByteArray bytes_c;

            bytes_c = null;
            // Argument 2 may be a ByteArray userdata, for example one returned by EncodeToPNG, or
            // a Lua string holding the raw file bytes. Any other userdata makes the cast throw
            // InvalidCastException.
            if (LuaDLL.lua_isuserdata(L, 2))
            {
                bytes_c = (ByteArray)Funcs.GetObj(L, 2);

                bytes = bytes_c.bytes;
            }
            else if (LuaDLL.lua_isstring(L, 2))
            {
                // lua_tolstring returns the string's bytes as they are. Because lua_isstring is
                // also true for numbers, a number here is passed as the bytes of its string form.
                bytes = LuaDLL.lua_tolstring(L, 2);
            }
            else
            {
                // Any other argument, including nil or an absent slot, passes null to LoadImage.
                bytes = null;
            }

            bool ret = obj.LoadImage(bytes);
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int PackTextures(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.Texture2D[] textures;

            textures = null;
            List<UnityEngine.Texture2D> textures_temp = new List<UnityEngine.Texture2D>();
            // lua_objlen gives the length of the Lua table at slot 2. Entries are fetched by
            // 1-based keys 1..length into 0-based list positions, so Lua key 1 becomes
            // textures[0].
            int textures_length = LuaDLL.lua_objlen(L, 2);
            for (int textures_index = 0; textures_index < textures_length; textures_index++)
            {
                UnityEngine.Texture2D textures_item;

                textures_item = null;
                LuaDLL.lua_pushinteger(L, textures_index+1);
                LuaDLL.lua_gettable(L, 2);
                // A nil entry is stored as null rather than skipped, so each list index stays
                // aligned with its Lua key.
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    // A non-nil entry must be a Texture2D, or the cast throws
                    // InvalidCastException.
                    textures_item = (UnityEngine.Texture2D)Funcs.GetObj(L, -1);
                } else {
                    textures_item = null;
                }
                // Popping the fetched entry restores the stack depth, so slot 2 and the -1 lookups
                // stay valid on the next iteration.
                LuaDLL.lua_pop(L, 1);
                textures_temp.Add(textures_item);
            }
            textures = textures_temp.ToArray();
            int padding = 0;
            padding = LuaDLL.lua_tointeger(L, 3);
            int maximumAtlasSize = 0;
            maximumAtlasSize = LuaDLL.lua_tointeger(L, 4);
            bool makeNoLongerReadable = false;
            makeNoLongerReadable = LuaDLL.lua_toboolean(L, 5);
            UnityEngine.Rect[] ret = obj.PackTextures(textures, padding, maximumAtlasSize, makeNoLongerReadable);
            int dba_ret_i = 0;
            LuaDLL.lua_newtable(L);
            foreach (Rect dba_ret_v in ret)
            {
                // WriteRectToLua leaves the Rect value on top, and the insert/settable sequence
                // below stores it under keys 1, 2, and so on, as in GetPixels.
                LuaStatic.WriteRectToLua(L, dba_ret_v);
                dba_ret_i++;

                LuaDLL.lua_pushnumber(L, dba_ret_i);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ReadPixels(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.Rect source;
            source = default(UnityEngine.Rect);//not a  pointer
            UnityEngine.Rect source_temp_value;
            source_temp_value = default(UnityEngine.Rect);
            source = source_temp_value;
            // Only this result is used; the default assignments above are overwritten before
            // ReadPixels sees the rectangle.
            source = LuaStatic.ReadRectFromLua(L, 2);
            int destX = 0;
            destX = LuaDLL.lua_tointeger(L, 3);
            int destY = 0;
            destY = LuaDLL.lua_tointeger(L, 4);
            bool recalculateMipMaps = false;
            recalculateMipMaps = LuaDLL.lua_toboolean(L, 5);
            obj.ReadPixels(source, destX, destY, recalculateMipMaps);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Resize(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int width = 0;
            width = LuaDLL.lua_tointeger(L, 2);
            int height = 0;
            height = LuaDLL.lua_tointeger(L, 3);
            // The bool returned by Resize is pushed directly as the single Lua result.
            bool ret = obj.Resize(width, height);
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ResizeEx(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int width = 0;
            width = LuaDLL.lua_tointeger(L, 2);
            int height = 0;
            height = LuaDLL.lua_tointeger(L, 3);
            TextureFormat format = 0;
            // The integer is cast to TextureFormat with no range check. C# allows enum values that
            // have no named member, so an unknown number reaches Resize unchanged.
            format = (UnityEngine.TextureFormat)LuaDLL.lua_tointeger(L, 4);
            bool hasMipMap = false;
            hasMipMap = LuaDLL.lua_toboolean(L, 5);
            bool ret = obj.Resize(width, height, format, hasMipMap);
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetPixel(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int x = 0;
            x = LuaDLL.lua_tointeger(L, 2);
            int y = 0;
            y = LuaDLL.lua_tointeger(L, 3);
            UnityEngine.Color color;

            color = default(UnityEngine.Color);//not a  pointer
            // A nil or absent slot 4 gives default(Color), with every component 0, which is
            // transparent black. Any other value must unbox to UnityEngine.Color, or the cast
            // throws InvalidCastException.
            if (!LuaDLL.lua_isnil(L, 4))
            {
                color = (UnityEngine.Color)Funcs.GetObj(L, 4);
            } else {
                UnityEngine.Color color_temp_value;

                color_temp_value = default(UnityEngine.Color);
                color = color_temp_value;
            }
            obj.SetPixel(x, y, color);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetPixels(System.IntPtr L)
        {
            UnityEngine.Texture2D obj = Funcs.GetObj(L, 1) as UnityEngine.Texture2D;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int x = 0;
            x = LuaDLL.lua_tointeger(L, 2);
            int y = 0;
            y = LuaDLL.lua_tointeger(L, 3);
            int blockWidth = 0;
            blockWidth = LuaDLL.lua_tointeger(L, 4);
            int blockHeight = 0;
            blockHeight = LuaDLL.lua_tointeger(L, 5);
            UnityEngine.Color[] colors;

            colors = null;
            List<UnityEngine.Color> colors_temp = new List<UnityEngine.Color>();
            // The colour list is read from the Lua array in slot 6 by keys 1..length. Nil entries
            // become default(Color) rather than shifting later colours.
            int colors_length = LuaDLL.lua_objlen(L, 6);
            for (int colors_index = 0; colors_index < colors_length; colors_index++)
            {
                UnityEngine.Color colors_item;

                colors_item = default(UnityEngine.Color);//not a  pointer
                LuaDLL.lua_pushinteger(L, colors_index+1);
                LuaDLL.lua_gettable(L, 6);
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    colors_item = (UnityEngine.Color)Funcs.GetObj(L, -1);
                } else {
                    UnityEngine.Color colors_item_temp_value;

                    colors_item_temp_value = default(UnityEngine.Color);
                    colors_item = colors_item_temp_value;
                }
                LuaDLL.lua_pop(L, 1);
                colors_temp.Add(colors_item);
            }
            colors = colors_temp.ToArray();
            int miplevel = 0;
            // The mip level sits after the colour table, in slot 7, and reads as 0 when absent.
            miplevel = LuaDLL.lua_tointeger(L, 7);
            obj.SetPixels(x, y, blockWidth, blockHeight, colors, miplevel);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Texture2D(System.IntPtr L)
        {
            // There is no receiver here, so arguments start at slot 1 and Lua calls
            // Texture2D(width, height, format, mipmap, linear). Absent values read as 0 or false.
            int width = 0;
            width = LuaDLL.lua_tointeger(L, 1);
            int height = 0;
            height = LuaDLL.lua_tointeger(L, 2);
            UnityEngine.TextureFormat format = 0;
            format = (UnityEngine.TextureFormat)LuaDLL.lua_tointeger(L, 3);
            bool mipmap = false;
            mipmap = LuaDLL.lua_toboolean(L, 4);
            bool linear = false;
            linear = LuaDLL.lua_toboolean(L, 5);
            UnityEngine.Texture2D ret = new UnityEngine.Texture2D(width,height,format,mipmap,linear);
            // The new texture is pushed under the type name "Texture2D", the same name SetMtLink
            // stores in the global table.
            LuaStatic.addGameObject2Lua(L, ret, "Texture2D");
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(System.IntPtr L)
        {
            /*must using intptr for get_isnil*/
            System.IntPtr userdata = LuaDLL.lua_touserdata(L, 1);
            // The userdata's address, widened to Int64, is the key into the shared objs
            // dictionary, so the check uses the raw pointer rather than resolving an object.
            System.Int64 key = userdata.ToInt64();

            UnityEngine.Texture2D ginfo = null;
            System.Object temp_UnityEngine_Texture2D_obj = null;
            if (LuaStatic.objs.TryGetValue(key, out temp_UnityEngine_Texture2D_obj))
            {
                // The stored value must be a Texture2D or null, or the cast throws
                // InvalidCastException. Typing ginfo as Texture2D makes the comparison use
                // UnityEngine.Object's overloaded ==, which also reports a destroyed texture as
                // null. A key that is not in objs counts as nil too.
                ginfo = (UnityEngine.Texture2D)temp_UnityEngine_Texture2D_obj;
                LuaDLL.lua_pushboolean(L, (ginfo == null));
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Leaves the Lua stack as it found it, and must run before SetMtLink, which reads the
        /// global mtTexture2D.
        /// </summary>
        public static void Register(System.IntPtr L)
        {
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.get_format));
            LuaDLL.lua_setfield(L, -2, "get_format");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.get_mipmapCount));
            LuaDLL.lua_setfield(L, -2, "get_mipmapCount");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.Apply));
            LuaDLL.lua_setfield(L, -2, "Apply");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.Compress));
            LuaDLL.lua_setfield(L, -2, "Compress");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.EncodeToJPG));
            LuaDLL.lua_setfield(L, -2, "EncodeToJPG");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.EncodeToPNG));
            LuaDLL.lua_setfield(L, -2, "EncodeToPNG");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.GetPixel));
            LuaDLL.lua_setfield(L, -2, "GetPixel");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.GetPixelBilinear));
            LuaDLL.lua_setfield(L, -2, "GetPixelBilinear");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.GetPixels));
            LuaDLL.lua_setfield(L, -2, "GetPixels");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.LoadImage));
            LuaDLL.lua_setfield(L, -2, "LoadImage");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.PackTextures));
            LuaDLL.lua_setfield(L, -2, "PackTextures");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.ReadPixels));
            LuaDLL.lua_setfield(L, -2, "ReadPixels");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.Resize));
            LuaDLL.lua_setfield(L, -2, "Resize");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.ResizeEx));
            LuaDLL.lua_setfield(L, -2, "ResizeEx");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.SetPixel));
            LuaDLL.lua_setfield(L, -2, "SetPixel");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.SetPixels));
            LuaDLL.lua_setfield(L, -2, "SetPixels");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.Texture2D));
            LuaDLL.lua_setfield(L, -2, "Texture2D");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTexture2D.get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // unbind maps to LuaStatic.removeGameObjectFrameCache, the one entry whose function is
            // not defined in this class.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Stack trace: [mt] becomes [mt, mt], and setglobal stores the copy as mtTexture2D.
            // newtable gives [mt, p], the pushed copy of mt becomes p.__index, p is stored as
            // mtpTexture2D, and the final pop removes mt.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtTexture2D");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpTexture2D");
            LuaDLL.lua_pop(L, 1);
        }



        public static void SetMtLink(System.IntPtr L)
        {
            // Requires the global mtTexture2D from Register and the global mtpTexture to exist.
            // setmetatable makes mtpTexture the metatable of mtTexture2D, so lookups that miss in
            // mtTexture2D go through mtpTexture's __index.
            LuaDLL.lua_getglobal(L, "mtTexture2D");
            LuaDLL.lua_getglobal(L, "mtpTexture");
            LuaDLL.lua_setmetatable(L, -2);

            // This new table becomes the global Texture2D. It carries the type name and a __gc
            // entry that points at LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "Texture2D");
            LuaDLL.lua_setfield(L, -2, "name");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");

            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // The stack is [mt, info, meta, createcstable]. Each pushvalue -4 copies mt, then
            // info, then meta. pcall then runs createcstable(mt, info, meta) and drops any
            // results, which leaves [mt, info, meta].
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // meta becomes info's metatable, and info is stored as the global Texture2D. The final
            // pop removes mtTexture2D, so the stack ends as it started.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "Texture2D");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
