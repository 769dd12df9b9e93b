namespace LuaInterface
{
    using System;

    /// <summary>
    /// Lua binding for System.ValueType, the base of the bound structs (Bounds, Color,
    /// Quaternion, ...); it has no base of its own. It adds no functions: it is the link that the
    /// bindings of the derived types name in SetMtLink.
    /// </summary>
    public class LuaValueType
    {
        public static void Register(IntPtr L) { LuaStatic.RegisterLink(L, "ValueType"); }

        public static void SetMtLink(IntPtr L) { LuaStatic.SetLink(L, "ValueType", null); }
    }
}
