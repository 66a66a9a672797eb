using System;

/// <summary>
/// Marks static methods used as native callbacks; the type argument is ignored.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    // Use this constructor to annotate delegates
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
