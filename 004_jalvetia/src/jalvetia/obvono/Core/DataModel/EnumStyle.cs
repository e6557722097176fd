/*
 * Internal enum definition styles, with Undefined as the zero default.
 */
namespace Jalvetia.Obvono.Core.DataModel
{
    internal enum EnumStyle
    {
        Undefined,
        EnumeratorGuid,
        AutoCounted,
        AutoBitSet,
        Discrete
    }
}
