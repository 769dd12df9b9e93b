/*
 * Exposes GNET.Common.OctetsStream to Lua as a table of callbacks that read typed values from, or
 * write typed values to, a stream passed as the first Lua argument. Register builds that table and
 * publishes it as the global mtOctetsStream, plus a table mtpOctetsStream whose __index points to
 * it. SetMtLink reads mtOctetsStream, so it must run after Register. Most callbacks resolve
 * argument 1 with Funcs.GetObj and raise a Lua error with a traceback if it is not an
 * OctetsStream. The 64-bit callbacks pass values as byte strings and share the objs dictionary,
 * keyed by userdata address.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;


namespace LuaInterface
{
    public class LuaOctetsStream
    {
		/// <summary>
		/// Has no state; Lua reaches this class only through its static callbacks.
		/// </summary>
		public LuaOctetsStream()
		{
		}
		/// <summary>
		/// Refers to the same dictionary instance as LuaStatic.objs, so entries written here are
		/// visible through LuaStatic and the reverse. Keys are userdata addresses converted with
		/// ToInt64.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Lua signature wrap(octets_or_nil [, typename]); leaves one value on the Lua stack,
        /// either the wrapped stream or the result of pushing null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int wrap(IntPtr L)
        {
			GNET.Common.Octets arg0=null;
			// A nil first argument is passed on as a C# null instead of going through
			// Funcs.GetObj; a non-nil value that is not an Octets makes the cast throw.
			if (!LuaDLL.lua_isnil(L,1))
			{
                   arg0=(GNET.Common.Octets)Funcs.GetObj(L, 1);
 
			}
			else
			{
				arg0=null;
			}
			GNET.Common.OctetsStream o=GNET.Common.OctetsStream.wrap(arg0);
			// The default name is the runtime type's short name. For a subclass it is the subclass
			// name, not "OctetsStream".
			string typename=o==null?String.Empty:o.GetType().Name;
			// lua_isstring is also true for numbers, so a numeric second argument is turned into a
			// string and overrides the name.
			if ( LuaDLL.lua_isstring( L, 2 ) )
			{
				typename=LuaDLL.lua_tostring(L, 2);
			}
            // A null result is still pushed through addGameObject2Lua with an empty name, so Lua
            // always gets exactly one return value.
            if(o==null)
            {
                LuaStatic.addGameObject2Lua(L, null, String.Empty); 
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, o,typename); 
            }
			// Tells Lua that one result is on the stack.
			return 1;
		}



        /// <summary>
        /// Each unmarshal callback takes the stream as argument 1, reads one value from it and
        /// pushes that value as its single return.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int unmarshal_byte(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                // The traceback is built before lua_error raises the error; the return after it
                // only satisfies C#'s rule that every path returns a value.
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			byte ret;
			ret=o.unmarshal_byte();
			LuaDLL.lua_pushinteger(L,ret);
			return 1;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int unmarshal_sbyte(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			sbyte ret;
			ret=o.unmarshal_sbyte();
			LuaDLL.lua_pushinteger(L,ret);
			return 1;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int unmarshal_boolean(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			bool ret;
			ret=o.unmarshal_boolean();
			LuaDLL.lua_pushboolean(L,ret);
			return 1;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int unmarshal_short(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			short ret;
			ret=o.unmarshal_short();
			LuaDLL.lua_pushinteger(L,ret);
			return 1;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int unmarshal_ushort(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			ushort ret;
			ret=o.unmarshal_ushort();
			// Pushed with lua_pushnumber, a double, which holds every ushort value exactly.
			LuaDLL.lua_pushnumber(L,ret);
			return 1;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int unmarshal_int(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			int ret;
			ret=o.unmarshal_int();
			LuaDLL.lua_pushinteger(L,ret);
			return 1;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int unmarshal_uint(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			uint ret;
			ret=o.unmarshal_uint();
			// lua_pushnumber is used because values above int.MaxValue, such as 4000000000, would
			// not fit an int. A double holds every uint exactly.
			LuaDLL.lua_pushnumber(L,ret);
			return 1;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int unmarshal_float(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			float ret;
			ret=o.unmarshal_float();
			// The float is widened to double, which is exact, so the Lua number matches the stored
			// float bit for bit.
			LuaDLL.lua_pushnumber(L,ret);
			return 1;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int unmarshal_double(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			double ret;
			ret=o.unmarshal_double();
			LuaDLL.lua_pushnumber(L,ret);
			return 1;
		}



        /// <summary>
        /// Lua signature unmarshal_Octets(stream [, typename]). The name override works as in wrap,
        /// but the optional name is at index 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int unmarshal_Octets(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			GNET.Common.Octets ret;
			ret=o.unmarshal_Octets();
			string typename=ret==null?String.Empty:ret.GetType().Name;
			if ( LuaDLL.lua_isstring( L, 2 ) )
			{
				typename=LuaDLL.lua_tostring(L, 2);
			}
            if(ret==null)
            {
                LuaStatic.addGameObject2Lua(L, null, String.Empty); 
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret,typename); 
            }
			return 1;
		}



        /// <summary>
        /// Reads a value in the stream's compact encoding and pushes it as a double, for the same
        /// range reason as unmarshal_uint.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int uncompact_uint32(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			uint ret;
			ret=o.uncompact_uint32();
			LuaDLL.lua_pushnumber(L,ret);
			return 1;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int uncompact_sint32(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			int ret;
			ret=o.uncompact_sint32();
			LuaDLL.lua_pushinteger(L,ret);
			return 1;
		}



        /// <summary>
        /// Each marshal callback takes the stream as argument 1 and the value as argument 2, writes
        /// it to the stream and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int marshal_byte(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			byte arg0=0;
			// The narrowing cast keeps only the low 8 bits in the default unchecked context. For
			// example, 300 is written as 44 (300 - 256), and -1 becomes 255.
			arg0=(byte)LuaDLL.lua_tointeger(L,2);
			o.marshal_byte(arg0);
			return 0;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int marshal_sbyte(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			sbyte arg0=0;
			// As with marshal_byte, only the low 8 bits are kept. 200 becomes -56 (200 - 256).
			arg0=(sbyte)LuaDLL.lua_tointeger(L,2);
			o.marshal_sbyte(arg0);
			return 0;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int marshal_boolean(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			bool arg0=false;
			// Uses Lua truthiness: nil and false become false, and every other value, including 0,
			// becomes true.
			arg0=LuaDLL.lua_toboolean(L,2);
			o.marshal_boolean(arg0);
			return 0;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int marshal_short(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			short arg0=0;
			// Keeps the low 16 bits. 40000 becomes -25536 (40000 - 65536).
			arg0=(short)LuaDLL.lua_tointeger(L,2);
			o.marshal_short(arg0);
			return 0;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int marshal_ushort(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			ushort arg0=0;
			// Read as a double and cast. A fraction is truncated toward zero, so 65535.9 is
			// written as 65535.
			arg0=(ushort)LuaDLL.lua_tonumber(L,2);
			o.marshal_ushort(arg0);
			return 0;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int marshal_int(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			int arg0=0;
			arg0= LuaDLL.lua_tointeger(L, 2);
			o.marshal_int(arg0);
			return 0;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int marshal_uint(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			uint arg0=0;
			// Read as a double so that values above int.MaxValue, such as 3000000000, arrive
			// intact before the cast to uint.
			arg0=(uint)LuaDLL.lua_tonumber(L,2);
			o.marshal_uint(arg0);
			return 0;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int marshal_float(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			float arg0;
			arg0=(float)LuaDLL.lua_tonumber(L,2);
			o.marshal_float(arg0);
			return 0;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int marshal_double(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			double arg0;
			arg0=(double)LuaDLL.lua_tonumber(L,2);
			o.marshal_double(arg0);
			return 0;
		}



        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int marshal_Octets(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			GNET.Common.Octets arg0=null;
			// A nil second argument is passed to marshal_Octets as null, and a non-nil value that
			// is not an Octets makes the cast throw.
			if (!LuaDLL.lua_isnil(L,2))
			{
                   arg0=(GNET.Common.Octets)Funcs.GetObj(L, 2);
 
			}
			else
			{
				arg0=null;
			}
			o.marshal_Octets(arg0);
			return 0;
		}



        /// <summary>
        /// Lua signature compact_uint32(stream, value [, typename]). It pushes the stream that
        /// compact_uint32 returns, so the name override is read from index 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int compact_uint32(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			uint arg0=0;
			// Read through lua_tonumber for the same range reason as marshal_uint.
			arg0=(uint)LuaDLL.lua_tonumber(L,2);
			GNET.Common.OctetsStream ret;
			ret=o.compact_uint32(arg0);
			string typename=ret==null?String.Empty:ret.GetType().Name;
			if ( LuaDLL.lua_isstring( L, 3 ) )
			{
				typename=LuaDLL.lua_tostring(L, 3);
			}
            if(ret==null)
            {
                LuaStatic.addGameObject2Lua(L, null, String.Empty); 
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret,typename); 
            }
			return 1;
		}



        /// <summary>
        /// Same shape as compact_uint32, but the value is read as an int. The returned stream is
        /// pushed with an optional name from index 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int compact_sint32(IntPtr L)
        {
			GNET.Common.OctetsStream o =  Funcs.GetObj(L, 1) as GNET.Common.OctetsStream;
            if(o==null)
            {
                LuaStatic.traceback(L, "nullobj call");
		        LuaDLL.lua_error(L);
		        return 1;
            }
			int arg0=0;
			arg0= LuaDLL.lua_tointeger(L, 2);
			GNET.Common.OctetsStream ret;
			ret=o.compact_sint32(arg0);
			string typename=ret==null?String.Empty:ret.GetType().Name;
			if ( LuaDLL.lua_isstring( L, 3 ) )
			{
				typename=LuaDLL.lua_tostring(L, 3);
			}
            if(ret==null)
            {
                LuaStatic.addGameObject2Lua(L, null, String.Empty); 
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret,typename); 
            }
			return 1;
		}
 


        /// <summary>
        /// Lua constructor with no arguments. It always pushes the new stream under the fixed name
        /// "OctetsStream", ignoring any subclass name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int OctetsStream(IntPtr L)
        {
			GNET.Common.OctetsStream ret=new GNET.Common.OctetsStream();
            LuaStatic.addGameObject2Lua(L, ret,"OctetsStream"); 
			return 1;

		}



        /// <summary>
        /// Lua constructor that builds the stream over an existing Octets from argument 1. A nil
        /// argument is passed to the constructor as null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int OctetsStream2(IntPtr L)
        {
			GNET.Common.Octets arg0=null;
			if (!LuaDLL.lua_isnil(L,1))
			{
                   arg0=(GNET.Common.Octets)Funcs.GetObj(L, 1);
 
			}
			else
			{
				arg0=null;
			}
			GNET.Common.OctetsStream ret=new GNET.Common.OctetsStream(arg0);
            LuaStatic.addGameObject2Lua(L, ret,"OctetsStream"); 
			return 1;

		}

      
		/// <summary>
		/// Stack use: after lua_newtable the table sits at -1. Each push of a function followed by
		/// lua_setfield(-2) pops that function into the table, so the table stays at -1 throughout.
		/// </summary>
		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L);

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(wrap));
			LuaDLL.lua_setfield(L,-2,"wrap");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(unmarshal_byte));
			LuaDLL.lua_setfield(L,-2,"unmarshal_byte");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(unmarshal_sbyte));
			LuaDLL.lua_setfield(L,-2,"unmarshal_sbyte");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(unmarshal_boolean));
			LuaDLL.lua_setfield(L,-2,"unmarshal_boolean");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(unmarshal_short));
			LuaDLL.lua_setfield(L,-2,"unmarshal_short");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(unmarshal_ushort));
			LuaDLL.lua_setfield(L,-2,"unmarshal_ushort");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(unmarshal_int));
			LuaDLL.lua_setfield(L,-2,"unmarshal_int");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(unmarshal_uint));
			LuaDLL.lua_setfield(L,-2,"unmarshal_uint");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(unmarshal_float));
			LuaDLL.lua_setfield(L,-2,"unmarshal_float");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(unmarshal_double));
			LuaDLL.lua_setfield(L,-2,"unmarshal_double");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(unmarshal_Octets));
			LuaDLL.lua_setfield(L,-2,"unmarshal_Octets");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(uncompact_uint32));
			LuaDLL.lua_setfield(L,-2,"uncompact_uint32");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(uncompact_sint32));
			LuaDLL.lua_setfield(L,-2,"uncompact_sint32");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(marshal_byte));
			LuaDLL.lua_setfield(L,-2,"marshal_byte");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(marshal_sbyte));
			LuaDLL.lua_setfield(L,-2,"marshal_sbyte");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(marshal_boolean));
			LuaDLL.lua_setfield(L,-2,"marshal_boolean");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(marshal_short));
			LuaDLL.lua_setfield(L,-2,"marshal_short");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(marshal_ushort));
			LuaDLL.lua_setfield(L,-2,"marshal_ushort");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(marshal_int));
			LuaDLL.lua_setfield(L,-2,"marshal_int");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(marshal_uint));
			LuaDLL.lua_setfield(L,-2,"marshal_uint");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(marshal_float));
			LuaDLL.lua_setfield(L,-2,"marshal_float");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(marshal_double));
			LuaDLL.lua_setfield(L,-2,"marshal_double");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(marshal_Octets));
			LuaDLL.lua_setfield(L,-2,"marshal_Octets");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(compact_uint32));
			LuaDLL.lua_setfield(L,-2,"compact_uint32");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(compact_sint32));
			LuaDLL.lua_setfield(L,-2,"compact_sint32");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(OctetsStream));
			LuaDLL.lua_setfield(L,-2,"OctetsStream");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(OctetsStream2));
			LuaDLL.lua_setfield(L,-2,"OctetsStream2");

			// The "unbind" field points to LuaStatic.removeGameObjectFrameCache, so Lua scripts
			// get that shared helper under this name.
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L,-2,"unbind");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(marshal_long));
			LuaDLL.lua_setfield(L,-2,"marshal_long");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(marshal_ulong));
			LuaDLL.lua_setfield(L,-2,"marshal_ulong");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(unmarshal_long));
			LuaDLL.lua_setfield(L,-2,"unmarshal_long");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(unmarshal_ulong));
			LuaDLL.lua_setfield(L,-2,"unmarshal_ulong");

			// Stack trace: [M] → pushvalue [M,M] → setglobal leaves [M] and sets mtOctetsStream =
			// M. Then newtable [M,P] → pushvalue [M,P,M] → setfield sets P.__index = M → setglobal
			// sets mtpOctetsStream = P, leaving [M]. The final pop leaves the stack as it was on
			// entry.
			LuaDLL.lua_pushvalue(L,-1);
			LuaDLL.lua_setglobal(L,"mtOctetsStream");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L,-2);
			LuaDLL.lua_setfield(L,-2,"__index");
			LuaDLL.lua_setglobal(L,"mtpOctetsStream");
			LuaDLL.lua_pop(L,1);
	   }
      
		/// <summary>
		/// Requires Register to have run, since it reads mtOctetsStream. Whatever the global
		/// mtpOctets holds when this runs becomes that table's metatable.
		/// </summary>
		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L,"mtOctetsStream");
			LuaDLL.lua_getglobal(L,"mtpOctets");
			// Pops mtpOctets and makes it the metatable of mtOctetsStream, leaving only
			// mtOctetsStream on the stack.
			LuaDLL.lua_setmetatable(L, -2);
			// Builds a table T1 with name = "OctetsStream" and __gc = LuaStatic.GameObjectGC. The
			// stack is now [mtOctetsStream, T1].
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L,"OctetsStream");
			LuaDLL.lua_setfield(L,-2,"name");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L,-2,"__gc");

			// With a new table T2 and the createcstable function on the stack, each pushvalue(-4)
			// copies one of mtOctetsStream, T1 and T2 in that order, because the stack grows by
			// one after each copy. createcstable is then called with those three values and no
			// results.
			LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			// pcall pops the function and its three arguments. Its status is not checked, so an
			// error from createcstable leaves an error value on the stack, which shifts the -2
			// used in the next line.
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// In the normal case the stack is [mtOctetsStream, T1, T2]; this pops T2 and makes it
			// T1's metatable.
			LuaDLL.lua_setmetatable(L,-2);

			// Publishes T1 as the global OctetsStream. The pop then removes mtOctetsStream, so the
			// stack ends as it was on entry.
			LuaDLL.lua_setglobal(L,"OctetsStream");
            LuaDLL.lua_pop(L, 1);
		}



        /// <summary>
        /// 64-bit values travel as Lua strings of raw bytes, because a Lua number is a double and
        /// cannot hold every 64-bit integer exactly (2^53 + 1 is one example). LuaUInt64 converts
        /// between the bytes and the integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int marshal_ulong(IntPtr L)
        {
            IntPtr instPtr=LuaDLL.lua_touserdata(L,1);
			// Uses a direct cast instead of the "as" and null check the other callbacks use, so a
			// wrong argument type surfaces as a cast exception.
			GNET.Common.OctetsStream o =  (GNET.Common.OctetsStream)Funcs.GetObj(L, 1);

			byte [] arg0= LuaDLL.lua_tolstring(L,2);
			o.marshal_ulong(LuaUInt64.BytesToUInt64(arg0));
            // Stores the stream under its userdata address, overwriting any earlier entry at that
            // key. unmarshal_ulong finds streams by that key.
            objs[instPtr.ToInt64()] = o;

			return 0;
		}


        /// <summary>
        /// Signed values take exactly the same byte conversion and marshal_ulong call, so the
        /// stream receives the same 64 bits whatever the sign.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int marshal_long(IntPtr L)
        {
			return marshal_ulong(L);
		}



        /// <summary>
        /// Looks the stream up in objs by the userdata address of argument 1 instead of calling
        /// Funcs.GetObj. If no entry exists for that address, it raises a Lua error with a
        /// traceback.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int unmarshal_ulong(IntPtr L)
        {
            IntPtr instPtr=LuaDLL.lua_touserdata(L,1);
			GNET.Common.OctetsStream o =  null;
			object temp;
			if (objs.TryGetValue(instPtr.ToInt64(),out temp))
			{
				o =  (GNET.Common.OctetsStream) temp;
			}
			else
			{
				LuaStatic.traceback(L, "Lua traceback:");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			// The value read from the stream is turned into bytes and pushed as a binary-safe
			// string of exactly ret.Length bytes, so embedded zero bytes are kept.
			byte[] ret=LuaUInt64.UInt64ToBytes(o.unmarshal_ulong());

			LuaDLL.lua_pushlstring(L,ret,ret.Length);
			return 1;
		}


        /// <summary>
        /// Returns the same byte string as unmarshal_ulong; any signed reading of those bytes is
        /// left to the Lua caller.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int unmarshal_long(IntPtr L)
        {
			return unmarshal_ulong(L);
		}

 

	}
}
