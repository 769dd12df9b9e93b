/*
 * Lets Lua read the contents of a ByteArray as a Lua table, through a method table registered as
 * mtByteArray with a proxy mtpByteArray. SetMtLink gives it no parent metatable and publishes a
 * global ByteArray table; it must run after Register, which creates the global it reads.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
public class LuaByteArray
{
	public static readonly Dictionary<System.Int64, System.Object> objs = LuaStatic.objs;
	public static void Register(IntPtr L)
	{
		LuaDLL.lua_newtable(L);

		LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L, -2, "unbind");

		LuaDLL.lua_pushstdcallcfunction(L, LuaByteArray.get_bytes);
		LuaDLL.lua_setfield(L, -2, "get_bytes");

		LuaDLL.lua_pushvalue(L, -1);
		LuaDLL.lua_setglobal(L, "mtByteArray");

		LuaDLL.lua_newtable(L);

		LuaDLL.lua_pushvalue(L, -2);
		LuaDLL.lua_setfield(L, -2, "__index");
		LuaDLL.lua_setglobal(L, "mtpByteArray");

		LuaDLL.lua_pop(L, 1);
	}

	public static void SetMtLink(IntPtr L)
	{
		LuaDLL.lua_getglobal(L, "mtByteArray");
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushstring(L, "ByteArray");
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
		LuaDLL.lua_setglobal(L, "ByteArray");
		LuaDLL.lua_pop(L, 1);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_bytes(IntPtr L)
	{
		try
		{
			IntPtr KeyIntPtr = LuaDLL.lua_touserdata(L, 1);
			ByteArray o = null;
			System.Object oa = null;
			if (LuaStatic.GetObj(KeyIntPtr, out oa))
			{
				o = (ByteArray)oa;
			}
			else
			{
				LuaStatic.traceback(L, "Lua traceback:");
				LuaDLL.lua_error(L);
				return 1;
			}
			int tableSize = 0;
			LuaDLL.lua_newtable(L);
			// Fills a 1-based Lua array: each byte is pushed, then its index, and insert swaps
			// them so settable(-3) stores t[index] = byte; bytes {7, 9} give 7 and 9 at keys 1 and
			// 2, and an empty array gives an empty table.
			foreach (var item in o.bytes)
			{
				LuaDLL.lua_pushinteger(L, item);
				tableSize++;
				LuaDLL.lua_pushnumber(L, tableSize);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}
			return 1;
		}
		catch (Exception e)
		{
			LuaStatic.traceback(L, e.ToString());
		}
		LuaDLL.lua_error(L);
		return 1;
	}
}
}
