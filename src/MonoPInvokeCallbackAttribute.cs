using System;

/// <summary>
/// This class is needed on iOS when C# mono code is called from native code.
/// </summary>
/// <remarks>See: http://docs.unity3d.com/Documentation/Manual/PluginsForIOS.html</remarks>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    /// <summary>
    /// The delegate type is accepted but not stored. Nothing in this class reads it.
    /// </summary>
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
