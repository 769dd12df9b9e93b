namespace LuaInterface
{
    using System;

    /// <summary>
    /// Lua binding for Motor, the base of the game's motors; its handles reach the MonoBehaviour
    /// methods. It adds no functions: it is the link that LuaLinearMotor names in SetMtLink.
    /// </summary>
    public class LuaMotor
    {
        public static void Register(IntPtr L) { LuaStatic.RegisterLink(L, "Motor"); }

        public static void SetMtLink(IntPtr L) { LuaStatic.SetLink(L, "Motor", "MonoBehaviour"); }
    }
}
