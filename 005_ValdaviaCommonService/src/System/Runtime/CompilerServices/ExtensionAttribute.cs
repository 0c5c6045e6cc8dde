/*
 * Provides the attribute type that C# requires when compiling extension methods such as
 * GetAddinInterfaces.
 */
namespace System.Runtime.CompilerServices
{
    public class ExtensionAttribute : Attribute
    {
        public ExtensionAttribute()
        {
        }
    }
}
