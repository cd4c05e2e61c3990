/*
 * Defines an internal attribute for modules, allowed once per module and not inherited, that keeps
 * its constructor's integer in Version.
 */
using System;
using System.Runtime.Versioning;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        public readonly int Version;
        public RefSafetyRulesAttribute(int o)
        {
            this.Version = o;
        }
    }
}
