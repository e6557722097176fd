/*
 * Internal module-level attribute recording a single integer version, which its constructor sets
 * once.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        public readonly int Version;

        public RefSafetyRulesAttribute(int P0)
        {
            Version = P0;
        }
    }
}
