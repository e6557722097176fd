/*
 * Internal attribute storing one nullability flag byte, applicable once per class, struct, method,
 * interface or delegate and not inherited.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        public readonly byte Flag;

        public NullableContextAttribute(byte Flag)
        {
            this.Flag = Flag;
        }
    }
}
