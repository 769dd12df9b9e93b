namespace LuaInterface
{
    using System;

    /// <summary>
    /// Lua binding for UnityEngine.MonoBehaviour, the base of the game's behaviours; its handles
    /// reach the Behaviour methods. It adds no functions: it is the link that the bindings of the
    /// derived types name in SetMtLink.
    /// </summary>
    public class LuaMonoBehaviour
    {
        public static void Register(IntPtr L) { LuaStatic.RegisterLink(L, "MonoBehaviour"); }

        public static void SetMtLink(IntPtr L) { LuaStatic.SetLink(L, "MonoBehaviour", "Behaviour"); }
    }
}
