namespace LuaInterface
{
    using System;

    /// <summary>
    /// Lua binding for UISlider, the base of UIScrollBar; its handles reach the UIProgressBar
    /// methods. It adds no functions: it is the link that LuaUIScrollBar names in SetMtLink.
    /// </summary>
    public class LuaUISlider
    {
        public static void Register(IntPtr L) { LuaStatic.RegisterLink(L, "UISlider"); }

        public static void SetMtLink(IntPtr L) { LuaStatic.SetLink(L, "UISlider", "UIProgressBar"); }
    }
}
