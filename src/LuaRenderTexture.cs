/*
 * Exposes Unity's RenderTexture to Lua through static callbacks. Each callback reads its arguments
 * from the Lua stack, calls the matching RenderTexture member and pushes any result back. Instance
 * callbacks expect the texture in stack slot 1 and raise a Lua error when that slot does not
 * resolve to a RenderTexture. Static callbacks (active, enabled, the GetTemporary family,
 * ReleaseTemporary, SupportsStencil and the constructor) read their own arguments starting at slot
 * 1. Register must run first: it gathers every callback into one table, publishes it as the global
 * mtRenderTexture and wraps it as the __index of mtpRenderTexture. SetMtLink then links that table
 * to mtpTexture and passes it, together with a name/__gc metatable, to the Lua helper
 * createcstable, which builds the global RenderTexture.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Object = UnityEngine.Object;

namespace LuaInterface
{
    /// <summary>
    /// Has no instance state; Lua reaches this class only through the function pointers that
    /// Register stores, so the empty constructor below is never needed by that path.
    /// </summary>
    public class LuaRenderTexture
    {
        public LuaRenderTexture()
        {

        }

        // get
        public static readonly Dictionary<Int64,object> objs = LuaStatic.objs;
        
        /// <summary>
        /// Getter pattern shared by every instance property below: slot 1 holds the Lua-side
        /// object, Funcs.GetObj resolves it, and the as-cast turns anything that is not a
        /// RenderTexture into null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_width(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            // A missing object or one of another type takes this path: traceback gets the text
            // "nullobj call" and lua_error raises a Lua error, so no value is pushed.
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Pushes the width as a Lua integer onto the stack, above the object in slot 1.
            LuaDLL.lua_pushinteger(L, obj.width );
            // The return value tells Lua how many results sit on top of the stack; getters push
            // exactly one.
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_width(IntPtr L)
        {
            // Setter pattern: slot 1 is the object and slot 2 the new value, as Lua passes them
            // for obj:set_width(v).
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // lua_tointeger yields 0 when slot 2 is not a number or a numeric string, so a bad
            // argument sets the width to 0 instead of failing.
            obj.width = LuaDLL.lua_tointeger(L, 2);
            // Setters push nothing and report zero results.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_height(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            LuaDLL.lua_pushinteger(L, obj.height );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_height(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Same conversion as set_width: a non-numeric slot 2 becomes a height of 0.
            obj.height = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_depth(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Depth is sent to Lua as a plain integer, read straight from the texture's depth
            // property.
            LuaDLL.lua_pushinteger(L, obj.depth );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_depth(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // The integer in slot 2 is assigned unchanged; any range check is left to Unity's
            // depth setter.
            obj.depth = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isPowerOfTwo(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // lua_pushboolean turns the C# bool into a Lua true/false.
            LuaDLL.lua_pushboolean(L,obj.isPowerOfTwo );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_isPowerOfTwo(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // lua_toboolean follows Lua truthiness: only nil and false give false, so a Lua 0 or
            // empty string gives true.
            obj.isPowerOfTwo = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        /// <summary>
        /// Read-only from Lua: Register stores no set_sRGB entry, so scripts can query this value
        /// but have no callback to change it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_sRGB(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            LuaDLL.lua_pushboolean(L,obj.sRGB );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_format(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // The format enum crosses to Lua as its underlying integer, so Lua code compares
            // against numeric format values.
            LuaDLL.lua_pushinteger(L, (Int32)obj.format );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_format(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // This reverses get_format's conversion: the integer in slot 2 is cast back to
            // RenderTextureFormat, so a value read by get_format round-trips unchanged.
            obj.format = (RenderTextureFormat)LuaDLL.lua_tointeger(L, 2 );
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_useMipMap(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Pushes the texture's useMipMap flag as a Lua boolean.
            LuaDLL.lua_pushboolean(L,obj.useMipMap );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_useMipMap(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Truthiness applies here as well: passing 0 from Lua enables mipmaps.
            obj.useMipMap = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_generateMips(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            LuaDLL.lua_pushboolean(L,obj.generateMips );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_generateMips(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Slot 2 is read as a boolean under the same truthiness rule as set_useMipMap.
            obj.generateMips = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isCubemap(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Pushes the isCubemap flag as a Lua boolean.
            LuaDLL.lua_pushboolean(L,obj.isCubemap );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_isCubemap(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Any value in slot 2 other than nil or false sets isCubemap to true.
            obj.isCubemap = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isVolume(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Pushes the isVolume flag as a Lua boolean.
            LuaDLL.lua_pushboolean(L,obj.isVolume );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_isVolume(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Any value in slot 2 other than nil or false sets isVolume to true.
            obj.isVolume = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_volumeDepth(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Pushes volumeDepth as a Lua integer.
            LuaDLL.lua_pushinteger(L, obj.volumeDepth );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_volumeDepth(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // A non-numeric slot 2 becomes 0 through lua_tointeger before it is assigned to
            // volumeDepth.
            obj.volumeDepth = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_antiAliasing(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Pushes the antiAliasing sample count as a Lua integer.
            LuaDLL.lua_pushinteger(L, obj.antiAliasing );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_antiAliasing(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // The sample count in slot 2 is passed through as given; only Unity's setter decides
            // whether the value is accepted.
            obj.antiAliasing = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_enableRandomWrite(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Pushes the enableRandomWrite flag as a Lua boolean.
            LuaDLL.lua_pushboolean(L,obj.enableRandomWrite );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_enableRandomWrite(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Slot 2 is read with the same truthiness rule as the other boolean setters.
            obj.enableRandomWrite = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_colorBuffer(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // colorBuffer is a RenderBuffer rather than a number, so it is wrapped through
            // addGameObject2Lua with the type name "RenderBuffer"; there is no setter for it.
            LuaStatic.addGameObject2Lua( L, obj.colorBuffer ,"RenderBuffer");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_depthBuffer(IntPtr L)
        {
            RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }
            // Wrapped the same way as get_colorBuffer, again with the type name "RenderBuffer" and
            // no setter.
            LuaStatic.addGameObject2Lua( L, obj.depthBuffer ,"RenderBuffer");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_active(IntPtr L)
        {
            // active is static in Unity, so this getter reads no object from slot 1. When no
            // texture is active, a null with an empty type name is passed to addGameObject2Lua.
            if(UnityEngine.RenderTexture.active==null)
            {
                LuaStatic.addGameObject2Lua(L, null , string.Empty);
            }
            else
            {
            LuaStatic.addGameObject2Lua( L, UnityEngine.RenderTexture.active, "RenderTexture");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_active(IntPtr L)
        {
            // The new active texture is in slot 1, because this setter has no self object. Passing
            // nil clears the active render target.
            if( LuaDLL.lua_isnil( L, 1 ) == false )
            {
                // A direct cast is used here, so a slot holding some other C# type throws an
                // InvalidCastException instead of becoming null as the as-casts elsewhere do.
                UnityEngine.RenderTexture.active = (RenderTexture)Funcs.GetObj(L, 1); 
            }
            else
            {
                UnityEngine.RenderTexture.active = null;
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_enabled(IntPtr L)
        {
            // enabled is a static Unity flag, so nothing is read from the stack before the push.
            LuaDLL.lua_pushboolean(L,UnityEngine.RenderTexture.enabled );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_enabled(IntPtr L)
        {
            // Because there is no self argument, the flag comes from slot 1 rather than slot 2.
            UnityEngine.RenderTexture.enabled = LuaDLL.lua_toboolean(L, 1);
            return 0;
        }

        // Functions
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetTemporary(IntPtr L)
        {
           
            // The full GetTemporary form reads slots 1 to 6 as width, height, depth buffer bits,
            // format, read/write mode and antiAliasing. Slot 7 may carry a type name.
            int width=0;
            width= LuaDLL.lua_tointeger(L, 1);

            int height=0;
            height= LuaDLL.lua_tointeger(L, 2);

            int depthBuffer=0;
            depthBuffer= LuaDLL.lua_tointeger(L, 3);

            RenderTextureFormat format= 0;
            // Both enums arrive as integers and are cast straight across, so a missing slot (read
            // as 0) selects the first value of each enum.
            format=(RenderTextureFormat)LuaDLL.lua_tointeger(L, 4);

            RenderTextureReadWrite readWrite= 0;
            readWrite=(RenderTextureReadWrite)LuaDLL.lua_tointeger(L, 5);

            int antiAliasing=0;
            antiAliasing= LuaDLL.lua_tointeger(L, 6);

            // The texture comes from Unity's temporary pool; Lua code is expected to return it
            // through ReleaseTemporary.
            UnityEngine.RenderTexture texture=UnityEngine.RenderTexture.GetTemporary( width, height, depthBuffer, format, readWrite, antiAliasing);
            
            // By default the type name is taken from the runtime class of the texture, so a
            // subclass is reported under its own name.
            string typeName=texture!=null?texture.GetType().Name : string.Empty;

            // lua_isstring is also true for numbers, so a numeric slot 7 is converted to text and
            // then used as the type name.
            if (LuaDLL.lua_isstring( L, 7 ) )
            {
                typeName= LuaDLL.lua_tostring( L ,7);
            }

            // A null texture is sent with an empty type name, whatever slot 7 held, leaving
            // addGameObject2Lua to represent the missing value.
            if(texture==null)
            {
                LuaStatic.addGameObject2Lua(L, null , string.Empty);
            }
            else
            {
            LuaStatic.addGameObject2Lua(L, texture , typeName);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetTemporary_2(IntPtr L)
        {
           
            // The five-argument form is the same as GetTemporary minus antiAliasing, so the
            // optional type name moves up to slot 6.
            int width=0;
            width= LuaDLL.lua_tointeger(L, 1);

            int height=0;
            height= LuaDLL.lua_tointeger(L, 2);

            int depthBuffer=0;
            depthBuffer= LuaDLL.lua_tointeger(L, 3);

            RenderTextureFormat format= 0;
            format=(RenderTextureFormat)LuaDLL.lua_tointeger(L, 4);

            RenderTextureReadWrite readWrite= 0;
            readWrite=(RenderTextureReadWrite)LuaDLL.lua_tointeger(L, 5);

            UnityEngine.RenderTexture texture=UnityEngine.RenderTexture.GetTemporary( width, height, depthBuffer, format, readWrite);
            
            string typeName=texture!=null?texture.GetType().Name : string.Empty;

            // Only a string or number in slot 6 replaces the default type name.
            if (LuaDLL.lua_isstring( L, 6 ) )
            {
                typeName= LuaDLL.lua_tostring( L ,6);
            }

            if(texture==null)
            {
                LuaStatic.addGameObject2Lua(L, null , string.Empty);
            }
            else
            {
            LuaStatic.addGameObject2Lua(L, texture , typeName);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetTemporary_3(IntPtr L)
        {
           
            // The four-argument form stops after format (slot 4), so the optional type name is in
            // slot 5.
            int width=0;
            width= LuaDLL.lua_tointeger(L, 1);

            int height=0;
            height= LuaDLL.lua_tointeger(L, 2);

            int depthBuffer=0;
            depthBuffer= LuaDLL.lua_tointeger(L, 3);

            RenderTextureFormat format= 0;
            format=(RenderTextureFormat)LuaDLL.lua_tointeger(L, 4);

            UnityEngine.RenderTexture texture=UnityEngine.RenderTexture.GetTemporary( width, height, depthBuffer, format);
            
            string typeName=texture!=null?texture.GetType().Name : string.Empty;

            if (LuaDLL.lua_isstring( L, 5 ) )
            {
                typeName= LuaDLL.lua_tostring( L ,5);
            }

            if(texture==null)
            {
                LuaStatic.addGameObject2Lua(L, null , string.Empty);
            }
            else
            {
            LuaStatic.addGameObject2Lua(L, texture , typeName);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetTemporary_4(IntPtr L)
        {
           
            // The three-argument form passes only width, height and depth bits; the optional type
            // name is in slot 4.
            int width=0;
            width= LuaDLL.lua_tointeger(L, 1);

            int height=0;
            height= LuaDLL.lua_tointeger(L, 2);

            int depthBuffer=0;
            depthBuffer= LuaDLL.lua_tointeger(L, 3);

            UnityEngine.RenderTexture texture=UnityEngine.RenderTexture.GetTemporary( width, height, depthBuffer);
            
            string typeName=texture!=null?texture.GetType().Name : string.Empty;

            if (LuaDLL.lua_isstring( L, 4 ) )
            {
                typeName= LuaDLL.lua_tostring( L ,4);
            }

            if(texture==null)
            {
                LuaStatic.addGameObject2Lua(L, null , string.Empty);
            }
            else
            {
            LuaStatic.addGameObject2Lua(L, texture , typeName);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetTemporary_5(IntPtr L)
        {
           
            // Two-argument form. For example, GetTemporary_5(256, 128) asks Unity for a 256x128
            // texture and reports its class name unless slot 3 holds a string.
            int width=0;
            width= LuaDLL.lua_tointeger(L, 1);

            int height=0;
            height= LuaDLL.lua_tointeger(L, 2);

            UnityEngine.RenderTexture texture=UnityEngine.RenderTexture.GetTemporary( width, height);
            
            string typeName=texture!=null?texture.GetType().Name : string.Empty;

            // The type name override for this form is read from slot 3.
            if (LuaDLL.lua_isstring( L, 3 ) )
            {
                typeName= LuaDLL.lua_tostring( L ,3);
            }

            if(texture==null)
            {
                LuaStatic.addGameObject2Lua(L, null , string.Empty);
            }
            else
            {
            LuaStatic.addGameObject2Lua(L, texture , typeName);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ReleaseTemporary(IntPtr L)
        {
           
            // Slot 1 holds the texture to return to the pool; nil is forwarded to Unity as null
            // rather than raising a Lua error.
            UnityEngine.RenderTexture width=null;
            if( LuaDLL.lua_isnil( L, 1 ) == false )
            {
                width = (RenderTexture)Funcs.GetObj(L, 1); 
            }
            else
            {
                width = null;
            }

            // Static call, so the texture is passed as an argument instead of being used as the
            // call's target.
            UnityEngine.RenderTexture.ReleaseTemporary( width);
            
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Create(IntPtr L)
        {
            // Create, Release, IsCreated, DiscardContents and MarkRestoreExpected all guard slot 1
            // in the same way as the property getters.
            UnityEngine.RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }

           
            // Unity reports whether the hardware texture exists after the call, and that bool
            // becomes the single Lua result.
            Boolean texture=obj. Create( );
            
            LuaDLL.lua_pushboolean(L,texture );

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Release(IntPtr L)
        {
            UnityEngine.RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }

           
            
            // Release pushes nothing, so Lua gets no return value.
            obj. Release( );
            

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int IsCreated(IntPtr L)
        {
            UnityEngine.RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }

           
            // IsCreated lets Lua check whether a texture needs Create again before it is used.
            Boolean texture=obj. IsCreated( );
            
            LuaDLL.lua_pushboolean(L,texture );

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int DiscardContents(IntPtr L)
        {
            UnityEngine.RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }

           
            
            // This zero-argument overload is registered as DiscardContents, and the two-flag
            // overload as DiscardContents_2, because Lua has no overloading by signature.
            obj. DiscardContents( );
            

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int DiscardContents_2(IntPtr L)
        {
            UnityEngine.RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }

           
            Boolean width= false;
            // The two flags come from slots 2 and 3 and are read with Lua truthiness, so leaving
            // either out gives false.
            width= LuaDLL.lua_toboolean(L, 2);

            Boolean height= false;
            height= LuaDLL.lua_toboolean(L, 3);

            
            obj. DiscardContents( width, height);
            

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int MarkRestoreExpected(IntPtr L)
        {
            UnityEngine.RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }

           
            
            // This is a plain instance call; nothing is read beyond slot 1 and nothing is pushed.
            obj. MarkRestoreExpected( );
            

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetGlobalShaderProperty(IntPtr L)
        {
            UnityEngine.RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }

           
            String width= null;
            // The shader property name comes from slot 2, and a number there is converted to its
            // text form by lua_tostring.
            width= LuaDLL.lua_tostring(L, 2);

            
            obj. SetGlobalShaderProperty( width);
            

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetTexelOffset(IntPtr L)
        {
            UnityEngine.RenderTexture obj = Funcs.GetObj(L, 1) as RenderTexture; 
            if( obj == null )
            {   
                LuaStatic.traceback( L, "nullobj call");LuaDLL.lua_error( L ); return 1; 
            }

           
            Vector2 texture=obj. GetTexelOffset( );
            
            // The Vector2 result is written by LuaStatic.WriteVector2ToLua and counts as one Lua
            // return value.
            LuaStatic.WriteVector2ToLua(L,texture );

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SupportsStencil(IntPtr L)
        {
           
            // Static query: slot 1 is the texture to test. Nil is forwarded as null, and a
            // non-RenderTexture value throws on the direct cast.
            UnityEngine.RenderTexture width=null;
            if( LuaDLL.lua_isnil( L, 1 ) == false )
            {
                width = (RenderTexture)Funcs.GetObj(L, 1); 
            }
            else
            {
                width = null;
            }

            // The bool result from Unity is pushed as the single Lua return value.
            Boolean texture=UnityEngine.RenderTexture.SupportsStencil( width);
            
            LuaDLL.lua_pushboolean(L,texture );

            return 1;
        }

        // Constructors
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RenderTexture(IntPtr L)
        {
            
            // The constructor reads width, height and depth bits from slots 1 to 3; each missing
            // or non-numeric slot becomes 0.
            int width=0;
            width= LuaDLL.lua_tointeger(L, 1);

            int height=0;
            height= LuaDLL.lua_tointeger(L, 2);

            int depthBuffer=0;
            depthBuffer= LuaDLL.lua_tointeger(L, 3);

            RenderTexture texture = new UnityEngine.RenderTexture( width, height, depthBuffer);
            
            // Unlike the GetTemporary wrappers, the type name here is fixed as "RenderTexture" and
            // there is no optional override slot.
            LuaStatic.addGameObject2Lua(L, texture,"RenderTexture");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // The userdata address in slot 1 is the key used in objs. A non-userdata value gives a
            // zero pointer, which would only match an entry stored under key 0.
            IntPtr ptr =LuaDLL.lua_touserdata(L,1);
            RenderTexture go=null;
            object obj = null;
            // Two cases count as nil: the address has no entry in objs, or it maps to a texture
            // that Unity's overloaded == treats as null because it was destroyed.
            if (objs.TryGetValue(ptr.ToInt64(), out obj))
            {
                go=(RenderTexture)obj;
                // Unity's == returns true for destroyed objects as well as real nulls, so a
                // released wrapper still reports nil.
                LuaDLL.lua_pushboolean(L, go==null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            
            return 1;
        }

        /// <summary>
        /// Builds the method table, leaving the Lua stack as it found it. It must run before
        /// SetMtLink, which reads the mtRenderTexture global this method creates.
        /// </summary>
        public static void Register(IntPtr L)
        {
            // Each pair below pushes a callback and then stores it under its name with
            // lua_setfield(-2), which pops the function and leaves the table on top.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_width);
            LuaDLL.lua_setfield(L, -2, "get_width");

            LuaDLL.lua_pushstdcallcfunction(L, set_width);
            LuaDLL.lua_setfield(L, -2, "set_width");

            LuaDLL.lua_pushstdcallcfunction(L, get_height);
            LuaDLL.lua_setfield(L, -2, "get_height");

            LuaDLL.lua_pushstdcallcfunction(L, set_height);
            LuaDLL.lua_setfield(L, -2, "set_height");

            LuaDLL.lua_pushstdcallcfunction(L, get_depth);
            LuaDLL.lua_setfield(L, -2, "get_depth");

            LuaDLL.lua_pushstdcallcfunction(L, set_depth);
            LuaDLL.lua_setfield(L, -2, "set_depth");

            LuaDLL.lua_pushstdcallcfunction(L, get_isPowerOfTwo);
            LuaDLL.lua_setfield(L, -2, "get_isPowerOfTwo");

            LuaDLL.lua_pushstdcallcfunction(L, set_isPowerOfTwo);
            LuaDLL.lua_setfield(L, -2, "set_isPowerOfTwo");

            LuaDLL.lua_pushstdcallcfunction(L, get_sRGB);
            LuaDLL.lua_setfield(L, -2, "get_sRGB");

            LuaDLL.lua_pushstdcallcfunction(L, get_format);
            LuaDLL.lua_setfield(L, -2, "get_format");

            LuaDLL.lua_pushstdcallcfunction(L, set_format);
            LuaDLL.lua_setfield(L, -2, "set_format");

            LuaDLL.lua_pushstdcallcfunction(L, get_useMipMap);
            LuaDLL.lua_setfield(L, -2, "get_useMipMap");

            LuaDLL.lua_pushstdcallcfunction(L, set_useMipMap);
            LuaDLL.lua_setfield(L, -2, "set_useMipMap");

            LuaDLL.lua_pushstdcallcfunction(L, get_generateMips);
            LuaDLL.lua_setfield(L, -2, "get_generateMips");

            LuaDLL.lua_pushstdcallcfunction(L, set_generateMips);
            LuaDLL.lua_setfield(L, -2, "set_generateMips");

            LuaDLL.lua_pushstdcallcfunction(L, get_isCubemap);
            LuaDLL.lua_setfield(L, -2, "get_isCubemap");

            LuaDLL.lua_pushstdcallcfunction(L, set_isCubemap);
            LuaDLL.lua_setfield(L, -2, "set_isCubemap");

            LuaDLL.lua_pushstdcallcfunction(L, get_isVolume);
            LuaDLL.lua_setfield(L, -2, "get_isVolume");

            LuaDLL.lua_pushstdcallcfunction(L, set_isVolume);
            LuaDLL.lua_setfield(L, -2, "set_isVolume");

            LuaDLL.lua_pushstdcallcfunction(L, get_volumeDepth);
            LuaDLL.lua_setfield(L, -2, "get_volumeDepth");

            LuaDLL.lua_pushstdcallcfunction(L, set_volumeDepth);
            LuaDLL.lua_setfield(L, -2, "set_volumeDepth");

            LuaDLL.lua_pushstdcallcfunction(L, get_antiAliasing);
            LuaDLL.lua_setfield(L, -2, "get_antiAliasing");

            LuaDLL.lua_pushstdcallcfunction(L, set_antiAliasing);
            LuaDLL.lua_setfield(L, -2, "set_antiAliasing");

            LuaDLL.lua_pushstdcallcfunction(L, get_enableRandomWrite);
            LuaDLL.lua_setfield(L, -2, "get_enableRandomWrite");

            LuaDLL.lua_pushstdcallcfunction(L, set_enableRandomWrite);
            LuaDLL.lua_setfield(L, -2, "set_enableRandomWrite");

            LuaDLL.lua_pushstdcallcfunction(L, get_colorBuffer);
            LuaDLL.lua_setfield(L, -2, "get_colorBuffer");

            LuaDLL.lua_pushstdcallcfunction(L, get_depthBuffer);
            LuaDLL.lua_setfield(L, -2, "get_depthBuffer");

            LuaDLL.lua_pushstdcallcfunction(L, get_active);
            LuaDLL.lua_setfield(L, -2, "get_active");

            LuaDLL.lua_pushstdcallcfunction(L, set_active);
            LuaDLL.lua_setfield(L, -2, "set_active");

            LuaDLL.lua_pushstdcallcfunction(L, get_enabled);
            LuaDLL.lua_setfield(L, -2, "get_enabled");

            LuaDLL.lua_pushstdcallcfunction(L, set_enabled);
            LuaDLL.lua_setfield(L, -2, "set_enabled");

            LuaDLL.lua_pushstdcallcfunction(L, GetTemporary);
            LuaDLL.lua_setfield(L, -2, "GetTemporary");

            LuaDLL.lua_pushstdcallcfunction(L, GetTemporary_2);
            LuaDLL.lua_setfield(L, -2, "GetTemporary_2");

            LuaDLL.lua_pushstdcallcfunction(L, GetTemporary_3);
            LuaDLL.lua_setfield(L, -2, "GetTemporary_3");

            LuaDLL.lua_pushstdcallcfunction(L, GetTemporary_4);
            LuaDLL.lua_setfield(L, -2, "GetTemporary_4");

            LuaDLL.lua_pushstdcallcfunction(L, GetTemporary_5);
            LuaDLL.lua_setfield(L, -2, "GetTemporary_5");

            LuaDLL.lua_pushstdcallcfunction(L, ReleaseTemporary);
            LuaDLL.lua_setfield(L, -2, "ReleaseTemporary");

            LuaDLL.lua_pushstdcallcfunction(L, Create);
            LuaDLL.lua_setfield(L, -2, "Create");

            LuaDLL.lua_pushstdcallcfunction(L, Release);
            LuaDLL.lua_setfield(L, -2, "Release");

            LuaDLL.lua_pushstdcallcfunction(L, IsCreated);
            LuaDLL.lua_setfield(L, -2, "IsCreated");

            LuaDLL.lua_pushstdcallcfunction(L, DiscardContents);
            LuaDLL.lua_setfield(L, -2, "DiscardContents");

            LuaDLL.lua_pushstdcallcfunction(L, DiscardContents_2);
            LuaDLL.lua_setfield(L, -2, "DiscardContents_2");

            LuaDLL.lua_pushstdcallcfunction(L, MarkRestoreExpected);
            LuaDLL.lua_setfield(L, -2, "MarkRestoreExpected");

            LuaDLL.lua_pushstdcallcfunction(L, SetGlobalShaderProperty);
            LuaDLL.lua_setfield(L, -2, "SetGlobalShaderProperty");

            LuaDLL.lua_pushstdcallcfunction(L, GetTexelOffset);
            LuaDLL.lua_setfield(L, -2, "GetTexelOffset");

            LuaDLL.lua_pushstdcallcfunction(L, SupportsStencil);
            LuaDLL.lua_setfield(L, -2, "SupportsStencil");
            LuaDLL.lua_pushstdcallcfunction(L, RenderTexture);
            LuaDLL.lua_setfield(L, -2, "RenderTexture");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // The Lua name "unbind" is bound to LuaStatic.removeGameObjectFrameCache; no function
            // in this class is registered under it.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            // The copy is consumed by setglobal, which keeps the method table on the stack for the
            // __index step below.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtRenderTexture");
        
            
            // Stack is [methods, new]. pushvalue(-2) copies methods, and setfield stores it as
            // new.__index, so lookups on objects whose metatable is mtpRenderTexture reach these
            // callbacks.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue( L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpRenderTexture");
            // After setglobal pops mtpRenderTexture, only the method table remains, and this pop
            // restores the original stack height.
            LuaDLL.lua_pop(L,1);
        }
    
        /// <summary>
        /// Expects Register to have run, and expects the mtpTexture global to be set up elsewhere.
        /// If that global is missing, lua_getglobal pushes nil and the method table is left without
        /// a metatable.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtRenderTexture");
            LuaDLL.lua_getglobal(L, "mtpTexture");
            // Gives mtRenderTexture the metatable mtpTexture, so names not found in this table are
            // looked up through mtpTexture's __index.
            LuaDLL.lua_setmetatable(L, -2);

            // This second table carries the class name and the __gc hook, so collection of a
            // wrapped object goes through LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "RenderTexture");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");

            // A third, empty table is pushed, leaving the stack as [methods, meta, empty].
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal( L, "createcstable" );
            // Each pushvalue(-4) reaches three slots back from a stack that has just grown by one.
            // The three calls therefore copy methods, meta and empty in that order as the
            // arguments to createcstable.
            LuaDLL.lua_pushvalue(L,-4);
            LuaDLL.lua_pushvalue(L,-4);
            LuaDLL.lua_pushvalue(L,-4);
            // pcall consumes the function and its three arguments and keeps no results, which
            // restores [methods, meta, empty].
            LuaDLL.lua_pcall(L, 3, 0, 0 );
            // Pops the empty table and makes it the metatable of meta, the value now at -2.
            LuaDLL.lua_setmetatable(L, -2);
            // Pops meta and publishes it as the global RenderTexture, the name Lua code uses for
            // this class.
            LuaDLL.lua_setglobal(L, "RenderTexture");
        
            // Removes the method table that lua_getglobal pushed at the start, restoring the
            // caller's stack.
            LuaDLL.lua_pop(L, 1);
   
        }
    }
}
