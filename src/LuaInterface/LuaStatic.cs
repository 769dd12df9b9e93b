using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// What every binding shares: the table of C# objects handed to Lua, the userdata that stand
    /// for them, vectors and rects as plain Lua tables, and the scene helpers that GameObject's
    /// binding calls.
    /// </summary>
    public static class LuaStatic
    {
        /// <summary>
        /// The C# object behind each userdata handed to Lua, keyed by the userdata's address.
        /// </summary>
        public static readonly Dictionary<long, object> objs = new Dictionary<long, object>();

        /// <summary>
        /// Pushes obj as a new userdata whose metatable is mtp{typeName}, so its methods are those
        /// of the binding named typeName. Where no binding has that name, the nearest base class
        /// of obj with a binding serves. Null, or a destroyed Unity object, is pushed as nil.
        /// </summary>
        public static void addGameObject2Lua(IntPtr L, object obj, string typeName)
        {
            UnityEngine.Object uo = obj as UnityEngine.Object;
            if (obj == null || (!ReferenceEquals(uo, null) && uo == null))
            {
                LuaDLL.lua_pushnil(L);
                return;
            }
            IntPtr ud = LuaDLL.lua_newuserdata(L, new UIntPtr(1));
            objs[ud.ToInt64()] = obj;
            LuaDLL.lua_getglobal(L, "mtp" + typeName);
            for (Type t = obj.GetType(); LuaDLL.lua_isnil(L, -1) && t != null; t = t.BaseType)
            {
                LuaDLL.lua_pop(L, 1);
                LuaDLL.lua_getglobal(L, "mtp" + t.Name);
            }
            LuaDLL.lua_setmetatable(L, -2);
        }

        /// <summary>The object behind the userdata at address p, if Lua holds it.</summary>
        public static bool GetObj(IntPtr p, out object obj)
        {
            return objs.TryGetValue(p.ToInt64(), out obj);
        }

        /// <summary>Drops the userdata at address p from objs.</summary>
        public static void RemoveGameObject(IntPtr p)
        {
            objs.Remove(p.ToInt64());
        }

        /// <summary>__gc of every bound type: the collected userdata leaves objs.</summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GameObjectGC(IntPtr L)
        {
            RemoveGameObject(LuaDLL.lua_touserdata(L, 1));
            return 0;
        }

        /// <summary>
        /// "unbind" of every bound type: the script drops its handle at once, and later calls
        /// through it find no object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int removeGameObjectFrameCache(IntPtr L)
        {
            return GameObjectGC(L);
        }

        /// <summary>
        /// Register of a binding that adds no functions, a base type that the bindings of its
        /// derived types link to: the empty function table mt{name} and the handle metatable
        /// mtp{name}.
        /// </summary>
        public static void RegisterLink(IntPtr L, string name)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mt" + name);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtp" + name);
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// SetMtLink of such a binding: mt{name} falls back to the functions of baseName (if not
        /// null), its handles leave objs when collected, and the global name is published.
        /// </summary>
        public static void SetLink(IntPtr L, string name, string baseName)
        {
            LuaDLL.lua_getglobal(L, "mt" + name);
            if (baseName != null)
            {
                LuaDLL.lua_getglobal(L, "mtp" + baseName);
                LuaDLL.lua_setmetatable(L, -2);
            }
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, name);
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>Pushes msg followed by the Lua call stack, for lua_error to raise.</summary>
        public static void traceback(IntPtr L, string msg)
        {
            LuaDLL.lua_getglobal(L, "debug");
            LuaDLL.lua_getfield(L, -1, "traceback");
            LuaDLL.lua_remove(L, -2);
            LuaDLL.lua_pushstring(L, msg);
            if (LuaDLL.lua_pcall(L, 1, 1, 0) != 0 || !LuaDLL.lua_isstring(L, -1))
            {
                LuaDLL.lua_pop(L, 1);
                LuaDLL.lua_pushstring(L, msg);
            }
        }

        static float Field(IntPtr L, int idx, string name)
        {
            LuaDLL.lua_getfield(L, idx, name);
            float v = (float)LuaDLL.lua_tonumber(L, -1);
            LuaDLL.lua_pop(L, 1);
            return v;
        }

        static void Push(IntPtr L, string[] names, params float[] values)
        {
            LuaDLL.lua_createtable(L, 0, values.Length);
            for (int i = 0; i < values.Length; i++)
            {
                LuaDLL.lua_pushnumber(L, values[i]);
                LuaDLL.lua_setfield(L, -2, names[i]);
            }
        }

        static float[] Read(IntPtr L, int idx, string[] names)
        {
            float[] v = new float[names.Length];
            if (LuaDLL.lua_istable(L, idx))
            {
                if (idx < 0 && idx > LuaIndexes.LUA_REGISTRYINDEX) idx = LuaDLL.lua_gettop(L) + idx + 1;
                for (int i = 0; i < names.Length; i++) v[i] = Field(L, idx, names[i]);
            }
            return v;
        }

        static readonly string[] XYZW = { "x", "y", "z", "w" };
        static readonly string[] XY = { "x", "y" };
        static readonly string[] XYZ = { "x", "y", "z" };
        static readonly string[] RECT = { "x", "y", "width", "height" };

        /// <summary>Vectors and rects go to Lua as tables with fields x, y, z, w or x, y, width, height.</summary>
        public static void WriteVector2ToLua(IntPtr L, Vector2 v) { Push(L, XY, v.x, v.y); }
        public static void WriteVector3ToLua(IntPtr L, Vector3 v) { Push(L, XYZ, v.x, v.y, v.z); }
        public static void WriteVector4ToLua(IntPtr L, Vector4 v) { Push(L, XYZW, v.x, v.y, v.z, v.w); }
        public static void WriteRectToLua(IntPtr L, Rect r) { Push(L, RECT, r.x, r.y, r.width, r.height); }

        /// <summary>Reads such a table at idx; a missing field, or a value that is not a table, reads as 0.</summary>
        public static Vector2 ReadVector2FromLua(IntPtr L, int idx) { float[] v = Read(L, idx, XY); return new Vector2(v[0], v[1]); }
        public static Vector3 ReadVector3FromLua(IntPtr L, int idx) { float[] v = Read(L, idx, XYZ); return new Vector3(v[0], v[1], v[2]); }
        public static Vector4 ReadVector4FromLua(IntPtr L, int idx) { float[] v = Read(L, idx, XYZW); return new Vector4(v[0], v[1], v[2], v[3]); }
        public static Rect ReadRectFromLua(IntPtr L, int idx) { float[] v = Read(L, idx, RECT); return new Rect(v[0], v[1], v[2], v[3]); }

        /// <summary>The first descendant that Transform.Find reaches by path, else the first of that name, depth first.</summary>
        public static GameObject FindChild(GameObject go, string name)
        {
            Transform t = go.transform.Find(name);
            return t != null ? t.gameObject : FindChildWhere(go, c => c.name == name, true);
        }

        /// <summary>The first child named name; with isRecursive, the first descendant, depth first.</summary>
        public static GameObject FindChildDirect(GameObject go, string name, bool isRecursive)
        {
            return FindChildWhere(go, c => c.name == name, isRecursive);
        }

        /// <summary>The first child whose name starts with prefix; with isRecursive, the first descendant.</summary>
        public static GameObject FindChildByPrefix(GameObject go, string prefix, bool isRecursive)
        {
            return FindChildWhere(go, c => c.name.StartsWith(prefix, StringComparison.Ordinal), isRecursive);
        }

        static GameObject FindChildWhere(GameObject go, Predicate<GameObject> match, bool isRecursive)
        {
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                GameObject child = t.GetChild(i).gameObject;
                if (match(child)) return child;
                GameObject found = isRecursive ? FindChildWhere(child, match, true) : null;
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Sets layer on go and, with isRecursive, on every descendant.</summary>
        public static void SetLayer(GameObject go, int layer, bool isRecursive)
        {
            go.layer = layer;
            Transform t = go.transform;
            for (int i = 0; isRecursive && i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer, true);
        }

        /// <summary>Hides (or shows again) every renderer of go and its descendants.</summary>
        public static void RenderHide(GameObject go, bool isHide)
        {
            foreach (Component r in go.GetComponentsInChildren(typeof(Renderer), true)) ((Renderer)r).enabled = !isHide;
        }

        /// <summary>The type named name (short or full name) among the loaded assemblies.</summary>
        static Type FindType(string name)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type t in a.GetTypes())
                {
                    if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) return t;
                }
            }
            return null;
        }

        public static Component[] GetComponents(GameObject go, string type)
        {
            Type t = FindType(type);
            return t == null ? new Component[0] : go.GetComponents(t);
        }

        public static Component GetComponentInChildren(GameObject go, string type)
        {
            Type t = FindType(type);
            return t == null ? null : go.GetComponentInChildren(t);
        }

        public static Component[] GetComponentsInChildren(GameObject go, string type, bool includeInactive)
        {
            Type t = FindType(type);
            return t == null ? new Component[0] : go.GetComponentsInChildren(t, includeInactive);
        }
    }

    /// <summary>A uint64 as the 8 bytes of a Lua string, so that no bit is lost to a Lua number.</summary>
    public static class LuaUInt64
    {
        public static byte[] UInt64ToBytes(ulong v) { return BitConverter.GetBytes(v); }
        public static ulong BytesToUInt64(byte[] b) { return BitConverter.ToUInt64(b, 0); }
    }
}

/// <summary>In the global namespace, as the bindings name it (global::Funcs).</summary>
public static class Funcs
{
    /// <summary>The C# object behind the userdata at idx, or null.</summary>
    public static object GetObj(IntPtr L, int idx)
    {
        object obj;
        LuaStatic.GetObj(LuaDLL.lua_touserdata(L, idx), out obj);
        return obj;
    }
}
