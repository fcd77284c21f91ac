// Stand-in for the SmartAssembly obfuscator's attributes (a build tool, not here): plain markers
// that tell the obfuscator what to leave named (DoNotObfuscate) or kept (DoNotPrune); nothing reads
// them here.
using System;

namespace SmartAssembly.Attributes
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class DoNotObfuscateAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class DoNotPruneAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Delegate, Inherited = false)]
    public sealed class DoNotObfuscateTypeAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Delegate, Inherited = false)]
    public sealed class DoNotPruneTypeAttribute : Attribute
    {
    }
}
