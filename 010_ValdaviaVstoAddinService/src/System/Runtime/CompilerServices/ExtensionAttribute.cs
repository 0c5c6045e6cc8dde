/*
 * Supplies the attribute type that C# extension methods, such as CheckBookmarks, require.
 */
namespace System.Runtime.CompilerServices
{
    using System;

    public class ExtensionAttribute : Attribute
    {
        public ExtensionAttribute()
        {
        }
    }
}
