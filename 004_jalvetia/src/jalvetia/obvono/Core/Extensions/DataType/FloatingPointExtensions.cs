/*
 * Compares floats within a margin; with the default Single.Epsilon margin only a difference of
 * exactly zero counts as equal.
 */
using System;

namespace Jalvetia.Obvono.Core.Extensions.DataType
{
    public static class FloatingPointExtensions
    {
        public static bool IsEqualTo(this Single a, Single b)
        {
            return IsEqualTo(a, b, Single.Epsilon);
        }

        public static bool IsEqualTo(this Single a, Single b, Single margin)
        {
            return Math.Abs(a - b) < margin;
        }

    }
}
