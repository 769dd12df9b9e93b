namespace LuaInterface
{
    using System;

    /// <summary>
    /// Lua binding for UnityEngine.TrackedReference, the base of AnimationState; it has no base of
    /// its own. It adds no functions: it is the link that AnimationState's binding names in
    /// SetMtLink.
    /// </summary>
    public class LuaTrackedReference
    {
        public static void Register(IntPtr L) { LuaStatic.RegisterLink(L, "TrackedReference"); }

        public static void SetMtLink(IntPtr L) { LuaStatic.SetLink(L, "TrackedReference", null); }
    }
}
