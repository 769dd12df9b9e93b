// Stand-in for the Unity engine's AOT namespace (not Unity's code).
namespace AOT
{
    /// <summary>Marks a static method that native code calls back; it carries only the delegate type.</summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : System.Attribute
    {
        public MonoPInvokeCallbackAttribute(System.Type t) { }
    }
}
