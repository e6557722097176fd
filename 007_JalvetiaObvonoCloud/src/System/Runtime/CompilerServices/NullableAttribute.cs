/*
 * Internal attribute storing nullability flags as a byte array, usable on classes, properties,
 * fields, events, parameters, return values and generic parameters.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        /// <summary>
        /// Wraps the single flag in a one-element array.
        /// </summary>
        public NullableAttribute(byte Flag)
        {
            NullableFlags = new byte[1] { Flag };
        }

        /// <summary>
        /// Keeps the caller's array reference without copying it.
        /// </summary>
        public NullableAttribute(byte[] Flags)
        {
            NullableFlags = Flags;
        }
    }
}
