/*
 * Empty internal attribute types, declared in the namespaces where the C# compiler looks for them
 * by name.
 */
namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : System.Attribute { }
}
namespace System.Runtime.CompilerServices
{
    internal sealed class IsReadOnlyAttribute : Attribute { }
    internal sealed class IsUnmanagedAttribute : Attribute { }
}
