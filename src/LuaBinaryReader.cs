/*
 * Exposes System.IO.BinaryReader to Lua. A reader is built from an Octets buffer with Create or
 * from a Lua string with CreateFromLuaString; each wraps a MemoryStream over those bytes and is
 * then read sequentially, with every read advancing the stream position. Fixed-size readers push
 * Lua numbers or booleans, while ReadBytes, ReadAllBytes, ReadUInt64 and ReadInt64 return raw
 * bytes as Lua strings and ReadUnicodeString decodes UTF-16. Most methods after SetMtLink find
 * argument 1 by its userdata address in objs, and all of them except Create turn a .NET exception
 * into a Lua error with a traceback.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;

	public class LuaBinaryReader
	{
		public LuaBinaryReader()
		{
		}
		/// <summary>
		/// Shared with LuaStatic.objs. Create, ReadBytes, ReadUnicodeString, ReadUInt64,
		/// get_position and get_length use the userdata pointer of argument 1 as the key into this
		/// map.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadBoolean(IntPtr L)
		{
			System.IO.BinaryReader ths0 = Funcs.GetObj(L, 1) as System.IO.BinaryReader;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Each Read wrapper consumes bytes at the stream's current position and moves past
			// them, so the order of calls from Lua must match the data layout. BinaryReader is
			// little-endian, and for example ReadInt16 takes 2 bytes, ReadInt32 4 and ReadDouble
			// 8.
			Boolean ret0 = ths0.ReadBoolean();
			LuaDLL.lua_pushboolean(L, ret0);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadByte(IntPtr L)
		{
			System.IO.BinaryReader ths0 = Funcs.GetObj(L, 1) as System.IO.BinaryReader;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Byte ret0 = ths0.ReadByte();
			LuaDLL.lua_pushinteger(L, ret0);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadDouble(IntPtr L)
		{
			System.IO.BinaryReader ths0 = Funcs.GetObj(L, 1) as System.IO.BinaryReader;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Double ret0 = ths0.ReadDouble();
			LuaDLL.lua_pushnumber(L, ret0);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadInt16(IntPtr L)
		{
			System.IO.BinaryReader ths0 = Funcs.GetObj(L, 1) as System.IO.BinaryReader;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Int16 ret0 = ths0.ReadInt16();
			LuaDLL.lua_pushinteger(L, ret0);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadInt32(IntPtr L)
		{
			System.IO.BinaryReader ths0 = Funcs.GetObj(L, 1) as System.IO.BinaryReader;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Int32 ret0 = ths0.ReadInt32();
			LuaDLL.lua_pushinteger(L, ret0);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadSByte(IntPtr L)
		{
			System.IO.BinaryReader ths0 = Funcs.GetObj(L, 1) as System.IO.BinaryReader;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			SByte ret0 = ths0.ReadSByte();
			LuaDLL.lua_pushinteger(L, ret0);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadSingle(IntPtr L)
		{
			System.IO.BinaryReader ths0 = Funcs.GetObj(L, 1) as System.IO.BinaryReader;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Single ret0 = ths0.ReadSingle();
			// The 4-byte float is widened when it is pushed as a Lua number.
			LuaDLL.lua_pushnumber(L, ret0);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadUInt16(IntPtr L)
		{
			System.IO.BinaryReader ths0 = Funcs.GetObj(L, 1) as System.IO.BinaryReader;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UInt16 ret0 = ths0.ReadUInt16();
			LuaDLL.lua_pushnumber(L, ret0);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadUInt32(IntPtr L)
		{
			System.IO.BinaryReader ths0 = Funcs.GetObj(L, 1) as System.IO.BinaryReader;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UInt32 ret0 = ths0.ReadUInt32();
			// ReadUInt32 can return up to 4294967295, which is above Int32.MaxValue; like
			// ReadUInt16 it is pushed with lua_pushnumber rather than lua_pushinteger.
			LuaDLL.lua_pushnumber(L, ret0);
			return 1;
		}

        /// <summary>
        /// The table holds the instance readers together with the constructors Create and
        /// CreateFromLuaString. The constructors treat argument 1 as their input (an Octets
        /// userdata or a string), not as a reader. The remaining fields after unbind point at the
        /// methods declared further down in this class.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, ReadBoolean);
            LuaDLL.lua_setfield(L, -2, "ReadBoolean");
            LuaDLL.lua_pushstdcallcfunction(L, ReadByte);
            LuaDLL.lua_setfield(L, -2, "ReadByte");
            LuaDLL.lua_pushstdcallcfunction(L, ReadDouble);
            LuaDLL.lua_setfield(L, -2, "ReadDouble");
            LuaDLL.lua_pushstdcallcfunction(L, ReadInt16);
            LuaDLL.lua_setfield(L, -2, "ReadInt16");
            LuaDLL.lua_pushstdcallcfunction(L, ReadInt32);
            LuaDLL.lua_setfield(L, -2, "ReadInt32");
            LuaDLL.lua_pushstdcallcfunction(L, ReadSByte);
            LuaDLL.lua_setfield(L, -2, "ReadSByte");
            LuaDLL.lua_pushstdcallcfunction(L, ReadSingle);
            LuaDLL.lua_setfield(L, -2, "ReadSingle");
            LuaDLL.lua_pushstdcallcfunction(L, ReadUInt16);
            LuaDLL.lua_setfield(L, -2, "ReadUInt16");
            LuaDLL.lua_pushstdcallcfunction(L, ReadUInt32);
            LuaDLL.lua_setfield(L, -2, "ReadUInt32");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushstdcallcfunction(L, Create);
            LuaDLL.lua_setfield(L, -2, "Create");
            LuaDLL.lua_pushstdcallcfunction(L, CreateFromLuaString);
            LuaDLL.lua_setfield(L, -2, "CreateFromLuaString");
            LuaDLL.lua_pushstdcallcfunction(L, ReadBytes);
            LuaDLL.lua_setfield(L, -2, "ReadBytes");
            LuaDLL.lua_pushstdcallcfunction(L, ReadAllBytes);
            LuaDLL.lua_setfield(L, -2, "ReadAllBytes");
            LuaDLL.lua_pushstdcallcfunction(L, ReadInt64);
            LuaDLL.lua_setfield(L, -2, "ReadInt64");
            LuaDLL.lua_pushstdcallcfunction(L, ReadUInt64);
            LuaDLL.lua_setfield(L, -2, "ReadUInt64");
            LuaDLL.lua_pushstdcallcfunction(L, ReadUnicodeString);
            LuaDLL.lua_setfield(L, -2, "ReadUnicodeString");
            LuaDLL.lua_pushstdcallcfunction(L, get_position);
            LuaDLL.lua_setfield(L, -2, "get_position");
            LuaDLL.lua_pushstdcallcfunction(L, get_length);
            LuaDLL.lua_setfield(L, -2, "get_length");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtBinaryReader");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpBinaryReader");
            LuaDLL.lua_pop(L, 1);
        }
        /// <summary>
        /// Follows the same stack sequence as the other SetMtLink methods. The global BinaryReader
        /// gets name and __gc, and createcstable is called with the method table, that global table
        /// and its new metatable. mtBinaryReader must already exist from Register.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtBinaryReader");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "BinaryReader");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "BinaryReader");
            LuaDLL.lua_pop(L, 1);
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Create(IntPtr L)
		{
			// Argument 1 must be a userdata tracked in objs that holds an Octets. An unknown
			// userdata raises a Lua error before any stream is built.
			IntPtr udata = LuaDLL.lua_touserdata(L, 1);
			GNET.Common.Octets obj = null;
            System.Object o = null;
            if (objs.TryGetValue(udata.ToInt64(), out o))
            {
                obj = (GNET.Common.Octets)o;
            }
            else
            {
                LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
            }
			// A MemoryStream built over an existing array reads that array without copying, and
			// here it exposes only the first size() bytes of buffer(). For example, size 12 inside
			// a 64-byte buffer gives a stream of Length 12 starting at position 0.
			System.IO.MemoryStream ms = new System.IO.MemoryStream(obj.buffer(), 0, obj.size());
			System.IO.BinaryReader ret0 = new System.IO.BinaryReader(ms);
			// addGameObject2Lua hands the new reader to Lua under the type name BinaryReader, and
			// the 1 returned counts it as the single result.
			LuaStatic.addGameObject2Lua(L, ret0, "BinaryReader");
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CreateFromLuaString(IntPtr L)
		{
			try
			{
                // The Lua string's bytes become the whole content of the stream, with reading
                // starting at position 0.
                Byte[] bytes = LuaDLL.lua_tolstring(L, 1);
                System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes);
                System.IO.BinaryReader ret0 = new System.IO.BinaryReader(ms);
                LuaStatic.addGameObject2Lua(L, ret0, "BinaryReader");
			}
			catch (Exception e)
			{
                // Any exception becomes a Lua error that carries the exception text.
                LuaStatic.traceback(L, e.ToString());
                LuaDLL.lua_error(L);
			}
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadBytes(IntPtr L)
		{
			try
			{
                IntPtr udata = LuaDLL.lua_touserdata(L, 1);
                System.IO.BinaryReader obj = null;
                System.Object o = null;
                if (objs.TryGetValue(udata.ToInt64(), out o))
                {
                    obj = (System.IO.BinaryReader)o;
                }
                else
                {
                    LuaStatic.traceback(L, "Lua traceback:");
                    LuaDLL.lua_error(L);
                    return 1;
                }
                // count defaults to 0 when argument 2 is nil, which yields an empty string. A
                // negative count makes BinaryReader.ReadBytes throw, so it ends as a Lua error.
                Int32 count = 0;
                if (!LuaDLL.lua_isnil(L, 2))
                {
                    count = LuaDLL.lua_tointeger(L, 2);
                }
                Byte[] ret0 = obj.ReadBytes(count);
                // BinaryReader.ReadBytes returns fewer bytes at the end of the stream, and the
                // pushed length is ret0.Length, so a short read gives a shorter string. For
                // example, with 10 bytes and position 8, a request for 4 returns 2 bytes.
                LuaDLL.lua_pushlstring(L, ret0, ret0.Length);
			}
			catch (Exception e)
			{
                LuaStatic.traceback(L, e.ToString());
                LuaDLL.lua_error(L);
			}
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadUnicodeString(IntPtr L)
		{
			try
			{
                IntPtr udata = LuaDLL.lua_touserdata(L, 1);
                System.IO.BinaryReader obj = null;
                System.Object o = null;
                if (objs.TryGetValue(udata.ToInt64(), out o))
                {
                    obj = (System.IO.BinaryReader)o;
                }
                else
                {
                    LuaStatic.traceback(L, "Lua traceback:");
                    LuaDLL.lua_error(L);
                    return 1;
                }
                Int32 count = 0;
                if (!LuaDLL.lua_isnil(L, 2))
                {
                    count = LuaDLL.lua_tointeger(L, 2);
                }
                // count is a number of bytes, not characters. Encoding.Unicode is UTF-16
                // little-endian, so 6 bytes decode to 3 characters.
                Byte[] bytes = obj.ReadBytes(count);
                String str = System.Text.Encoding.Unicode.GetString(bytes);
                LuaDLL.lua_pushstring(L, str);
			}
			catch (Exception e)
			{
                LuaStatic.traceback(L, e.ToString());
                LuaDLL.lua_error(L);
			}
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadAllBytes(IntPtr L)
		{
            try
            {
                // Unlike the other readers, this one casts GetObj's result directly, so an object
                // of another type throws and becomes a Lua error. A null object returns 0 results
                // instead of raising, so the Lua caller receives nothing.
                System.IO.BinaryReader obj = (System.IO.BinaryReader)(Funcs.GetObj(L, 1));
                if (obj == null)
                    return 0;
                // Reads from the current position to the end of the stream. For example, Length
                // 100 and Position 40 give 60 bytes, and afterwards the position is 100.
                Int32 count = (Int32)(obj.BaseStream.Length - obj.BaseStream.Position);
                Byte[] ret0 = obj.ReadBytes(count);
                LuaDLL.lua_pushlstring(L, ret0, count);
            }
            catch (Exception e)
            {
                LuaStatic.traceback(L, e.ToString());
                LuaDLL.lua_error(L);
            }
            return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadUInt64(IntPtr L)
		{
			try
			{
                IntPtr udata = LuaDLL.lua_touserdata(L, 1);
                System.IO.BinaryReader obj = null;
                System.Object o = null;
                if (objs.TryGetValue(udata.ToInt64(), out o))
                {
                    obj = (System.IO.BinaryReader)o;
                }
                else
                {
                    LuaStatic.traceback(L, "Lua traceback:");
                    LuaDLL.lua_error(L);
                    return 1;
                }
                // The 8 bytes are read as a UInt64 and handed to Lua as the byte string produced
                // by LuaUInt64.UInt64ToBytes, not as a number. A double cannot represent every
                // 64-bit value; 2^53 + 1, for example, is not exact.
                Byte[] i_ret = LuaUInt64.UInt64ToBytes(obj.ReadUInt64());
                LuaDLL.lua_pushlstring(L, i_ret, i_ret.Length);
			}
			catch (Exception e)
			{
                LuaStatic.traceback(L, e.ToString());
                LuaDLL.lua_error(L);
			}
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ReadInt64(IntPtr L)
		{
			// Reads the same 8 bytes as ReadUInt64, because a signed value shares its bit pattern.
			// For example, -1 arrives as the bytes for 18446744073709551615, and interpreting the
			// sign is left to the Lua side.
			return ReadUInt64(L);
		}

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_position(IntPtr L)
        {
			try
			{
                IntPtr udata = LuaDLL.lua_touserdata(L, 1);
                System.IO.BinaryReader obj = null;
                System.Object o = null;
                if (objs.TryGetValue(udata.ToInt64(), out o))
                {
                    obj = (System.IO.BinaryReader)o;
                }
                else
                {
                    LuaStatic.traceback(L, "Lua traceback:");
                    LuaDLL.lua_error(L);
                    return 1;
                }
                // Position is the byte offset of the next read from the start of the stream. For
                // readers made by Create, offset 0 is the start of the Octets buffer.
                Int64 ret = obj.BaseStream.Position;
                LuaDLL.lua_pushnumber(L, ret);
                objs[udata.ToInt64()] = obj;
                return 1;
			}
			catch (Exception e)
			{
                LuaStatic.traceback(L, e.ToString());
                LuaDLL.lua_error(L);
			}           
			return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_length(IntPtr L)
        {
            try
            {
                IntPtr udata = LuaDLL.lua_touserdata(L, 1);
                System.IO.BinaryReader obj = null;
                System.Object o = null;
                if (objs.TryGetValue(udata.ToInt64(), out o))
                {
                    obj = (System.IO.BinaryReader)o;
                }
                else
                {
                    LuaStatic.traceback(L, "Lua traceback:");
                    LuaDLL.lua_error(L);
                    return 1;
                }
                // Length is the total size of the stream and does not change as reading advances.
                // For a reader from Create it equals the Octets size().
                Int64 ret = obj.BaseStream.Length;
                LuaDLL.lua_pushnumber(L, ret);
                objs[udata.ToInt64()] = obj;
                return 1;
            }
            catch (Exception e)
            {
                LuaStatic.traceback(L, e.ToString());
                LuaDLL.lua_error(L);
            }
            return 1;
        }

    }
}
