namespace LuaInterface
{
    using System;

    /// <summary>
    /// Lua binding for UnityEngine.Motion, the base of AnimationClip; its handles reach the Object
    /// methods. It adds no functions: it is the link that AnimationClip's binding names in
    /// SetMtLink.
    /// </summary>
    public class LuaMotion
    {
        public static void Register(IntPtr L) { LuaStatic.RegisterLink(L, "Motion"); }

        public static void SetMtLink(IntPtr L) { LuaStatic.SetLink(L, "Motion", "Object"); }
    }
}
