/*
 * Supplies the attribute type that the C# compiler applies to extension methods and their classes.
 */
using System;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Method)]
    public class ExtensionAttribute : Attribute
    {
        public ExtensionAttribute()
        {
        }
    }
}
