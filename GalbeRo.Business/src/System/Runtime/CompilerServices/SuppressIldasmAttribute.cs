/*
 * Declares an assembly-level marker attribute that can be applied once per assembly and is not
 * inherited.
 */
using System;
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public sealed class SuppressIldasmAttribute : Attribute
    {
    }
}
