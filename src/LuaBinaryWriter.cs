/*
 * Lets Lua scripts build binary buffers. Create wraps a growable MemoryStream in a BinaryWriter
 * and hands it to Lua. The Write functions then append values in BinaryWriter's little-endian
 * layout, and ToOctets exposes the written bytes as an Octets object. Each function finds its
 * writer from the first argument, either through Funcs.GetObj or by looking up the userdata
 * address in the shared objs registry. Register must run before SetMtLink, because SetMtLink
 * fetches the mtBinaryWriter global that Register creates. Every Lua-callable function returns the
 * number of results it leaves on the Lua stack.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using LuaInterface;
using System.IO;
using GNET.Common;
namespace LuaInterface
{
public class LuaBinaryWriter
{
	
	/// <summary>
	/// Refers to the same dictionary instance as LuaStatic.objs, so every wrapper class reads and
	/// writes one registry that maps a userdata's address to the managed object behind it.
	/// </summary>
	public static readonly Dictionary<long, System.Object> objs = LuaStatic.objs;

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteBoolean(IntPtr L)
	{
		// The as-cast yields null for any first argument that does not resolve to a BinaryWriter,
		// and the check below turns that into a Lua error with a traceback.
		System.IO.BinaryWriter luaobj = Funcs.GetObj(L, 1) as System.IO.BinaryWriter;
		if(luaobj==null){
			LuaStatic.traceback(L,"nullobj call"); 
			LuaDLL.lua_error(L);
			return 1;
		}
		System.Boolean boolen_res = false; 
		// Lua truthiness applies: nil and false write 0, and every other value, including the
		// number 0, writes 1. BinaryWriter stores the bool as a single byte.
		boolen_res = LuaDLL.lua_toboolean(L, 2);
		luaobj.Write(boolen_res);
		
		// Returns 0 because the write leaves no result for Lua.
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteByte(IntPtr L)
	{
		System.IO.BinaryWriter luaobj = Funcs.GetObj(L, 1) as System.IO.BinaryWriter;
		if(luaobj==null){
			LuaStatic.traceback(L,"nullobj call"); 
			LuaDLL.lua_error(L);
			return 1;
		}
		System.Byte byte_res = 0; 
		// In C#'s default unchecked context the cast keeps only the low 8 bits, so 300 is written
		// as 44 and -1 as 255.
		byte_res = (System.Byte)LuaDLL.lua_tointeger(L, 2);
		luaobj.Write(byte_res);
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteDouble(IntPtr L)
	{
		System.IO.BinaryWriter luaobj = Funcs.GetObj(L, 1) as System.IO.BinaryWriter;
		if(luaobj==null){
			LuaStatic.traceback(L,"nullobj call"); 
			LuaDLL.lua_error(L);
			return 1;
		}
		System.Double double_res = 0; 
		// Written as the 8 bytes of an IEEE 754 double, least significant byte first.
		double_res = (System.Double)LuaDLL.lua_tonumber(L, 2);
		luaobj.Write(double_res);
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteSingle(IntPtr L)
	{
		System.IO.BinaryWriter luaobj = Funcs.GetObj(L, 1) as System.IO.BinaryWriter;
		if(luaobj==null){
			LuaStatic.traceback(L,"nullobj call"); 
			LuaDLL.lua_error(L);
			return 1;
		}
		System.Single single_res = 0f; 
		// Narrowing to float rounds to the nearest single-precision value, so 0.1 is stored as
		// about 0.100000001, and the write takes 4 bytes.
		single_res = (System.Single)LuaDLL.lua_tonumber(L, 2);
		luaobj.Write(single_res);
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteInt32(IntPtr L)
	{
		System.IO.BinaryWriter luaobj = Funcs.GetObj(L, 1) as System.IO.BinaryWriter;
		if(luaobj==null){
			LuaStatic.traceback(L,"nullobj call"); 
			LuaDLL.lua_error(L);
			return 1;
		}
		System.Int32 int32_res = 0; 
		// lua_tointeger truncates silently, so 4294967296 becomes 0 and 2147483648 becomes -2147483648.
		int32_res = LuaDLL.lua_tointeger(L, 2);
		// Writes 4 bytes, least significant first, so 1 becomes 01 00 00 00.
		luaobj.Write(int32_res);
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteSByte(IntPtr L)
	{
		System.IO.BinaryWriter luaobj = Funcs.GetObj(L, 1) as System.IO.BinaryWriter;
		if(luaobj==null){
			LuaStatic.traceback(L,"nullobj call"); 
			LuaDLL.lua_error(L);
			return 1;
		}
		System.SByte sbyte_res = 0; 
		// The low 8 bits are read back as signed, so 200 becomes -56 and is written as the single
		// byte 0xC8.
		sbyte_res = (System.SByte)LuaDLL.lua_tointeger(L, 2);
		luaobj.Write(sbyte_res);
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteInt16(IntPtr L)
	{
		System.IO.BinaryWriter luaobj = Funcs.GetObj(L, 1) as System.IO.BinaryWriter;
		if(luaobj==null){
			LuaStatic.traceback(L,"nullobj call"); 
			LuaDLL.lua_error(L);
			return 1;
		}
		System.Int16 int16_res = 0; 
		// Keeps the low 16 bits, so 40000 wraps to -25536; 2 bytes are written.
		int16_res = (System.Int16)LuaDLL.lua_tointeger(L, 2);
		luaobj.Write(int16_res);
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteUInt32(IntPtr L)
	{
		System.IO.BinaryWriter luaobj = Funcs.GetObj(L, 1) as System.IO.BinaryWriter;
		if(luaobj==null){
			LuaStatic.traceback(L,"nullobj call"); 
			LuaDLL.lua_error(L);
			return 1;
		}
		System.UInt32 uint32_res = 0; 
		// Unlike the signed writers, this reads a Lua number rather than an integer, so values
		// from 2147483648 up to 4294967295 reach the cast intact. Fractions are truncated toward
		// zero, so 5.9 is written as 5.
		uint32_res = (System.UInt32)LuaDLL.lua_tonumber(L, 2);
		luaobj.Write(uint32_res);
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteUInt16(IntPtr L)
	{
		System.IO.BinaryWriter luaobj = Funcs.GetObj(L, 1) as System.IO.BinaryWriter;
		if(luaobj==null){
			LuaStatic.traceback(L,"nullobj call"); 
			LuaDLL.lua_error(L);
			return 1;
		}
		System.UInt16 uint16_res = 0; 
		// Converted from a number the same way as WriteUInt32, so 65535.7 writes 65535 as 2 bytes.
		uint16_res = (System.UInt16)LuaDLL.lua_tonumber(L, 2);
		luaobj.Write(uint16_res);
		
		return 0;
	}

	
	/// <summary>
	/// Builds the method table that writer instances use. Each pushstdcallcfunction/setfield pair
	/// stores one function in the table on top of the stack. The unbind entry reuses
	/// LuaStatic.removeGameObjectFrameCache instead of a writer-specific function.
	/// </summary>
	public static void Register(IntPtr L) 
	{
		LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteBoolean));
		LuaDLL.lua_setfield(L, -2, "WriteBoolean");
		
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteByte));
		LuaDLL.lua_setfield(L, -2, "WriteByte");
		
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteDouble));
		LuaDLL.lua_setfield(L, -2, "WriteDouble");
		
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteSingle));
		LuaDLL.lua_setfield(L, -2, "WriteSingle");
		
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteInt32));
		LuaDLL.lua_setfield(L, -2, "WriteInt32");
		
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteSByte));
		LuaDLL.lua_setfield(L, -2, "WriteSByte");
		
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteInt16));
		LuaDLL.lua_setfield(L, -2, "WriteInt16");
		
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteUInt32));
		LuaDLL.lua_setfield(L, -2, "WriteUInt32");
		
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteUInt16));
		LuaDLL.lua_setfield(L, -2, "WriteUInt16");
		
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
		LuaDLL.lua_setfield(L, -2, "unbind");
		
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.Create));
		LuaDLL.lua_setfield(L, -2, "Create");
		
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.ToOctets));
		LuaDLL.lua_setfield(L, -2, "ToOctets");
		
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteBytes));
		LuaDLL.lua_setfield(L, -2, "WriteBytes");
		
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteInt64));
		LuaDLL.lua_setfield(L, -2, "WriteInt64");
		
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteUInt64));
		LuaDLL.lua_setfield(L, -2, "WriteUInt64");
		
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBinaryWriter.WriteOctets));
		LuaDLL.lua_setfield(L, -2, "WriteOctets");
		
		// The table is copied first because lua_setglobal pops the value it stores, and the table
		// is still needed below.
		LuaDLL.lua_pushvalue(L, -1);
		LuaDLL.lua_setglobal(L, "mtBinaryWriter");
              
		// The proxy's __index points at the method table, so a missing key on anything using
		// mtpBinaryWriter as its metatable is looked up among these functions.
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushvalue(L, -2);
		LuaDLL.lua_setfield(L, -2, "__index");
		LuaDLL.lua_setglobal(L, "mtpBinaryWriter");
		
		// Drops the method table, leaving the stack as it was on entry.
		LuaDLL.lua_pop(L, 1);
	}
	
	/// <summary>
	/// Builds the global BinaryWriter class table, named "BinaryWriter" and given a __gc entry. It
	/// gives that table a fresh metatable and passes the method table, the class table and that
	/// metatable to the Lua function createcstable.
	/// </summary>
	public static void SetMtLink(IntPtr L) 
	{
		LuaDLL.lua_getglobal(L, "mtBinaryWriter");
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushstring(L, "BinaryWriter");
	        LuaDLL.lua_setfield(L, -2, "name");
        
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
		LuaDLL.lua_setfield(L, -2, "__gc");
		
		// The stack now holds the method table, the class table and the new metatable. Each push
		// below shifts the earlier entries one slot deeper, so the same offset -4 picks the method
		// table, then the class table, then the metatable, giving createcstable(method, class,
		// meta).
		LuaDLL.lua_newtable(L);		
		LuaDLL.lua_getglobal(L, "createcstable");
		LuaDLL.lua_pushvalue(L,-4);
		LuaDLL.lua_pushvalue(L,-4);
		LuaDLL.lua_pushvalue(L,-4);
		// Called with no results, so on success the stack goes back to method table, class table,
		// metatable.
		LuaDLL.lua_pcall(L, 3, 0, 0);
		
		// Pops the metatable onto the class table. Then setglobal pops the class table, and the
		// last pop discards the method table.
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_setglobal(L, "BinaryWriter");
		LuaDLL.lua_pop(L, 1);
	}

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Create(IntPtr L)
	{
		// A MemoryStream built with no arguments grows as data is written, so the writer has no
		// fixed size.
		System.IO.MemoryStream stream = new System.IO.MemoryStream();
		System.IO.BinaryWriter res = new System.IO.BinaryWriter(stream);
		// Lua receives one result: the top of the stack after addGameObject2Lua registers the
		// writer under the type name BinaryWriter.
		LuaStatic.addGameObject2Lua(L,res,"BinaryWriter");
		return 1;
	}

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CreateFromLuaString(IntPtr L)
	{
		// Reads argument 1 as raw bytes and logs them as hex pairs to Unity's console.
		byte[] luastr = LuaDLL.lua_tolstring(L,1);
		UnityEngine.Debug.Log(BitConverter.ToString(luastr));
		// A MemoryStream over an existing array is fixed in size and starts at position 0. Writes
		// therefore overwrite the string's bytes, and writing past its length throws
		// NotSupportedException.
		System.IO.MemoryStream stream = new System.IO.MemoryStream(luastr);
		System.IO.BinaryWriter res = new System.IO.BinaryWriter(stream);
		LuaStatic.addGameObject2Lua(L,res,"BinaryWriter");
		return 1;
	}

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ToOctets(IntPtr L)
	{
        // Looks up the userdata address in objs directly instead of calling Funcs.GetObj, and
        // raises a Lua error if the address is not registered.
        IntPtr luaP1 = LuaDLL.lua_touserdata(L, 1);

		System.IO.BinaryWriter luaobj = null;
		System.Object obj = null;
        if (objs.TryGetValue(luaP1, out obj))
		{
			luaobj = (System.IO.BinaryWriter)obj;
		}
		else
		{	
                LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
		}


		// The cast relies on the writer wrapping a MemoryStream, as both creators in this file do.
		MemoryStream odd =  (MemoryStream)luaobj.BaseStream;
		// GetBuffer returns the whole backing array, which is usually larger than what was
		// written, so Length limits the Octets to the written bytes. After 5 bytes are written the
		// array may be 256 long, but only 5 bytes are passed.
		GNET.Common.Octets res = new GNET.Common.Octets(odd.GetBuffer(),0,(int)odd.Length);
		LuaStatic.addGameObject2Lua(L,res,"Octets");
		return 1;
	}
		

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteBytes(IntPtr L)
	{
        IntPtr luaP1 = LuaDLL.lua_touserdata(L, 1);

		System.IO.BinaryWriter luaobj = null;
		System.Object obj = null;
        if (objs.TryGetValue(luaP1, out obj))
		{
			luaobj = (System.IO.BinaryWriter)obj;
		}
		else
		{	
                LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
		}

		int Len = 0;
		// Taking the length out means strings with embedded zero bytes come through whole. The
		// bytes live in Lua-owned memory, so they are copied into a managed array before writing.
		IntPtr bytes = LuaDLL.lua_tolstring(L, 2,out Len);
		byte[] managedArray = new byte[Len];
		Marshal.Copy(bytes,managedArray, 0, Len);
		// Writes the raw bytes with no length prefix, so a 3-byte string adds exactly 3 bytes and
		// the reader must know the count.
		luaobj.Write(managedArray);

		return 0;
	}		


        [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteUInt64(IntPtr L)
	{
        IntPtr luaP1 = LuaDLL.lua_touserdata(L, 1);

		System.IO.BinaryWriter luaobj = null;
		System.Object obj = null;
        if (objs.TryGetValue(luaP1, out obj))
		{
			luaobj = (System.IO.BinaryWriter)obj;
		}
		else
		{	
                LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
		}

		int Len = 0;
		// The 64-bit value arrives as a Lua string of bytes, because Lua numbers reach C# here as
		// doubles, which cannot hold every 64-bit integer exactly. LuaUInt64.BytesToUInt64
		// converts it, and the writer stores 8 bytes, least significant first.
		IntPtr bytes = LuaDLL.lua_tolstring(L, 2,out Len);
		byte[] managedArray = new byte[Len];
		Marshal.Copy(bytes,managedArray, 0, Len);
		luaobj.Write(LuaUInt64.BytesToUInt64(managedArray));

		return 0;
	}		


        [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteInt64(IntPtr L)
	{
		// Shares the unsigned path, because a signed and an unsigned 64-bit value with the same
		// bits produce the same 8 bytes.
		return WriteUInt64(L);
	}		
		

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WriteOctets(IntPtr L)
	{
        IntPtr luaP1 = LuaDLL.lua_touserdata(L, 1);

		System.IO.BinaryWriter luaobj = null;
		System.Object obj = null;
        if (objs.TryGetValue(luaP1, out obj))
		{
			luaobj = (System.IO.BinaryWriter)obj;
		}
		else
		{	
                LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
		}

		GNET.Common.Octets orcs = null;
		// The second argument must be an Octets registered in objs. Any other value raises a Lua
		// error, as the first-argument check does.
		IntPtr luaP2 = LuaDLL.lua_touserdata(L, 2);
		System.Object objd = null;
        if (objs.TryGetValue(luaP2, out objd))
		{
			orcs = (GNET.Common.Octets)objd;
		}
		else
		{	
                LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
		}


		// Writes only size() bytes from offset 0, not the whole backing buffer, and adds no length
		// prefix.
		luaobj.Write(orcs.buffer(),0,orcs.size());
		return 0;
	}		
}
}
