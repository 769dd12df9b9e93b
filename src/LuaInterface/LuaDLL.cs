using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    /// <summary>
    /// A C# function that Lua calls. It reads its arguments from the stack of L and returns how
    /// many results it pushed.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr L);

    /// <summary>
    /// Marks a static method that native code calls back. The bindings mark every LuaCSFunction
    /// with it; on this runtime it carries only the delegate type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    /// <summary>The pseudo-indices of Lua 5.1.</summary>
    public static class LuaIndexes
    {
        public const int LUA_REGISTRYINDEX = -10000;
        public const int LUA_GLOBALSINDEX = -10002;
    }

    /// <summary>An entry of a function list (luaL_Reg); the bindings only name the type.</summary>
    public struct LuaL_Reg { }

    /// <summary>
    /// Raised by LuaDLL.lua_error inside a C# function. The value on top of the stack is the
    /// error; the function that lua_pushstdcallcfunction pushed hands it to Lua's error().
    /// </summary>
    public class LuaScriptException : Exception
    {
        public LuaScriptException(string message) : base(message) { }

        /// <summary>The Lua error itself, for a binding's catch that reports exc.ToString().</summary>
        public override string ToString() { return Message; }
    }

    /// <summary>
    /// The Lua 5.1 C API, from Debian's liblua5.1-0. Macros of lua.h are written out in C#.
    /// </summary>
    public static class LuaDLL
    {
        const string LUADLL = "liblua5.1.so.0";
        const int LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TTABLE = 5, LUA_TFUNCTION = 6;

        [DllImport(LUADLL)] public static extern IntPtr luaL_newstate();
        [DllImport(LUADLL)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(LUADLL)] public static extern void lua_close(IntPtr L);
        [DllImport(LUADLL)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LUADLL)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_insert(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_remove(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern int lua_type(IntPtr L, int idx);
        [DllImport(LUADLL, EntryPoint = "lua_isnumber")] static extern int lua_isnumber_(IntPtr L, int idx);
        [DllImport(LUADLL, EntryPoint = "lua_isstring")] static extern int lua_isstring_(IntPtr L, int idx);
        [DllImport(LUADLL, EntryPoint = "lua_isuserdata")] static extern int lua_isuserdata_(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern double lua_tonumber(IntPtr L, int idx);
        [DllImport(LUADLL, EntryPoint = "lua_tointeger")] static extern IntPtr lua_tointeger_(IntPtr L, int idx);
        [DllImport(LUADLL, EntryPoint = "lua_toboolean")] static extern int lua_toboolean_(IntPtr L, int idx);
        [DllImport(LUADLL, EntryPoint = "lua_tolstring")] static extern IntPtr lua_tolstring_(IntPtr L, int idx, out UIntPtr len);
        [DllImport(LUADLL, EntryPoint = "lua_objlen")] static extern UIntPtr lua_objlen_(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(LUADLL)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LUADLL, EntryPoint = "lua_pushinteger")] static extern void lua_pushinteger_(IntPtr L, IntPtr n);
        [DllImport(LUADLL, EntryPoint = "lua_pushlstring")] static extern void lua_pushlstring_(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(LUADLL, EntryPoint = "lua_pushboolean")] static extern void lua_pushboolean_(IntPtr L, int b);
        [DllImport(LUADLL)] public static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
        [DllImport(LUADLL)] static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(LUADLL)] public static extern void lua_gettable(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_getfield(IntPtr L, int idx, string k);
        [DllImport(LUADLL)] public static extern void lua_rawgeti(IntPtr L, int idx, int n);
        [DllImport(LUADLL)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LUADLL)] public static extern IntPtr lua_newuserdata(IntPtr L, UIntPtr size);
        [DllImport(LUADLL)] public static extern void lua_settable(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_setfield(IntPtr L, int idx, string k);
        [DllImport(LUADLL)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_rawseti(IntPtr L, int idx, int n);
        [DllImport(LUADLL)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(LUADLL)] public static extern void lua_call(IntPtr L, int nargs, int nresults);
        [DllImport(LUADLL)] public static extern int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc);
        [DllImport(LUADLL)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LUADLL)] public static extern void luaL_unref(IntPtr L, int t, int reference);
        [DllImport(LUADLL)] public static extern int luaL_loadbuffer(IntPtr L, byte[] buff, UIntPtr sz, string name);

        public static bool lua_isnumber(IntPtr L, int idx) { return lua_isnumber_(L, idx) != 0; }
        public static bool lua_isstring(IntPtr L, int idx) { return lua_isstring_(L, idx) != 0; }
        public static bool lua_isuserdata(IntPtr L, int idx) { return lua_isuserdata_(L, idx) != 0; }
        public static bool lua_isnil(IntPtr L, int idx) { return lua_type(L, idx) == LUA_TNIL; }
        public static bool lua_isboolean(IntPtr L, int idx) { return lua_type(L, idx) == LUA_TBOOLEAN; }
        public static bool lua_istable(IntPtr L, int idx) { return lua_type(L, idx) == LUA_TTABLE; }
        public static bool lua_isfunction(IntPtr L, int idx) { return lua_type(L, idx) == LUA_TFUNCTION; }
        public static int lua_tointeger(IntPtr L, int idx) { return (int)(long)lua_tointeger_(L, idx); }
        public static float lua_tofloat(IntPtr L, int idx) { return (float)lua_tonumber(L, idx); }
        public static bool lua_toboolean(IntPtr L, int idx) { return lua_toboolean_(L, idx) != 0; }
        public static int lua_objlen(IntPtr L, int idx) { return (int)(ulong)lua_objlen_(L, idx); }
        public static void lua_pop(IntPtr L, int n) { lua_settop(L, -n - 1); }
        public static void lua_newtable(IntPtr L) { lua_createtable(L, 0, 0); }
        public static void lua_getglobal(IntPtr L, string name) { lua_getfield(L, LuaIndexes.LUA_GLOBALSINDEX, name); }
        public static void lua_setglobal(IntPtr L, string name) { lua_setfield(L, LuaIndexes.LUA_GLOBALSINDEX, name); }
        public static void lua_pushinteger(IntPtr L, long n) { lua_pushinteger_(L, new IntPtr(n)); }
        public static void lua_pushboolean(IntPtr L, bool b) { lua_pushboolean_(L, b ? 1 : 0); }
        public static void lua_pushlstring(IntPtr L, byte[] s, int len) { lua_pushlstring_(L, s, new UIntPtr((uint)len)); }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) { lua_pushnil(L); return; }
            byte[] b = Encoding.UTF8.GetBytes(s);
            lua_pushlstring(L, b, b.Length);
        }

        /// <summary>The raw bytes of the string or number at idx, and their count.</summary>
        public static IntPtr lua_tolstring(IntPtr L, int idx, out int len)
        {
            UIntPtr n;
            IntPtr p = lua_tolstring_(L, idx, out n);
            len = (int)(ulong)n;
            return p;
        }

        /// <summary>A copy of the bytes of the string or number at idx; null for other values.</summary>
        public static byte[] lua_tolstring(IntPtr L, int idx)
        {
            int len;
            IntPtr p = lua_tolstring(L, idx, out len);
            if (p == IntPtr.Zero) return null;
            byte[] b = new byte[len];
            Marshal.Copy(p, b, 0, len);
            return b;
        }

        public static string lua_tostring(IntPtr L, int idx)
        {
            byte[] b = lua_tolstring(L, idx);
            return b == null ? null : Encoding.UTF8.GetString(b);
        }

        public static int luaL_loadstring(IntPtr L, string chunk, string name)
        {
            byte[] b = Encoding.UTF8.GetBytes(chunk);
            return luaL_loadbuffer(L, b, new UIntPtr((uint)b.Length), name);
        }

        /// <summary>
        /// Raises the value on top of the stack as a Lua error. A longjmp out of a C# frame aborts
        /// the process, so this throws; the function that lua_pushstdcallcfunction pushed catches
        /// it once the callback's frames are gone and Lua's own error() raises the value.
        /// </summary>
        public static int lua_error(IntPtr L)
        {
            throw new LuaScriptException(lua_tostring(L, -1));
        }

        // Every delegate handed to native code stays here, so the collector never frees one Lua
        // can still call.
        static readonly List<LuaCSFunction> s_keep = new List<LuaCSFunction>();
        static readonly IntPtr s_errorMark = new IntPtr(0x4C7545);
        const string GuardKey = "LuaDLL.guard";
        // Called with the C function, it returns a Lua function that calls it and raises, with
        // error(), whatever the C function handed back behind the error mark.
        const string GuardChunk =
            "local f, mark = ... " +
            "local function check(...) if ... == mark then error((select(2, ...)), 0) end return ... end " +
            "return function(...) return check(f(...)) end";

        /// <summary>
        /// Pushes fn as a Lua function. A LuaScriptException or any other exception thrown by fn is
        /// turned into a Lua error raised outside fn's frames.
        /// </summary>
        public static void lua_pushstdcallcfunction(IntPtr L, LuaCSFunction fn)
        {
            LuaCSFunction guarded = delegate (IntPtr l)
            {
                try
                {
                    return fn(l);
                }
                catch (LuaScriptException)
                {
                }
                catch (Exception e)
                {
                    lua_pushstring(l, e.GetType().Name + ": " + e.Message);
                }
                lua_pushlightuserdata(l, s_errorMark);
                lua_insert(l, -2);
                return 2;
            };
            lock (s_keep) s_keep.Add(guarded);
            lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, GuardKey);
            if (lua_isnil(L, -1))
            {
                lua_pop(L, 1);
                luaL_loadstring(L, GuardChunk, "=guard");
                lua_pushvalue(L, -1);
                lua_setfield(L, LuaIndexes.LUA_REGISTRYINDEX, GuardKey);
            }
            lua_pushcclosure(L, Marshal.GetFunctionPointerForDelegate(guarded), 0);
            lua_pushlightuserdata(L, s_errorMark);
            lua_call(L, 2, 1);
        }
    }
}
