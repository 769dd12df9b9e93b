/*
 * Binds ByteReader to Lua: opening or building a reader, reading lines and checking canRead. The
 * constructors push each new reader with LuaStatic.addGameObject2Lua, and later calls find it
 * again by its userdata address in the shared objs map. Register creates the mtByteReader method
 * table and the mtpByteReader proxy. SetMtLink, run after it, links no parent and publishes the
 * global ByteReader table, whose __gc is LuaStatic.removeGameObjectFrameCache rather than
 * GameObjectGC as in the other wrappers here.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
public class LuaByteReader
{
	public static readonly Dictionary<System.Int64, System.Object> objs = LuaStatic.objs;
	internal static LuaL_Reg[] mfuncs = null;
	internal static LuaL_Reg[] mMetafuncs = null;

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_canRead(IntPtr L)
	{
		IntPtr KeyIntPtr = LuaDLL.lua_touserdata(L, 1);
		ByteReader o = null;
		System.Object oa = null;
        // Two failures are told apart: a key missing from objs traces 'Lua traceback:', while a
        // stored value that is null or not a ByteReader traces 'nullobj call'; both raise a Lua
        // error.
        if (objs.TryGetValue(KeyIntPtr.ToInt64(), out oa))
        {
            o = oa as ByteReader;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
        }
        else
        {
            LuaStatic.traceback(L, "Lua traceback:");
            LuaDLL.lua_error(L);
            return 1;
        }
		LuaDLL.lua_pushboolean(L, o.canRead);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Open(IntPtr L)
	{
		string path = null;
		path = LuaDLL.lua_tostring(L, 1);
		ByteReader item = ByteReader.Open(path);
		// Defaults the link type to the reader's runtime type name; a string in slot 2 overrides
		// it.
		System.String link_type = item == null ? System.String.Empty : item.GetType().Name;
		if (LuaDLL.lua_isstring(L, 2))
		{
			link_type = LuaDLL.lua_tostring(L, 2);
		}
		// A null reader from ByteReader.Open is still handed to addGameObject2Lua, with an empty
		// link type, so both branches report one result.
		if (item == null)
		{
			LuaStatic.addGameObject2Lua(L, null, "");
			return 1;
		}
		else
		{
			LuaStatic.addGameObject2Lua(L, item, link_type);
			return 1;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ReadLine(IntPtr L)
	{
		IntPtr KeyIntPtr = LuaDLL.lua_touserdata(L, 1);
		ByteReader o = null;
		System.Object oa = null;
        if (objs.TryGetValue(KeyIntPtr.ToInt64(), out oa))
        {
            o = oa as ByteReader;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
        }
        else
        {
            LuaStatic.traceback(L, "Lua traceback:");
            LuaDLL.lua_error(L);
            return 1;
        }
		string ___result = o.ReadLine();
		LuaDLL.lua_pushstring(L, ___result);
		objs[KeyIntPtr.ToInt64()] = o;
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ReadLine2(IntPtr L)
	{
		IntPtr KeyIntPtr = LuaDLL.lua_touserdata(L, 1);
		ByteReader o = null;
		System.Object oa = null;
        if (objs.TryGetValue(KeyIntPtr.ToInt64(), out oa))
        {
            o = oa as ByteReader;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
        }
        else
        {
            LuaStatic.traceback(L, "Lua traceback:");
            LuaDLL.lua_error(L);
            return 1;
        }
		bool useCache = false;
		// lua_toboolean follows Lua truthiness: nil or a missing argument gives false, and any
		// value except nil and false gives true.
		useCache = LuaDLL.lua_toboolean(L, 2);
		string ___result = o.ReadLine(useCache);
		LuaDLL.lua_pushstring(L, ___result);
		objs[KeyIntPtr.ToInt64()] = o;
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ByteReaderWithBytes(IntPtr L)
	{
		byte[] bs = null;
		ByteArray ba = null;
		// Slot 1 may be a ByteArray userdata, whose bytes field is passed on, or a Lua string read
		// as bytes; anything else builds the reader from null.
		if (LuaDLL.lua_isuserdata(L, 1))
		{
			IntPtr KeyIntPtr = LuaDLL.lua_touserdata(L, 1);
			// The indexer throws if the address is not in objs, and the cast throws if the object
			// is not a ByteArray.
			ba = (ByteArray)objs[KeyIntPtr.ToInt64()];
			bs = ba.bytes;
		}
		else if (LuaDLL.lua_isstring(L, 1))
		{
			bs = LuaDLL.lua_tolstring(L, 1);
		}
		else
		{
			bs = null;
		}
		ByteReader item = new ByteReader(bs);
		LuaStatic.addGameObject2Lua(L, item, "ByteReader");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ByteReaderWithTextAsset(IntPtr L)
	{
		UnityEngine.TextAsset pItem = null;
		UnityEngine.TextAsset obj = null;
		// Only a non-nil slot 1 is looked up, under the same indexer-and-cast rules as
		// ByteReaderWithBytes; nil gives the constructor a null TextAsset.
		if (!LuaDLL.lua_isnil(L, 1))
		{
			IntPtr KeyIntPtr = LuaDLL.lua_touserdata(L, 1);
			obj = (UnityEngine.TextAsset)objs[KeyIntPtr.ToInt64()];
		}
		pItem = obj;
		ByteReader item = new ByteReader(pItem);
		LuaStatic.addGameObject2Lua(L, item, "ByteReader");
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaDLL.lua_newtable(L);

		LuaDLL.lua_pushstdcallcfunction(L, LuaByteReader.get_canRead);
		LuaDLL.lua_setfield(L, -2, "get_canRead");

		LuaDLL.lua_pushstdcallcfunction(L, LuaByteReader.Open);
		LuaDLL.lua_setfield(L, -2, "Open");

		LuaDLL.lua_pushstdcallcfunction(L, LuaByteReader.ReadLine);
		LuaDLL.lua_setfield(L, -2, "ReadLine");

		LuaDLL.lua_pushstdcallcfunction(L, LuaByteReader.ReadLine2);
		LuaDLL.lua_setfield(L, -2, "ReadLine2");

		LuaDLL.lua_pushstdcallcfunction(L, LuaByteReader.ByteReaderWithBytes);
		LuaDLL.lua_setfield(L, -2, "ByteReaderWithBytes");

		LuaDLL.lua_pushstdcallcfunction(L, LuaByteReader.ByteReaderWithTextAsset);
		LuaDLL.lua_setfield(L, -2, "ByteReaderWithTextAsset");

		// The stack stays balanced: this copy is consumed by setglobal, the proxy by the second
		// setglobal, and the final pop removes the method table.
		LuaDLL.lua_pushvalue(L, -1);
		LuaDLL.lua_setglobal(L, "mtByteReader");

		LuaDLL.lua_newtable(L);

		LuaDLL.lua_pushvalue(L, -2);
		LuaDLL.lua_setfield(L, -2, "__index");
		LuaDLL.lua_setglobal(L, "mtpByteReader");

		LuaDLL.lua_pop(L, 1);
	}

	public static void SetMtLink(IntPtr L)
	{
		LuaDLL.lua_getglobal(L, "mtByteReader");
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushstring(L, "ByteReader");
		LuaDLL.lua_setfield(L, -2, "name");
		LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L, -2, "__gc");
		LuaDLL.lua_newtable(L);

		LuaDLL.lua_getglobal(L, "createcstable");
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pushvalue(L, -4);
		// Calls createcstable with the method table, the name/__gc table and the new empty table;
		// the empty table then becomes the metatable of the table published as the global
		// ByteReader.
		LuaDLL.lua_pcall(L, 3, 0, 0);
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_setglobal(L, "ByteReader");
		LuaDLL.lua_pop(L, 1);
	}
}
}
